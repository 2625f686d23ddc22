/*
 * Makes synchronous HTTP calls through WebClient with a browser user-agent string: a GET that
 * returns the body, and a POST of an object serialized to UTF-8 JSON. WebClient throws
 * WebException for failed requests.
 */
using System;
using System.Text;
using System.Net;
using System.Web.Script.Serialization;

public class Webservice
{
    public static string GetResponse(string apiurl)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                client.Headers.Add("user-agent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/51.0.2704.103 Safari/537.36");

                return client.DownloadString(apiurl);
            }
        }
        catch (Exception ex)
        {
            // The message is written out and then rethrown with throw;, which keeps the stack
            // trace, so callers such as SendMessage see the original exception.
            Console.WriteLine(ex.Message);
            throw;
        }
    }
    public static string PostResponse(string apiurl, object data)
    {
        using (WebClient client = new WebClient())
        {
            var json = new JavaScriptSerializer().Serialize(data);

            client.Headers.Add("user-agent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/51.0.2704.103 Safari/537.36");
            client.Encoding = Encoding.UTF8;
            client.Headers.Add("Content-Type", "application/json");

            return client.UploadString(apiurl, "POST", json);
        }
    }
}
