/*
 * Sends a verification result to a mobile number as an SMS and records it. sendVerificationMessage
 * looks up the serial and product for a code, picks the product's template ID for the given
 * status, fills the template's placeholders and hands the text to SendMessage. SendMessage calls
 * the SMS gateway over HTTP and stores the message with the gateway's raw reply as an SMSResponse
 * row. The status strings it switches on are the ones VerifyCode returns.
 */
using System;
using System.Linq;
using System.Web;

namespace CalbeTra
{
    public class SMSOutgoing
    {
        public static string sendVerificationMessage(
            string status, string UniqueCode,
            string mobile)
        {
            EvbetraDataContext db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            var details = from s in db.SerialMasters
                          join p in db.ProductMasters on s.ProductCode equals p.ProductCode.ToString()
                          where s.UniqueCode == UniqueCode
                          select new
                          {
                              s.UniqueCode,
                              VerificationCount = s.VerificationCount == null ? 0 : s.VerificationCount.Value,
                              p.BrandName,
                              p.ProductName,
                              p.ProductCode,
                              p.SMSInvalid,
                              p.SMSNegative,
                              p.SMSNegativeRepeat,
                              p.SMSPositive,
                              p.SMSPositiveRepeat,
                              p.ManufacturerName
                          };

            // "0" means no template. An unknown status leaves it unchanged, and a product can also
            // store "0" in its template column. In both cases the method returns an empty string
            // without sending anything.
            string SMSID = "0";
            string Severity = "";
            string msg = "";
            switch (status)
            {
                case "Positive":
                    Severity = "Very Low";
                    // First throws if no serial with this code joins to a product, so the code
                    // must exist whenever a known status is passed.
                    SMSID = details.First().SMSPositive;
                    break;
                case "Positive_repeat":
                    Severity = "Low";
                    SMSID = details.First().SMSPositiveRepeat;
                    break;
                case "Negative":
                    Severity = "High";
                    SMSID = details.First().SMSNegative;
                    break;
                case "Negative_repeat":
                    Severity = "Very High";
                    SMSID = details.First().SMSNegativeRepeat;
                    break;
            }
            if (SMSID == "0") return "";

            var sms = db.SMSTemplates.Single(c => c.ID == Convert.ToInt64(SMSID));
            if (sms != null)
            {
                // Placeholders are replaced on the loaded entity only. db.SubmitChanges is never
                // called here, so the stored template keeps its placeholders. For example, "Code
                // <<Code>> checked <<NoOfTimesVerified>> times" with code 1234567890123 and count
                // 2 becomes "Code 1234567890123 checked 2 times".
                sms.Template = sms.Template.Replace("<<Code>>", UniqueCode)
                    .Replace("<<NoOfTimesVerified>>", details.First().VerificationCount.ToString())
                    .Replace("<<Description>>", details.First().ProductName)
                    .Replace("<<Brand>>", details.First().BrandName)
                    .Replace("<<Company>>", details.First().ManufacturerName)
                    .Replace("<<Severity>>", Severity);

                msg = SendMessage(sms, mobile, UniqueCode);
            }
            return msg;
        }

        public static string SendMessage(SMSTemplate sms, string mobile,
            string uniqueCode)
        {
            // Each value is escaped before it goes into the query string. The reply body is
            // returned and stored without being parsed.
            var response = Webservice.GetResponse("http://sms6.rmlconnect.net:8080/bulksms/bulksms?" +
                "username=YOUR_USERNAME&password=YOUR_PASSWORD&type=0&dlr=1&destination=" + EncodeQueryValue(mobile) +
                "&source=YOUR_SENDER_ID&message=" + EncodeQueryValue(sms.Template) + "&entityid=" +
                EncodeQueryValue(sms.EntityID) + "&tempid=" + EncodeQueryValue(sms.TemplateID));
            SMSResponse obj = new SMSResponse
            {
                Message = sms.Template,
                MessageDate = DateTime.Now,
                MobileNo = mobile,
                ProductCode = "",
                ProductName = "",
                Response = response,
                UniqueCode = uniqueCode
            };
            // Every message that the gateway takes is stored with its raw reply; a failed call
            // throws before this, and nothing is stored.
            obj.insert_Data();

            return response;
        }

        /// <summary>
        /// Percent-encodes a value so that spaces, &amp; and = in the message text cannot split the
        /// query string. For example, "A&amp;B" becomes "A%26B", and null becomes an empty string.
        /// </summary>
        private static string EncodeQueryValue(object value)
        {
            return Uri.EscapeDataString(Convert.ToString(value) ?? "");
        }
    }
}
