/*
 * Checks the pure helpers against fixed expected values: number-to-words in Indian grouping, HTML
 * entity encoding, string tests, price and financial-year rules, multi-block RSA and the
 * connection settings. Only the last test needs a reachable SQL Server and a settings file beside
 * the test binaries.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using Xunit;

namespace CalbeTra.Tests
{
    // The helpers that compute: text and number rules, RSA, connection settings.
    public class ComputeRuleTests
    {
        /// <summary>
        /// Indian grouping puts lakh at 100000 and crore at 10000000, and the fraction is read as
        /// paise: 1234567.5 becomes 12 lakh, 34 thousand, 567 and fifty paise, and 2140000019
        /// becomes 214 crore and 19.
        /// </summary>
        [Theory]
        [InlineData(0, "Zero Only")]
        [InlineData(5.5, "Five and Fifty Paise Only")]
        [InlineData(100, "One Hundred Only")]
        [InlineData(1005, "One Thousand and Five Only")]
        [InlineData(1234567.5, "Twelve Lakh Thirty Four Thousand Five Hundred Sixty Seven and Fifty Paise Only")]
        [InlineData(20000000, "Two Crore Only")]
        [InlineData(2140000019, "Two Hundred and Fourteen Crore and Nineteen Only")]
        public void NumToWordsUsesIndianNumbering(double amount, string words)
        {
            Assert.Equal(words, GeneralFunction.NumToWords(amount));
        }

        [Fact]
        public void HtmlEncodeAndDecodeRoundTripNonAsciiText()
        {
            string encoded = AppDetails.HtmlEncode("नमस्ते भारत");
            // Each non-ASCII character is expected as a decimal numeric character reference, while
            // the space stays as is.
            Assert.Equal("&#2344;&#2350;&#2360;&#2381;&#2340;&#2375; &#2349;&#2366;&#2352;&#2340;", encoded);
            Assert.Equal("नमस्ते भारत", AppDetails.HtmlDecode(encoded));
            string text = "<b>\"Tom\" & 'Jerry'</b> नमस्ते & भारत ok";
            // Markup, quotes and ampersands mixed with non-ASCII text must survive encode then
            // decode unchanged.
            Assert.Equal(text, AppDetails.HtmlDecode(AppDetails.HtmlEncode(text)));
        }

        [Fact]
        public void TextRules()
        {
            Assert.Equal("321cba", GeneralFunction.reverseString("abc123"));
            // The expected value shows tags removed and the line breaks and indentation between
            // words collapsed to one space.
            Assert.Equal("Hello World", GeneralFunction.GetMinifiedContent("<div>\n  <p>Hello</p>\n  <b>World</b></div>"));
            // checkIfnull is true only for null, not for an empty string; checkIfEmpty is true for
            // an empty string but not for a single space.
            Assert.Equal(new[] { true, false, true, false }, new[] { GeneralFunction.checkIfnull(null), GeneralFunction.checkIfnull(""),
                GeneralFunction.checkIfEmpty(""), GeneralFunction.checkIfEmpty(" ") });
        }

        [Fact]
        public void PriceAndYearRules()
        {
            // The last argument, 6, compares the doubles to six decimal places.
            Assert.Equal(200, AppDetails.CalculateFatPrice(65, 200), 6);
            Assert.Equal(3, AppDetails.CalculateFatPriceScale(67), 6);
            Assert.Equal(150, AppDetails.CalculateSNFPrice(450, 300), 6);
            DateTime now = SystemDetails.GetCurrentDate;
            // The financial year starts in April, so in February 2025 start is 2024 and the
            // expected value is "2425_".
            int start = now.Month > 3 ? now.Year : now.Year - 1;
            Assert.Equal((start % 100).ToString("D2") + ((start + 1) % 100).ToString("D2") + "_", AppDetails.GetFinancialYear());
        }

        [Fact]
        public void RsaEncryptsTextLongerThanOneBlock()
        {
            string key = new RSACryptoServiceProvider(1024).ToXmlString(true);
            string text = "Batch 2026-12: 1234567890123 to 1234567899999, checked by the warehouse";
            string encrypted = GeneralFunction.EncryptString(text, 1024, key);
            // 172 is the Base64 length of one 128-byte block of a 1024-bit key, so the check
            // demands output longer than two such lengths.
            Assert.True(encrypted.Length > 2 * 172);
            Assert.Equal(text, GeneralFunction.DecryptString(encrypted, 1024, key));
        }

        [Fact]
        public void ConnectionSettingsReachTheDatabase()
        {
            string settings = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "techconnect.tch"));
            // The cached connection string must equal the one parsed from the raw file text.
            Assert.Equal(SystemDetails.GetConnectionString, SystemDetails.GetConnectionStringFrom(settings));
            Assert.Contains("Database=master;", SystemDetails.GetParentConnection());
            // Opening the connection proves the parent settings reach a live server, not just that
            // the string reads well.
            using (var connection = new SqlConnection(SystemDetails.GetParentConnection()))
            {
                connection.Open();
                Assert.Equal("master", connection.Database);
            }
        }
    }
}
