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
        string cc = "";
        cc = "";
        Mails mail = new Mails(Body, Subject, To, cc, "", sender, ConfigurationManager.AppSettings["SmtpPassword"], sender, 587, "smtp.mailhost.example", true);
        mail.Send();
    }

    public static void SendMail(string To, string cc, string Subject, string Body, string sender, string attachment)
    {
        string CCAddress = "";
        CCAddress = cc;

        Mails mail = new Mails(Body, Subject, To, CCAddress, attachment, sender, ConfigurationManager.AppSettings["SmtpPassword"], sender, 587, "smtp.mailhost.example", true);
        mail.Send();
    }

    public static void SendMail(string To, string cc, string Subject, string Body, string sender)
    {
        string CCAddress = "";
        CCAddress = "";
        if (CCAddress != "" && cc != "")
            CCAddress += ",";

        CCAddress += cc;


        Mails mail = new Mails(Body, Subject, To, CCAddress, "", sender, ConfigurationManager.AppSettings["SmtpPassword"], sender, 587, "smtp.mailhost.example", true);
        mail.Send();
    }
}
