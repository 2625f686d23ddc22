/*
 * Three SendMail overloads each build a Mails object with the same fixed SMTP host, port 587, true
 * flag and SmtpPassword app setting, then call Send.
 */
using System.Web;
using TechUtilities;
using System.Net.Mail;
using System.Configuration;

/// <summary>
/// Summary description for clsMail
/// </summary>
public class clsMail
{
    public static void SendMail(string To, string Subject, string Body, string sender)
    {
        // sender is passed twice. The overloads without cc or attachment pass empty strings in
        // those positions.
        Mails mail = new Mails(Body, Subject, To, "", "", sender, ConfigurationManager.AppSettings["SmtpPassword"], sender, 587, "smtp.mailhost.example", true);
        mail.Send();
    }

    public static void SendMail(string To, string cc, string Subject, string Body, string sender, string attachment)
    {
        Mails mail = new Mails(Body, Subject, To, cc, attachment, sender, ConfigurationManager.AppSettings["SmtpPassword"], sender, 587, "smtp.mailhost.example", true);
        mail.Send();
    }

    public static void SendMail(string To, string cc, string Subject, string Body, string sender)
    {
        Mails mail = new Mails(Body, Subject, To, cc, "", sender, ConfigurationManager.AppSettings["SmtpPassword"], sender, 587, "smtp.mailhost.example", true);
        mail.Send();
    }
}
