/*
 * Checks the helper rules in-process, with no server. SignedInAs builds a fake HttpContext whose
 * encrypted cookies drive the user-type and session lookups. The clock helpers are compared with
 * UTC moved by fixed offsets.
 */
using System;
using System.IO;
using System.Web;
using Xunit;

namespace CalbeTra.Tests
{
    // The rules that the page helpers rest on.
    public class HelperRuleTests
    {
        /// <summary>
        /// Replaces HttpContext.Current with a request carrying the encrypted user type and
        /// session, read as on a signed-in page; a null argument leaves that cookie out, and each
        /// call drops the previous context.
        /// </summary>
        static void SignedInAs(string userType, string session = null)
        {
            var request = new HttpRequest("", "http://localhost/Example.aspx", "");
            if (userType != null) request.Cookies.Add(new HttpCookie("pls_type", clsCrypto.Encrypt(userType)));
            if (session != null) request.Cookies.Add(new HttpCookie("PLS_Session", clsCrypto.Encrypt(session)));
            HttpContext.Current = new HttpContext(request, new HttpResponse(new StringWriter()));
        }

        /// <summary>
        /// User type is matched regardless of case; an unlisted type such as Guest, or no cookie,
        /// gives an empty master page and the plain index.
        /// </summary>
        [Theory]
        [InlineData("Operation", "OperationMaster.master", "index-Operation.aspx")]
        [InlineData("FINANCE", "FinanceMaster.master", "index-Finance.aspx")]
        [InlineData("warehouse", "WarehouseMaster.master", "index-Warehouse.aspx")]
        [InlineData("Administrator", "TestMaster.master", "index.aspx")]
        [InlineData("Guest", "", "index.aspx")]
        [InlineData(null, "", "index.aspx")]
        public void UserTypeSelectsMasterAndIndexPage(string userType, string master, string index)
        {
            SignedInAs(userType);
            Assert.Equal(master, AppDetails.getMasterPage());
            Assert.Equal(index, AppDetails.getIndexPage());
        }

        [Fact]
        public void DatesFollowTheirTimeZones()
        {
            // 330 minutes is UTC+5:30, and IndiaNow must equal the date alone, with no time part.
            DateTime india = DateTime.UtcNow.AddMinutes(330).Date;
            Assert.Equal(india, SystemDetails.IndiaNow);
            Assert.Equal(india.ToString("dd-MMM-yyyy"), SystemDetails.CurrentDate);
            // The South Africa clock must run two hours ahead of UTC, with a minute of slack
            // either way.
            Assert.InRange(SystemDetails.SANow - DateTime.UtcNow, TimeSpan.FromMinutes(119), TimeSpan.FromMinutes(121));
            Assert.InRange(SystemDetails.GetCurrentDate - DateTime.UtcNow, TimeSpan.FromMinutes(119), TimeSpan.FromMinutes(121));
            SignedInAs(null, "2024");
            // A session cookie holding a year makes the session start on 31 March of that year.
            Assert.Equal(new DateTime(2024, 3, 31), AppDetails.GetSessionStartDate());
            SignedInAs(null);
            DateTime now = SystemDetails.GetCurrentDate;
            // With no session cookie the start is the last 31 March already reached: in February
            // the previous year's, in April this year's.
            Assert.Equal(new DateTime(now.Month > 3 ? now.Year : now.Year - 1, 3, 31), AppDetails.GetSessionStartDate());
        }

        [Fact]
        public void MakeValidFileNameReplacesInvalidCharacters()
        {
            // '/' and '\0' become '_', while ',' and ';' are dropped.
            Assert.Equal("a_b_cde", SystemDetails.MakeValidFileName("a/b\0c,d;e"));
        }
    }
}
