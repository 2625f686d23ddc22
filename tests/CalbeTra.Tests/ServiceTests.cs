/*
 * Hosts Service1 in-process on port 18081 and checks that a GET of GetData answers JSON with the
 * result wrapped under GetDataResult.
 */
using System;
using System.Net;
using System.ServiceModel.Web;
using Xunit;

namespace CalbeTra.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void GetDataAnswersOverHttp()
        {
            using (var host = new WebServiceHost(typeof(Service1), new Uri("http://127.0.0.1:18081/Service1.svc")))
            {
                host.Open();
                string json = new WebClient().DownloadString("http://127.0.0.1:18081/Service1.svc/GetData/abc");
                Assert.Equal("{\"GetDataResult\":\"You entered: abc\"}", json);
            }
        }
    }
}
