/*
 * Exercises the outgoing helpers against local services. The SMTP server delivers mail into the
 * new folder under MAILBOX, and the gateway appends each SMS to a record file. For web calls the
 * test starts its own HttpListener. Mail delivery is not immediate, so results are polled. The
 * listener serves exactly two requests and is then stopped to provoke a failure.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace CalbeTra.Tests
{
    // The helpers that send: mail through the SMTP server, SMS through the gateway, web calls.
    public class SendingTests
    {
        /// <summary>
        /// Polls the new-mail folder up to 50 times at 100 ms, about five seconds in all. It
        /// returns the first file that holds the subject header and throws if none arrives.
        /// </summary>
        static string Mail(string subject)
        {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("MAILBOX"), "new");
            for (int i = 0; i < 50; i++)
            {
                string mail = Directory.GetFiles(folder).Select(File.ReadAllText).FirstOrDefault(m => m.Contains("Subject: " + subject));
                if (mail != null) return mail;
                Thread.Sleep(100);
            }
            throw new FileNotFoundException("No mail with subject " + subject);
        }

        [Fact]
        public void MailsArriveWithRecipientsAndAttachment()
        {
            string attachment = Path.Combine(Path.GetTempPath(), "invoice.txt");
            File.WriteAllText(attachment, "Invoice 17: Rs. 250");

            // The overloads take the recipient, an optional Cc list, subject, HTML body, sender
            // and an optional attachment path.
            clsMail.SendMail("buyer@shop.example", "Plain", "<p>Hello</p>", "care@calbetra.example");
            clsMail.SendMail("buyer@shop.example", "a@shop.example,b@shop.example", "Attached", "<p>Invoice</p>", "care@calbetra.example", attachment);
            clsMail.SendMail("buyer@shop.example", "c@shop.example", "Copied", "<p>Copy</p>", "care@calbetra.example");

            string plain = Mail("Plain");
            Assert.Contains("To: buyer@shop.example", plain);
            Assert.Contains("From: care@calbetra.example", plain);
            Assert.Contains("<p>Hello</p>", plain);

            string attached = Mail("Attached");
            // A comma-separated Cc list arrives as separate addresses in one header.
            Assert.Contains("Cc: a@shop.example, b@shop.example", attached);
            Assert.Contains("invoice.txt", attached);
            // Only a 20-character prefix of the Base64 attachment is compared, so line wrapping in
            // the MIME encoding cannot split it.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Invoice 17: Rs. 250")).Substring(0, 20), attached);

            Assert.Contains("Cc: c@shop.example", Mail("Copied"));
        }

        [Fact]
        public void SendMessageReachesTheGateway()
        {
            Assert.True(AppDetails.SendMessage("Your code is genuine", "9810000009"));
            // The gateway appends mobile and text, separated by a tab, as the last line of its
            // record; an empty mobile is refused with false.
            Assert.Equal("9810000009\tYour code is genuine", File.ReadAllLines(Environment.GetEnvironmentVariable("SMS_GATEWAY_RECORD")).Last());
            Assert.False(AppDetails.SendMessage("Your code is genuine", ""));
        }

        [Fact]
        public void WebCallsGetPostAndThrowOnFailure()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18083/");
            listener.Start();
            // Answers exactly two requests, echoing method, content type and body; the thread then
            // ends, so Join returns.
            var server = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + context.Request.ContentType + " " + body);
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            });
            server.Start();

            // A GET has no content type and an empty body, hence the two trailing spaces.
            Assert.Equal("GET  ", Webservice.GetResponse("http://127.0.0.1:18083/status"));
            // PostResponse serialises the object to JSON and sends it as application/json.
            Assert.Equal("POST application/json {\"Code\":\"1234567890123\",\"Count\":2}",
                Webservice.PostResponse("http://127.0.0.1:18083/verify", new { Code = "1234567890123", Count = 2 }));
            server.Join();
            listener.Stop();

            // With the listener stopped the call fails, and the WebException passes out of
            // GetResponse.
            Assert.Throws<WebException>(() => Webservice.GetResponse("http://127.0.0.1:18083/gone"));
        }
    }
}
