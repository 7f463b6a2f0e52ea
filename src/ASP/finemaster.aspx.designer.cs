namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class accounts_finemaster_aspx : global::Accounts_finemaster, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public accounts_finemaster_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Accounts/finemaster.aspx";
            if ((ASP.accounts_finemaster_aspx.@__initialized == false)) {
                ASP.accounts_finemaster_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[4];
                dependencies[0] = "~/Accounts/finemaster.aspx";
                dependencies[1] = "~/CAPMaster.master";
                dependencies[2] = "~/CAPMaster.master.cs";
                dependencies[3] = "~/Accounts/finemaster.aspx.cs";
                ASP.accounts_finemaster_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.accounts_finemaster_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
<script src=""../AjaxControls/finemaster.js"" type=""text/javascript""></script>
<script language=""javascript"" type=""text/javascript"">
    $(document).ready(function () {
        document.onkeydown = function (e) { OnDocumentKeyDown(e) };
        $('#ddlFunds').removeAttr('disabled');
        $('#tblLand').empty();
    });
</script>
<div style=""background-color: #f5f5f5;"">
    <table cellpadding=""2"" cellspacing=""0"" width=""100%"">
        <tr runat=""server"" id=""trTicketNo"">
            <td width=""50%"" align=""right"">
                Land Source :
            </td>
            <td colspan=""1"" width=""30%"">
                <select id=""ddlFunds"" disabled=""disabled"" onchange=""OnTypeSelectedChanged()"" onkeypress=""onFocusChange()"">
                    <option value=""0"">-Select One-</option>
                    <option value=""1"">GOVT</option>
                    <option value=""2"">PRIVATE</option>
                </select>
                <asp:HiddenField ID=""hdnDetails"" runat=""server"" />
            &nbsp;&nbsp;&nbsp;A/C No: 
            </td>
            <td>
            <div id=""divAccount""></div>    
            </td>
        </tr>
    </table>
</div>
<div id=""tblLand"">

    
</div>
<br />
<div id=""divNew"">
    
</div>
<br />
<div id=""divSave"" align=""center"" >
    
</div>
<div id=""divDelete"" align=""center"" >
    
</div>
<div id=""divrpt"" align=""center"">
   
</div>
<br />
<div id=""divutilities"" align=""center"">
    
</div>
<asp:HiddenField ID=""hdnUserId"" runat=""server"" />
"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.accounts_finemaster_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/CAPMaster.master";
            @__ctrl.Title = "Untitled Page";
            this.InitializeCulture();
            this.AddContentTemplate("CapPlaceHolder", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.accounts_finemaster_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.accounts_finemaster_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1005266328;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
