using System.Web;
using TechUtilities;
using System.Net.Mail;

/// <summary>
/// Summary description for clsMail
/// </summary>
public class clsMail
{
    public static void SendMail(string To, string Subject, string Body, string sender)
    {
        string cc = "";
        cc = "";
        Mails mail = new Mails(Body, Subject, To, cc, "", sender, "SMTP_PASSWORD", sender, 587, "smtp.mailhost.example", false);
        mail.Send();
    }

    public static void SendMail(string To, string cc, string Subject, string Body, string sender, string attachment)
    {
        string CCAddress = "";
        CCAddress = cc;

        Mails mail = new Mails(Body, Subject, To, CCAddress, attachment, sender, "SMTP_PASSWORD", sender, 587, "smtp.mailhost.example", false);
        mail.Send();
    }

    public static void SendMail(string To, string cc, string Subject, string Body, string sender)
    {
        string CCAddress = "";
        CCAddress = "";
        if (CCAddress != "" && cc != "")
            CCAddress += ",";

        CCAddress += cc;


        Mails mail = new Mails(Body, Subject, To, CCAddress, "", sender, "SMTP_PASSWORD", sender, 587, "smtp.mailhost.example", false);
        mail.Send();
    }
}
