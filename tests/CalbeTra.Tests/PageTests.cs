/*
 * Drives the running application over HTTP on port 8080 and inspects the page it returns. The
 * query string chooses sign-in, popup or export behaviour, and the test checks the response HTML,
 * headers or bytes. Get and Text carry each request, and Span pulls single values out of the
 * rendered markup.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace CalbeTra.Tests
{
    // The page helpers in a page of the started application (src/Example.aspx under ./test).
    public class PageTests
    {
        const string Page = "http://127.0.0.1:8080/Example.aspx";

        static HttpWebResponse Get(string url, CookieContainer cookies = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // With no proxy the loopback request goes straight to the local server; a non-success
            // status makes GetResponse throw rather than return.
            request.Proxy = null;
            request.CookieContainer = cookies ?? new CookieContainer();
            return (HttpWebResponse)request.GetResponse();
        }

        static string Text(HttpWebResponse response)
        {
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        static string Span(string html, string id)
        {
            // Returns the text inside the span with that id, or an empty string when there is no
            // such span, since a failed match yields an empty group.
            return Regex.Match(html, "<span id=\"" + id + "\">([^<]*)</span>").Groups[1].Value;
        }

        [Fact]
        public void SignInCookieSelectsUserPagesAndAlert()
        {
            var cookies = new CookieContainer();
            string html = Text(Get(Page + "?type=Finance&user=Asha", cookies));

            // The cookie must hold the user type encrypted: the stored text differs from the plain
            // value but decrypts back to it.
            string stored = cookies.GetCookies(new Uri(Page))["pls_type"].Value;
            Assert.NotEqual("Finance", stored);
            Assert.Equal("Finance", clsCrypto.Decrypt(stored));
            Assert.Equal(new[] { "Asha", "Finance", "FinanceMaster.master", "index-Finance.aspx", "127.0.0.1" },
                new[] { Span(html, "user"), Span(html, "type"), Span(html, "master"), Span(html, "index"), Span(html, "ip") });
            Assert.Contains("alert('Welcome, Asha');", html);
            // The captcha span must hold exactly six digits.
            Assert.Matches("^[0-9]{6}$", Span(html, "captcha"));
        }

        [Fact]
        public void PopupRegistersWindowScript()
        {
            string html = Text(Get(Page + "?popup=1"));
            Assert.Contains("window.open('Example.aspx?export=pdf','popup_window'", html);
            // A popup request registers only the window script, not the welcome alert.
            Assert.DoesNotContain("Welcome", html);
        }

        [Fact]
        public void ExcelExportIsADownload()
        {
            var response = Get(Page + "?export=excel");
            Assert.Equal("attachment; filename=report.xls", response.Headers["content-disposition"]);
            Assert.StartsWith("application/ms-excel", response.ContentType);
            Assert.StartsWith("<table border=\"1\"><tr><th>Code</th>", Text(response));
        }

        [Fact]
        public void PdfExportRendersTheHtml()
        {
            var response = Get(Page + "?export=pdf");
            Assert.Equal("attachment; filename=report.pdf", response.Headers["content-disposition"]);
            Assert.Equal("application/pdf", response.ContentType);
            // The PDF is saved to a temp file and turned back into text with pdftotext, which must
            // be on the PATH; '-' sends that text to standard output.
            string file = Path.GetTempFileName();
            using (var output = File.Create(file)) response.GetResponseStream().CopyTo(output);
            response.Close();

            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", file + " -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            Assert.Contains("1234567890123", text);
            Assert.Contains("Checked on " + SystemDetails.CurrentDate, text);
        }
    }
}
