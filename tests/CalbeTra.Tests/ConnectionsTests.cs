/*
 * Runs the ODBC wrapper against a live database through the DEFAULT data source. The first test
 * inserts with positional parameters and reads the row back. The second shows that a failing
 * statement surfaces as an exception.
 */
using System;
using Xunit;

namespace CalbeTra.Tests
{
    // The ODBC helper as a page uses it, through the DEFAULT data source to the database.
    public class ConnectionsTests
    {
        [Fact]
        public void ExecuteWithParametersThenGetDataAndIsExists()
        {
            var con = new connections();
            try
            {
                // ODBC binds "?" markers by position, so the order of the CreateParameter calls
                // must match the column list.
                con.Execute("INSERT INTO [dbo].[SMSTemplate]([Template],[TemplateType],[Language]) VALUES (?, ?, ?)",
                    con.CreateParameter("@Template", "Namaste <<Code>>"), con.CreateParameter("@TemplateType", "odbc"), con.CreateParameter("@Language", "hi"));

                var table = con.GetData("SELECT [ID], [Template], [Language] FROM [dbo].[SMSTemplate] WHERE [TemplateType] = 'odbc'");
                // Exactly one row is expected, namely the one just inserted.
                Assert.Equal(1, table.Rows.Count);
                Assert.Equal("Namaste <<Code>>", table.Rows[0]["Template"]);
                Assert.Equal("hi", table.Rows[0]["Language"]);
                Assert.True(Convert.ToInt64(table.Rows[0]["ID"]) > 0);

                Assert.True(con.isExists("SELECT [ID] FROM [dbo].[SMSTemplate] WHERE [Language] = 'hi'"));
                Assert.False(con.isExists("SELECT [ID] FROM [dbo].[SMSTemplate] WHERE [Language] = 'none'"));
            }
            finally
            {
                // Closing in finally releases the connection even when an assertion throws.
                con.close();
            }
        }

        [Fact]
        public void ExecuteOfFailingSqlThrows()
        {
            var con = new connections();
            // The error reaches the caller as an OdbcException rather than being swallowed.
            Assert.Throws<System.Data.Odbc.OdbcException>(() => con.Execute("UPDATE [dbo].[NoSuchTable] SET [A] = 1"));
            con.close();
        }
    }
}
