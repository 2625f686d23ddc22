/*
 * Sends checks to the deployed Service1.svc and inspects the database and the SMS gateway record.
 * Each test makes its own product, templates and serial through Serial and calls Verify one or
 * more times. It then reads the log, serial, response and anomaly tables and the gateway's last
 * line. Test parallelisation is off for the whole assembly because several tests compare the last
 * line or the length of the shared record file.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalbeTra.Tests
{
    // VerifyWithSMS as it is deployed: Service1.svc in the application that ./test starts.
    public class VerifyWithSmsTests
    {
        const string Url = "http://127.0.0.1:8080/Service1.svc/";
        /// <summary>
        /// Seeded from the clock so each run starts at a new number. Serial increments it, pads it
        /// to 12 digits and puts '9' in front, so 12345 becomes 9000000012346, 13 characters.
        /// </summary>
        static long next = DateTime.UtcNow.Ticks % 100000000000L;

        static long Template(string result)
        {
            // The text names the result and every placeholder, so the sent SMS shows each
            // substitution.
            var template = new SMSTemplate { Template = result + ": <<Code>> x<<NoOfTimesVerified>> <<Description>>/<<Brand>>/<<Company>> <<Severity>>", TemplateID = "T1", EntityID = "E1" };
            template.insert_Data();
            return template.ID;
        }

        // A product with a template for each result (or "0" for Positive) and one active serial of it.
        static string Serial(bool sendPositive = true, bool active = true)
        {
            var db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            var product = new ProductMaster
            {
                ProductName = "Syrup", BrandName = "Calbe", ManufacturerName = "Calbe Labs", ManufacturerCode = "M1", Active = true,
                InternationalActive = false, VerificationCount = 0, SMSPositive = sendPositive ? Template("Positive").ToString() : "0",
                SMSPositiveRepeat = Template("Positive_repeat").ToString(), SMSNegative = Template("Negative").ToString(),
                SMSNegativeRepeat = Template("Negative_repeat").ToString(), SMSInvalid = "0"
            };
            db.ProductMasters.InsertOnSubmit(product);
            db.SubmitChanges();
            string code = "9" + (++next).ToString("D12");
            new SerialMaster { UniqueCode = code, ProductCode = product.ProductCode.ToString(), Active = active, CreatedOn = DateTime.Now }.insert_Data();
            return code;
        }

        static void Verify(string code, string mobile)
        {
            // The service replies with a JSON string, hence the quotes around success.
            string answer = new WebClient().DownloadString(Url + "VerifyWithSMS?message=" + code + "&circle=DL&mobile=" + mobile);
            Assert.Equal("\"success\"", answer);
        }

        static string[] Sent()
        {
            return File.ReadAllLines(Environment.GetEnvironmentVariable("SMS_GATEWAY_RECORD"));
        }

        static EvbetraDataContext Db()
        {
            return new EvbetraDataContext(SystemDetails.GetConnectionString);
        }

        [Fact]
        public void FirstCheckIsPositiveLoggedCountedAndAnswered()
        {
            string code = Serial();
            Verify(code, "9810000001");

            var log = Db().LogMasters.Single(l => l.UniqueCode == code);
            Assert.Equal(new object[] { "9810000001", "Positive", 1, "DL" }, new object[] { log.MobileNo, log.Result, log.VerificationCount, log.Circle });
            Assert.Equal(1, Db().SerialMasters.Single(s => s.UniqueCode == code).VerificationCount);
            // Placeholders expand to code, serial-wide count, product, brand and maker names and a
            // severity; a first positive check reads Very Low.
            Assert.Equal("9810000001\tPositive: " + code + " x1 Syrup/Calbe/Calbe Labs Very Low", Sent().Last());
            // The stored gateway response begins with a status and the mobile, separated by pipes.
            Assert.StartsWith("1701|9810000001|", Db().SMSResponses.Single(r => r.UniqueCode == code).Response);
        }

        [Fact]
        public void SameMobileAgainIsPositiveRepeat()
        {
            string code = Serial();
            Verify(code, "9810000002");
            Verify(code, "9810000002");

            // A second check from the same mobile counts 2 and reads Low.
            Assert.Equal("9810000002\tPositive_repeat: " + code + " x2 Syrup/Calbe/Calbe Labs Low", Sent().Last());
            var log = Db().LogMasters.Single(l => l.UniqueCode == code);
            Assert.Equal(2, log.VerificationCount);
            var second = Db().LogmasterSecondVerifications.Single(l => l.UniqueCode == code);
            // The repeat goes to the second-verification table, linked to the first log row by its
            // ID.
            Assert.Equal(new object[] { log.ID, "Positive_repeat", "9810000002" }, new object[] { second.LogmasterID, second.Result, second.MobileNo });
        }

        [Fact]
        public void OtherMobileIsNegativeAndItsRepeatNegativeRepeat()
        {
            string code = Serial();
            Verify(code, "9810000003");
            Verify(code, "9810000004");
            // A check from another mobile is Negative with severity High, and the count covers
            // both mobiles.
            Assert.Equal("9810000004\tNegative: " + code + " x2 Syrup/Calbe/Calbe Labs High", Sent().Last());

            Verify(code, "9810000004");
            Assert.Equal("9810000004\tNegative_repeat: " + code + " x3 Syrup/Calbe/Calbe Labs Very High", Sent().Last());
            // The SMS count of 3 is serial-wide, while this mobile's log row counts only its own 2
            // checks.
            Assert.Equal(2, Db().LogMasters.Single(l => l.UniqueCode == code && l.MobileNo == "9810000004").VerificationCount);
            Assert.Equal("Negative_repeat", Db().LogmasterSecondVerifications.Single(l => l.UniqueCode == code).Result);
        }

        [Fact]
        public void InvalidCodesAreRecordedAsAnomaliesWithoutSms()
        {
            string inactive = Serial(active: false);
            int sent = Sent().Length;
            // Too-short, non-digit, never-created and inactive codes each leave one anomaly;
            // serials made here start with 9, so the all-digit code never exists.
            foreach (string code in new[] { "12345", "12345678901ab", "1000000000000", inactive })
            {
                Verify(code, "9810000005");
                Assert.Equal(1, Db().SMSAnamolies.Count(a => a.Message == code && a.MobileNo == "9810000005" && a.Source == "SMS"));
            }
            Assert.Equal(sent, Sent().Length);
            Assert.False(Db().LogMasters.Any(l => l.UniqueCode == inactive));
        }

        [Fact]
        public void TemplateZeroSendsNothing()
        {
            // Template ID 0 means no SMS: nothing reaches the gateway and no response row is
            // stored, yet the check is still logged.
            string code = Serial(sendPositive: false);
            int sent = Sent().Length;
            Verify(code, "9810000006");

            Assert.Equal(sent, Sent().Length);
            Assert.False(Db().SMSResponses.Any(r => r.UniqueCode == code));
            Assert.Equal("Positive", Db().LogMasters.Single(l => l.UniqueCode == code).Result);
        }
    }
}
