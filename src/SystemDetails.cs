using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.Net;
using System.Web;
using System.Threading;

public class SystemDetails
{
    public static string CurrentDate
    {
        get
        {
            DateTime curDate = DateTime.UtcNow;

            curDate = curDate.AddMinutes(330.0);
            curDate = curDate.Date;

            return curDate.ToString("dd-MMM-yyyy");
        }
    }

    public static DateTime IndiaNow
    {
        get
        {
            DateTime curDate = DateTime.UtcNow;

            curDate = curDate.AddMinutes(330.0);
            return curDate.Date;
        }
    }
    public static DateTime SANow
    {
        get
        {
            return DateTime.UtcNow.AddMinutes(120);
        }
    }
    public static string GetUser_IP()
    {
        bool localIP = false;

        string user_ip = string.Empty;
        if (HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
        {
            user_ip = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
        }
        else if (HttpContext.Current.Request.UserHostAddress.Length != 0)
        {
            user_ip = HttpContext.Current.Request.UserHostAddress;
        }

        if (String.IsNullOrEmpty(user_ip) || user_ip.Trim() == "::1")
        {
            localIP = true;
            user_ip = string.Empty;
        }
        if (localIP && String.IsNullOrEmpty(user_ip))
        {
            var hostName = System.Net.Dns.GetHostName();
            System.Net.IPAddress[] adrList = Dns.GetHostEntry(hostName).AddressList;
            try
            {
                user_ip = adrList[adrList.Length - 2].ToString();
            }
            catch
            {
                try
                {
                    user_ip = adrList[0].ToString();
                }
                catch
                {
                    try
                    {
                        System.Net.IPAddress[] addr = Dns.GetHostAddresses(hostName);
                        user_ip = addr[0].ToString();
                    }
                    catch
                    {
                        user_ip = "127.0.0.1";
                    }
                }
            }
        }

        return user_ip;
    }

    public static void PrintAsExcel(string FileName, string Content)
    {
        HttpContext.Current.Response.ClearContent();
        HttpContext.Current.Response.Buffer = true;
        HttpContext.Current.Response.AddHeader("content-disposition",
            string.Format("attachment; filename={0}", FileName + ".xls"));
        HttpContext.Current.Response.ContentType = "application/ms-excel";

        HttpContext.Current.Response.Write(Content);
        HttpContext.Current.Response.End();
    }

    public static void PrintAsPdf(string FileName, string Content)
    {
        HttpContext.Current.Response.ClearContent();
        HttpContext.Current.Response.Buffer = true;
        HttpContext.Current.Response.AddHeader("content-disposition",
            string.Format("attachment; filename={0}", FileName + ".pdf"));
        HttpContext.Current.Response.ContentType = "application/pdf";

        using (MemoryStream pdf = new MemoryStream())
        {
            iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 25, 25, 25, 25);
            iTextSharp.text.pdf.PdfWriter.GetInstance(document, pdf);
            document.Open();
            new iTextSharp.text.html.simpleparser.HtmlWorker(document).Parse(new StringReader(Content));
            document.Close();
            HttpContext.Current.Response.BinaryWrite(pdf.ToArray());
        }
        HttpContext.Current.Response.End();
    }

    public static string MakeValidFileName(string name)
    {
        string invalidChars = System.Text.RegularExpressions.Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars()));
        string invalidRegStr = string.Format("[{0}]+", invalidChars);

        return System.Text.RegularExpressions.Regex.Replace(name, invalidRegStr, "_").Replace(";", "").Replace(",", "");
    }

    public static DateTime GetCurrentDate
    {
        get
        {
            DateTime curDate = DateTime.UtcNow;
            curDate = curDate.AddHours(2);
            return curDate.AddMinutes(0.0);
        }
    }

    public static string GetConnectionString
    {
        get
        {
            string connectingstring = System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory.ToString() + "/techconnect.tch");

            string constring = SystemDetails.Decrypt(connectingstring);

            string[] constring1;
            constring1 = constring.Split('#');
            string NewConString = "Server=" + constring1[0] + ";Database=" + constring1[1] + ";User Id=" + constring1[2] + ";Password='" + constring1[3] + "';Trusted_Connection=No;Connect Timeout=2000;MultipleActiveResultSets=true";

            return NewConString;
        }
    }
    public static string GetConnectionString1(string connection)
    {
        string[] constring1;
        constring1 = SystemDetails.Decrypt( connection ).Split('#');
        string NewConString = "Server=" + constring1[0] + ";Database=" + constring1[1] + ";User Id=" + constring1[2] + ";Password='" + constring1[3] + "';Trusted_Connection=No;Connect Timeout=2000;MultipleActiveResultSets=true";

        return NewConString;
    }
    public static string GetParentConnection()
    {
        string connectingstring = System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory.ToString() + "/techconnectP.tch");

        string[] constring1;
        constring1 = SystemDetails.Decrypt(connectingstring).Split('#');
        string NewConString = "Server=" + constring1[0] + ";Database=" + constring1[1] + ";User Id=" + constring1[2] + ";Password='" + constring1[3] + "';Trusted_Connection=No;Connect Timeout=2000;MultipleActiveResultSets=true";

        return NewConString;
    }

    private static string Decrypt(string a)
    {
        if (a == "")
            return "";

        char[] bt = a.ToCharArray();

        string result = "";

        for (int i = 0; i < bt.Length; i = i + 2)
        {
            int bt1 = 0, bt2 = 0;

            switch (bt[i])
            {
                case 'q':
                    bt2 = 15;
                    break;
                case 'j':
                    bt2 = 14;
                    break;
                case 'd':
                    bt2 = 13;
                    break;
                case 'g':
                    bt2 = 12;
                    break;
                case 'h':
                    bt2 = 11;
                    break;
                case 't':
                    bt2 = 10;
                    break;
                default:
                    bt2 = Convert.ToInt32(bt[i].ToString());
                    break;
            }
            bt1 += (bt2 * 16);


            switch (bt[i + 1])
            {
                case 'q':
                    bt2 = 15;
                    break;
                case 'j':
                    bt2 = 14;
                    break;
                case 'd':
                    bt2 = 13;
                    break;
                case 'g':
                    bt2 = 12;
                    break;
                case 'h':
                    bt2 = 11;
                    break;
                case 't':
                    bt2 = 10;
                    break;
                default:
                    bt2 = Convert.ToInt32(bt[i + 1].ToString());
                    break;
            }
            bt1 += bt2;

            result += (char)bt1;
        }

        return result;
    }
}
