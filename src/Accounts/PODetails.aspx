<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PODetails.aspx.cs" Inherits="Accounts_PODetails" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Purchase Order Details</title>
    <style type="text/css">
        body { font-family: Arial, sans-serif; font-size: 13px; }
        table { border-collapse: collapse; }
        td, th { border: 1px solid #ccc; padding: 2px 6px; }
        .gvHeaderStyle th { background: #ccd; }
    </style>
</head>
<body>
    <div id="divData" runat="server"></div>
    <input type="button" value="Close" onclick="window.close()" />
</body>
</html>
