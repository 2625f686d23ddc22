using System.Linq;
using Xunit;

namespace CalbeTra.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void TemplateIsInsertedQueriedAndUpdatedThroughLinqToSql()
        {
            var template = new SMSTemplate { ManufacturerCode = "M1", ProductCode = "DB-1", Template = "Code <<Code>>", TemplateType = "Positive" };
            template.insert_Data();
            Assert.True(template.ID > 0);

            var read = new EvbetraDataContext(SystemDetails.GetConnectionString).SMSTemplates.Single(t => t.ID == template.ID);
            Assert.Equal("Code <<Code>>", read.Template);

            template.Template = "Changed";
            template.update_Data();
            Assert.Equal("Changed", new EvbetraDataContext(SystemDetails.GetConnectionString).SMSTemplates.Where(t => t.ProductCode == "DB-1").Select(t => t.Template).First());
        }
    }
}
