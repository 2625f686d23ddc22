/*
 * Opens a URL in a 600 by 600 popup at the top-left when the page loads, and shows an alert if
 * window.open returns null, as when a popup blocker stops it.
 */
using System.Web;
using System.Web.UI;

/// <summary>
/// Summary description for clsWindow
/// </summary>
public class clsWindow
{
    public void Open(string url)
    {
        Page page = HttpContext.Current.CurrentHandler as Page;
        string script = "var myPopup=window.open('" + HttpUtility.JavaScriptStringEncode(url) + "','popup_window','toolbar=no, scrollbars=yes, resizable=yes, top=0, left=0, width=600, height=600');if(!myPopup)alert('a popup was blocked. please make an exception for this site in your popup blocker and try again');";
        ScriptManager.RegisterStartupScript(page, page.GetType(), script, script, true);
    }
 }
