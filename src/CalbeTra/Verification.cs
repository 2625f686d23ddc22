/*
 * Checks a code submitted from a mobile number and classifies the check. A code must be 13 digits
 * and belong to an active serial of an active product; otherwise "Invalid" is returned and nothing
 * is written. A valid check raises the serial's verification count and then consults the log. The
 * first check of a code is "Positive", and a check of an already logged code from another number
 * is "Negative". A repeat from the same number returns the repeat form of its stored result,
 * writes a second-verification row and raises that log's count.
 */
using System;
using System.Linq;
using System.Web;

namespace CalbeTra
{
    public class Verification
    {
        public static string VerifyCode(string Mobile, string UniqueCode, string source,string circle,string address,string latlong)
        {
            string result = "";
            EvbetraDataContext db = new EvbetraDataContext(SystemDetails.GetConnectionString);

            var user = from c in db.UserDetails
                       where c.PhoneNo == Mobile
                       select c;
            long UserID = 0;
            long uid;

            // UserID stays 0 when the number has no user row or that row's UserID is null.
            if (user.Count() > 0) UserID = user.First().UserID ?? 0;

            if (UniqueCode.Length != 13) return "Invalid";
            // NumberStyles.None allows digits only, so "-123456789012" and " 123456789012" both
            // fail even though each is 13 characters long. The parsed value itself is not used.
            if(!long.TryParse(UniqueCode,System.Globalization.NumberStyles.None,System.Globalization.CultureInfo.InvariantCulture,out uid)) return "Invalid";

            var serials = from c in db.SerialMasters
                          where c.UniqueCode == UniqueCode && c.Active.Value
                          select c;

            var products = from c in db.ProductMasters
                           where c.Active.Value
                           select c;

            var serialProducts = from s1 in serials
                                 join p1 in products on s1.ProductCode equals p1.ProductCode.ToString()
                                 select new
                                 {
                                     p1.ManufacturerCode,p1.BrandName,p1.Image,InternationalActive = p1.InternationalActive.Value,
                                     p1.ManufacturerName,p1.ProductCode,p1.ProductName,p1.tag,VerificationCount = p1.VerificationCount.Value
                                 };

            // Inactive serials and inactive products are filtered out here. The counter below is
            // therefore raised only for codes that pass.
            if (serialProducts.Count() == 0) return "Invalid";

            // Single throws if two serials share this code, and the active flag is not checked
            // again. A null count starts at zero, so the first check stores 1 and a stored 4
            // becomes 5.
            var serialMaster = db.SerialMasters.Single(c => c.UniqueCode == UniqueCode);
            if (serialMaster != null)
            {
                if(serialMaster.VerificationCount == null)
                {
                    serialMaster.VerificationCount = 0;
                }
                serialMaster.VerificationCount = serialMaster.VerificationCount + 1;
                serialMaster.update_Data();
            }

            // This new row is stored only when the number has no earlier log for the code. In the
            // repeat branch it is replaced by the stored row.
            LogMaster objLog = new LogMaster();
            LogmasterSecondVerification objLogmasterSecondVerification = new LogmasterSecondVerification();
            objLog.MobileNo = Mobile;
            objLog.UniqueCode = UniqueCode;
            objLog.UserID = UserID;
            objLog.VerificationCount = 1;
            objLog.VerificationSource = source;
            objLog.Message = "";
            objLog.Circle = circle;
            objLog.latlong = latlong;
            objLog.userAddress = address;
            objLog.VerifiedDate = DateTime.Now;

            var logMasters = from s1 in db.LogMasters
                             where s1.UniqueCode == UniqueCode
                             select s1;

            if (logMasters.Count() > 0)
            {
                var mobileLogs = from s2 in logMasters
                                 where s2.MobileNo == Mobile
                                 select s2;

                if (mobileLogs.Count() > 0)
                {
                    objLog = mobileLogs.First();

                    // Any stored result other than "Positive" maps to "Negative_repeat". The first
                    // log row found for this number is the one used.
                    result = objLog.Result == "Positive" ? "Positive_repeat":"Negative_repeat";
                    objLogmasterSecondVerification.LogmasterID = objLog.ID;
                    objLogmasterSecondVerification.Message = "";
                    objLogmasterSecondVerification.MobileNo = Mobile;
                    objLogmasterSecondVerification.Result = result;
                    objLogmasterSecondVerification.Source = source;
                    objLogmasterSecondVerification.UniqueCode = UniqueCode;
                    objLogmasterSecondVerification.UserID = UserID;
                    objLogmasterSecondVerification.VerificationCount = 1;
                    objLogmasterSecondVerification.insert_Data();

                    objLog.VerificationCount = objLog.VerificationCount + 1;
                    objLog.update_Data();
                }
                else
                {
                    // The code is already logged, but not for this number, so the check is
                    // negative and a new log row is added.
                    result = "Negative";
                    objLog.Result = result;
                    objLog.insert_Data();
                }
            }
            else
            {
                result = "Positive";
                objLog.Result = result;
                objLog.insert_Data();
            }

            return result;
        }
    }
}
