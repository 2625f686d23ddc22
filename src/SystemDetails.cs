/*
 * Provides clock values at fixed UTC offsets, the client address of the request, HTML content sent
 * as an .xls or .pdf download, file-name cleanup, and SQL Server connection strings. Each
 * connection string comes from text decoded by the private Decrypt and split on '#' into server,
 * database, user and password. That text is either read from a file under the application base
 * directory or passed in. Both download methods clear the response, write the file, and call
 * Response.End, which stops the request.
 */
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
            // The month abbreviation follows the current culture.
            return IndiaNow.ToString("dd-MMM-yyyy");
        }
    }

    public static DateTime IndiaNow
    {
        get
        {
            // This is UTC plus 330 minutes (5 h 30) with the time cut to midnight. SANow and
            // GetCurrentDate are both UTC plus 2 hours and keep the time.
            return DateTime.UtcNow.AddMinutes(330.0).Date;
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
        string user_ip = string.Empty;
        if (HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
        {
            // X-Forwarded-For is returned as sent and may list several addresses separated by
            // commas.
            user_ip = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
        }
        else if (HttpContext.Current.Request.UserHostAddress.Length != 0)
        {
            user_ip = HttpContext.Current.Request.UserHostAddress;
        }

        // An empty address or ::1 (a request from the server itself) falls back to the server's
        // own addresses. It takes the second to last of the host entry, else the first, else the
        // first from GetHostAddresses, else 127.0.0.1. Each failed index lands in the next catch.
        if (String.IsNullOrEmpty(user_ip) || user_ip.Trim() == "::1")
        {
            var hostName = Dns.GetHostName();
            IPAddress[] adrList = Dns.GetHostEntry(hostName).AddressList;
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
                        IPAddress[] addr = Dns.GetHostAddresses(hostName);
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
        // Buffering holds the output until Response.End. Content is written as is, for example an
        // HTML table, under the Excel MIME type.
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
            // The page is A4 with 25-point margins, and HtmlWorker turns the HTML into PDF
            // elements written to the MemoryStream. Close must come before ToArray so the bytes
            // form a complete file.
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
        // Each run of chars invalid in a file name becomes one underscore, then ';' and ',' are
        // removed, so "a/b;c" gives "a_bc".
        string invalidChars = System.Text.RegularExpressions.Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars()));
        string invalidRegStr = string.Format("[{0}]+", invalidChars);

        return System.Text.RegularExpressions.Regex.Replace(name, invalidRegStr, "_").Replace(";", "").Replace(",", "");
    }

    public static DateTime GetCurrentDate
    {
        get
        {
            return DateTime.UtcNow.AddHours(2);
        }
    }

    public static string GetConnectionString
    {
        get
        {
            // The file is read and decoded on every access, and fewer than four '#' parts makes
            // the indexing throw. The password is wrapped in single quotes, the timeout is 2000
            // seconds, and MARS is on.
            string connectingstring = System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "/techconnect.tch");

            string[] parts = SystemDetails.Decrypt(connectingstring).Split('#');
            return "Server=" + parts[0] + ";Database=" + parts[1] + ";User Id=" + parts[2] + ";Password='" + parts[3] + "';Trusted_Connection=No;Connect Timeout=2000;MultipleActiveResultSets=true";
        }
    }
    public static string GetConnectionStringFrom(string connection)
    {
        string[] parts = SystemDetails.Decrypt(connection).Split('#');
        return "Server=" + parts[0] + ";Database=" + parts[1] + ";User Id=" + parts[2] + ";Password='" + parts[3] + "';Trusted_Connection=No;Connect Timeout=2000;MultipleActiveResultSets=true";
    }
    public static string GetParentConnection()
    {
        string connectingstring = System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "/techconnectP.tch");

        string[] parts = SystemDetails.Decrypt(connectingstring).Split('#');
        return "Server=" + parts[0] + ";Database=" + parts[1] + ";User Id=" + parts[2] + ";Password='" + parts[3] + "';Trusted_Connection=No;Connect Timeout=2000;MultipleActiveResultSets=true";
    }

    private static string Decrypt(string a)
    {
        if (a == "")
            return "";

        // Each pair of chars gives one char: the first is the high hex digit and the second the
        // low one. The letters q, j, d, g, h and t stand for 15 down to 10, and any other char is
        // read as a decimal digit, so "4t" gives 4 * 16 + 10 = 74, which is 'J'.
        char[] digits = a.ToCharArray();

        string result = "";

        // An odd length makes digits[i + 1] throw IndexOutOfRangeException. A char that is neither
        // a mapped letter nor a digit throws FormatException.
        for (int i = 0; i < digits.Length; i = i + 2)
        {
            int code = 0, digit = 0;

            switch (digits[i])
            {
                case 'q':
                    digit = 15;
                    break;
                case 'j':
                    digit = 14;
                    break;
                case 'd':
                    digit = 13;
                    break;
                case 'g':
                    digit = 12;
                    break;
                case 'h':
                    digit = 11;
                    break;
                case 't':
                    digit = 10;
                    break;
                default:
                    digit = Convert.ToInt32(digits[i].ToString());
                    break;
            }
            code += (digit * 16);


            switch (digits[i + 1])
            {
                case 'q':
                    digit = 15;
                    break;
                case 'j':
                    digit = 14;
                    break;
                case 'd':
                    digit = 13;
                    break;
                case 'g':
                    digit = 12;
                    break;
                case 'h':
                    digit = 11;
                    break;
                case 't':
                    digit = 10;
                    break;
                default:
                    digit = Convert.ToInt32(digits[i + 1].ToString());
                    break;
            }
            code += digit;

            result += (char)code;
        }

        return result;
    }
}
