<%@ Page Language="C#" %>
<script runat="server">
    // An example of the site's page helpers: a sign-in cookie and the pages it selects, an alert,
    // a pop-up window, a captcha, and Excel and PDF exports.
    const string Report = "<table border=\"1\"><tr><th>Code</th><th>Result</th></tr><tr><td>1234567890123</td><td>Positive</td></tr></table><p>Checked on {0}</p>";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["type"] != null)
        {
            GeneralFunction.writeCookie("pls_type", Request.QueryString["type"]);
            GeneralFunction.writeCookie("pls_user", Request.QueryString["user"] ?? "");
            Response.Redirect("Example.aspx");
        }
        switch (Request.QueryString["export"])
        {
            case "excel": SystemDetails.PrintAsExcel("report", string.Format(Report, SystemDetails.CurrentDate)); return;
            case "pdf": SystemDetails.PrintAsPdf("report", string.Format(Report, SystemDetails.CurrentDate)); return;
        }
        if (AppDetails.GetUserType() != "")
            ClientScripts.Alert("Welcome, " + AppDetails.GetActiveUser());
        if (Request.QueryString["popup"] != null)
            ClientScripts.Window.Open("Example.aspx?export=pdf");
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Page helpers</title></head>
<body>
    <form runat="server">
        <asp:ScriptManager runat="server" />
        <p>User: <span id="user"><%= HttpUtility.HtmlEncode(AppDetails.GetActiveUser()) %></span>,
           type: <span id="type"><%= HttpUtility.HtmlEncode(AppDetails.GetUserType()) %></span>,
           from <span id="ip"><%= SystemDetails.GetUser_IP() %></span></p>
        <p>Master page: <span id="master"><%= AppDetails.getMasterPage() %></span>,
           index page: <span id="index"><%= AppDetails.getIndexPage() %></span></p>
        <p>Captcha: <span id="captcha"><%= ClientScripts.SetCaptchaText() %></span>,
           price: <%= ClientScripts.getCurrency() %>125.00</p>
        <p>Sign in as <a href="Example.aspx?type=Finance&amp;user=Asha">Finance</a>,
           <a href="Example.aspx?type=Warehouse&amp;user=Ravi">Warehouse</a>;
           export <a href="Example.aspx?export=excel">Excel</a>, <a href="Example.aspx?export=pdf">PDF</a>;
           <a href="Example.aspx?popup=1">open the PDF in a window</a>.</p>
    </form>
</body>
</html>
