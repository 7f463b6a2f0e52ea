<%-- Stand-in for the college's sign-in, which is outside this module: it lists the employees in the
     database and sets Session["UserId"] to the one chosen, with no password. --%>
<%@ Page Language="C#" %>
<script runat="server">
    protected void btnSignIn_Click(object sender, EventArgs e)
    {
        Session["UserId"] = int.Parse(ddlEmployee.SelectedValue);
        Response.Redirect("~/Accounts/BankAccounts.aspx");
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Sign in</title></head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="sdsEmployees" runat="server" ConnectionString="<%$ ConnectionStrings:CAPCon %>" ProviderName="Npgsql"
            SelectCommand="select employeeid, employeecode || ' - ' || employeename as employee from tblemployees order by employeecode" />
        Employee:
        <asp:DropDownList ID="ddlEmployee" runat="server" DataSourceID="sdsEmployees" DataTextField="employee" DataValueField="employeeid" />
        <asp:Button ID="btnSignIn" runat="server" Text="Sign in" OnClick="btnSignIn_Click" />
    </form>
</body>
</html>
