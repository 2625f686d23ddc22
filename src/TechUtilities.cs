/*
 * Two independent helpers. Crypto turns a string into a URL-safe token and back, and Decrypt can
 * read only what Encrypt produced with the same static Key. Mails keeps all of one message's
 * settings from its constructor, and each Send builds, sends and disposes a fresh MailMessage and
 * SmtpClient.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;

namespace TechUtilities
{
    /// <summary>
    /// Reversible encryption of the site's cookie values: AES with a fresh IV in front of the
    /// cipher text, written as URL-safe Base64 so that the result is a valid cookie value.
    /// </summary>
    public class Crypto
    {
        /// <summary>
        /// Derived once, when the type is first used, as 32 bytes, so Aes runs with a 256-bit key.
        /// Every Encrypt and Decrypt in the process shares it.
        /// </summary>
        private static readonly byte[] Key = new Rfc2898DeriveBytes("CalbeTra.Cookies", Encoding.UTF8.GetBytes("TechUtilities.Crypto"), 1000).GetBytes(32);

        public static string Encrypt(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                byte[] all = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, all, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, all, aes.IV.Length, cipher.Length);
                // Example: a 5-byte text pads to one 16-byte block, giving 16 IV bytes plus 16
                // cipher bytes, 32 in all. That is 44 Base64 characters ending in one '=',
                // returned as 43 characters with '-' and '_' in place of '+' and '/'.
                return Convert.ToBase64String(all).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

        public static string Decrypt(string text)
        {
            string base64 = text.Replace('-', '+').Replace('_', '/');
            // Restores the stripped padding. For 43 characters, (4 - 43 % 4) % 4 = 1 '=' is added;
            // a length already divisible by 4 gets none. Malformed Base64 throws a FormatException
            // here.
            byte[] all = Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[16];
                Buffer.BlockCopy(all, 0, iv, 0, 16);
                aes.IV = iv;
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(all, 16, all.Length - 16));
            }
        }
    }

    /// <summary>
    /// One mail sent through an SMTP server; to and cc may hold comma-separated addresses, cc and
    /// attachment (a file path) may be empty.
    /// </summary>
    public class Mails
    {
        private readonly string body, subject, to, cc, attachment, user, password, from, host;
        private readonly int port;
        private readonly bool ssl;

        public Mails(string body, string subject, string to, string cc, string attachment, string user, string password, string from, int port, string host, bool ssl)
        {
            this.body = body; this.subject = subject; this.to = to; this.cc = cc; this.attachment = attachment;
            this.user = user; this.password = password; this.from = from; this.port = port; this.host = host; this.ssl = ssl;
        }

        public void Send()
        {
            // Both objects are disposed when Send returns, which also releases an attached file.
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient(host, port))
            {
                message.From = new MailAddress(from);
                // MailAddressCollection.Add parses a comma-separated list, so several recipients
                // can share one string.
                message.To.Add(to);
                if (!string.IsNullOrEmpty(cc)) message.CC.Add(cc);
                if (!string.IsNullOrEmpty(attachment)) message.Attachments.Add(new Attachment(attachment));
                message.Subject = subject;
                message.Body = body;
                message.IsBodyHtml = true;
                client.EnableSsl = ssl;
                client.Credentials = new NetworkCredential(user, password);
                client.Send(message);
            }
        }
    }
}
