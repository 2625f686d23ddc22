/*
 * Static helpers for the web pages: ASCII-only HTML entity encoding and a matching decoder,
 * encrypted per-user values read from request cookies, dates from the UTC+2 clock in
 * SystemDetails, fat and SNF price formulas, master and index page names chosen by the decrypted
 * user type, and a text message sent through an HTTP gateway. The cookie getters return an empty
 * string when the cookie or its value is missing.
 */
using System;
using System.Web;

/// <summary>
/// Summary description for AppDetails
/// </summary>
public class AppDetails
{

    public static string HtmlEncode(string text)
    {
        // HttpUtility encodes markup first, then each char above 127 becomes a decimal entity, so
        // é (233) becomes &#233; and the output is plain ASCII.
        char[] chars = HttpUtility.HtmlEncode(text).ToCharArray();
        var result = new System.Text.StringBuilder(text.Length + (int)(text.Length * 0.1));

        foreach (var c in chars)
        {
            var value = Convert.ToInt32(c);
            if (value > 127)
                result.AppendFormat("&#{0};", value);
            else
                result.Append(c);
        }
        return result.ToString();
    }

    public static string HtmlDecode(string text)
    {
        string[] chars = text.Split(';');
        var result = new System.Text.StringBuilder(text.Length + (int)(text.Length * 0.1));
        int value;

        foreach (var c in chars)
        {
            if (c == "")
                continue;

            if (c == " ")
            {
                result.Append(" ");
                continue;
            }
            else if (c == "&amp")
            {
                result.Append("&");
                continue;
            }
            else if (c.Substring(0, 1) == "&")
                value = c.Contains("#") ? Convert.ToInt32(c.Replace('&', ' ').Replace('#', ' ').Trim()) : HttpUtility.HtmlDecode(c + ";")[0];
            else
            {
                // For a piece like "A&#233" (from "A&#233;"), chars before the first & are copied
                // as they are, and the loop stops one short of the end, so strVal always keeps the
                // last char; here A is copied and strVal is "&#233".
                int s;
                for (s = 0; s < c.Length - 1; s++)
                {
                    if (c.Substring(s, 1) == "&")
                        break;
                    result.Append(c.Substring(s, 1));
                }
                string strVal = c.Substring(s, c.Length - s);
                // A remainder of exactly "?" is dropped.
                if (strVal == "?")
                    continue;
                // A plain remainder is one char. Numeric entities lose & and #, then parse as
                // decimal, so 233 gives é. Named entities get their ';' back for HttpUtility, and
                // the first char is kept.
                if (strVal.Substring(0, 1) != "&")
                    value = strVal[0];
                else
                    value = strVal.Contains("#") ? Convert.ToInt32(strVal.Replace('&', ' ').Replace('#', ' ').Trim()) : HttpUtility.HtmlDecode(strVal + ";")[0];
            }

            char rc = Convert.ToChar(value);
            result.Append(rc);
        }
        return result.ToString();
    }

    public static DateTime GetSessionStartDate()
    {
        string session = GeneralFunction.readCookie("PLS_Session");
        DateTime vCurrDate = SystemDetails.GetCurrentDate;
        // A PLS_Session cookie must hold a numeric year. Without one, months after March keep the
        // current year and January to March use the previous year, so in May of year Y the result
        // is 31 March Y and in February it is 31 March Y-1.
        int year = session != "" ? Convert.ToInt32(session) : (vCurrDate.Month > 3 ? vCurrDate.Year : vCurrDate.Year - 1);
        return new DateTime(year, 03, 31);
    }

    public static string GetUserType()
    {
        if (HttpContext.Current.Request.Cookies["pls_type"] == null)
            return "";

        if (HttpContext.Current.Request.Cookies["pls_type"].Value == null)
            return "";

        // Unlike readCookie, the value is not trimmed before decrypting. The workshop, workshop
        // code, user and member getters below follow the same pattern, each with its own cookie.
        return clsCrypto.Decrypt(HttpContext.Current.Request.Cookies["pls_type"].Value);
    }

    public static string GetFinancialYear()
    {
        DateTime vCurrDate = SystemDetails.GetCurrentDate;
        string FinYear;

        // April to December of 2024 gives 2425_, and January to March gives 2324_: two-digit start
        // and end years plus an underscore. Substring(2, 2) expects a four-digit year.
        if (vCurrDate.Month > 3)
            FinYear = vCurrDate.Year.ToString().Substring(2, 2) + (vCurrDate.Year + 1).ToString().Substring(2, 2) + "_";
        else
            FinYear = (vCurrDate.Year - 1).ToString().Substring(2, 2) + vCurrDate.Year.ToString().Substring(2, 2) + "_";

        return FinYear;
    }

    public static string GetWorkShop()
    {
        if (HttpContext.Current.Request.Cookies["pls_workshop"] == null)
            return "";

        if (HttpContext.Current.Request.Cookies["pls_workshop"].Value == null)
            return "";

        return clsCrypto.Decrypt(HttpContext.Current.Request.Cookies["pls_workshop"].Value);
    }

    public static string GetWorkShopCode()
    {
        if (HttpContext.Current.Request.Cookies["pls_workshopcode"] == null)
            return "";

        if (HttpContext.Current.Request.Cookies["pls_workshopcode"].Value == null)
            return "";

        return clsCrypto.Decrypt(HttpContext.Current.Request.Cookies["pls_workshopcode"].Value);
    }

    public static string GetActiveUser()
    {
        if (HttpContext.Current.Request.Cookies["pls_user"] == null)
            return "";

        if (HttpContext.Current.Request.Cookies["pls_user"].Value == null)
            return "";

        return clsCrypto.Decrypt(HttpContext.Current.Request.Cookies["pls_user"].Value);
    }


    public static string GetMemberID()
    {
        if (HttpContext.Current.Request.Cookies["pls_member"] == null)
            return "";

        if (HttpContext.Current.Request.Cookies["pls_member"].Value == null)
            return "";

        return clsCrypto.Decrypt(HttpContext.Current.Request.Cookies["pls_member"].Value);
    }

    public static double CalculateFatPrice(double fat,double Price)
    {

        double StandardFat = 65;

        // The result is Price * fat / 65, so fat 6.5 at Price 100 gives fatKg 10 and a result of
        // 10.
        double fatKg = fat * 100 / StandardFat;

        return Price * fatKg / 100;
    }

    public static double CalculateFatPriceScale(double fat)
    {
        double StandardFat = 65;
        // Fat 70 gives 7.5, and fat 60 gives -7.5.
        return (fat - StandardFat) * 1.5;
    }

    public static double CalculateSNFPrice(double SNF, double Price)
    {
        double standardSNF = 900;

        // The result is Price * SNF / 900, so SNF 90 at Price 100 gives 10.
        double snfKg = SNF * 100 / standardSNF;

        return Price * snfKg / 100;
    }

    public static string getMasterPage()
    {
        string usertype = GetUserType();
        string MasterPage = "";

        // Matching is case-insensitive. Any other user type, including the empty string from a
        // missing cookie, yields an empty name.
        switch (usertype.ToLower())
        {
            case "operation":
                MasterPage = "OperationMaster.master";
                break;
            case "finance":
                MasterPage = "FinanceMaster.master";
                break;
            case "warehouse":
                MasterPage = "WarehouseMaster.master";
                break;
            case "administrator":
                MasterPage = "TestMaster.master";
                break;
        }
        return MasterPage;
    }

    public static string getIndexPage()
    {
        string usertype = GetUserType();
        // Unknown or empty user types fall back to index.aspx.
        string IndexPage = "index.aspx";

        switch (usertype.ToLower())
        {
            case "operation":
                IndexPage = "index-Operation.aspx";
                break;
            case "finance":
                IndexPage = "index-Finance.aspx";
                break;
            case "warehouse":
                IndexPage = "index-Warehouse.aspx";
                break;
            case "administrator":
                IndexPage = "index.aspx";
                break;
        }
        return IndexPage;
    }

    public static bool SendMessage(string Message, string MobileNo)
    {
        try
        {
            // Both values are escaped with Uri.EscapeDataString so spaces or & cannot break the
            // query. The reply is not read, so true only means GetResponse did not throw.
            Webservice.GetResponse("http://sms-gateway.example/sms-panel/api/http/index.php?username=SMS_USERNAME&apikey=SMS_API_KEY&apirequest=Text&sender=SENDERID&mobile=" + Uri.EscapeDataString(MobileNo) + "&message=" + Uri.EscapeDataString(Message) + "&route=TRANS&format=JSON");
            return true;
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
            return false;
        }
    }
}

internal class clsResponse
{
    public string response;
    public string responseCode;
}
