/*
 * Registers JavaScript to run when the current ASP.NET page loads, and makes six-digit captcha
 * codes from a cryptographic random source. The script helpers need the current handler to be a
 * Page; otherwise page is null and GetType throws.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;

/// <summary>
/// Summary description for ClientScripts
/// </summary>
public class ClientScripts
{
    public static clsWindow Window = new clsWindow();
    public static void Alert(string message)
    {
        Page page = HttpContext.Current.CurrentHandler as Page;
        string script = "alert('" + HttpUtility.JavaScriptStringEncode(message) + "');";
        // The script text is also the registration key, so an identical alert registered twice in
        // one request runs once.
        ScriptManager.RegisterStartupScript(page,
                                            page.GetType(),
                                            script,
                                            script,
                                            true);
    }

    public static void Call(string func_name)
    {
        Page page = HttpContext.Current.CurrentHandler as Page;
        ScriptManager.RegisterStartupScript(page,
                     page.GetType(),
                     func_name,
                     func_name,
                     true);
    }

    public static string SetCaptchaText()
    {
        // source is a six-digit number from 100000 to 999998. Six of its digits are then picked at
        // random with repeats, so the result is six digits long and may begin with 0.
        string source = (100000 + NextSecureInt(899999)).ToString();
        return new string(Enumerable.Repeat(source, 6)
        .Select(s => s[NextSecureInt(s.Length)]).ToArray());
    }

    private static int NextSecureInt(int maxValue)
    {
        byte[] bytes = new byte[4];
        using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
        {
            rng.GetBytes(bytes);
        }
        // The result lies in 0 to maxValue - 1, and maxValue 0 throws DivideByZeroException.
        return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxValue);
    }

    public static string getCurrency()
    {
        return "Rs. ";
    }
}
