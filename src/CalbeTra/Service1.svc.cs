/*
 * Implements the REST contract. GetData echoes its input. VerifyWithSMS checks an incoming SMS,
 * then either records it as an anomaly or sends a reply message to the sender.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web.Script.Serialization;
using System.Data.Linq;
using System.ServiceModel.Activation;

namespace CalbeTra
{
    public class Service1 : IService1
    {
        public string GetData(string value)
        {
            return string.Format("You entered: {0}", value);
        }

        public string VerifyWithSMS(string message, string circle, string mobile)
        {
            try
            {
                // The SMS source tag and circle are passed on. The last two arguments are empty
                // strings.
                var responseMsg = Verification.VerifyCode(mobile, message, "SMS", circle, "", "");
                // Only the exact reply "Invalid" leads to the anomaly path. Any other reply is
                // passed on as the text of the outgoing message.
                if (responseMsg == "Invalid")
                {
                    SMSAnamoly objSMSAnamoly = new SMSAnamoly()
                    {
                        CreatedOn = DateTime.Now,
                        Message = message,
                        MobileNo = mobile,
                        Source = "SMS"
                    };
                    objSMSAnamoly.insert_Data();
                }
                else
                {
                    SMSOutgoing.sendVerificationMessage(responseMsg, message, mobile);
                }
                // Returned on both branches, whether or not the code was valid.
                return "success";
            }
            catch (Exception ex)
            {
                // Errors come back as text rather than faults. With no inner exception the result
                // starts with " : ", as in " : Timeout expired".
                return (ex.InnerException != null ? ex.InnerException.Message : "") + " : " + ex.Message;
            }
        }
    }
}
