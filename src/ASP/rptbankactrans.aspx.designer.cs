namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class accounts_rptbankactrans_aspx : global::Accounts_rptbankactrans, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public accounts_rptbankactrans_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Accounts/rptbankactrans.aspx";
            if ((ASP.accounts_rptbankactrans_aspx.@__initialized == false)) {
                ASP.accounts_rptbankactrans_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[4];
                dependencies[0] = "~/Accounts/rptbankactrans.aspx";
                dependencies[1] = "~/CAPMaster.master";
                dependencies[2] = "~/CAPMaster.master.cs";
                dependencies[3] = "~/Accounts/rptbankactrans.aspx.cs";
                ASP.accounts_rptbankactrans_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.accounts_rptbankactrans_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
<script src=""../AjaxControls/reportmaster.js"" type=""text/javascript""></script>
<table width=""98%"">
    <tr>
        <td style=""width: 30%"" align=""right"">
            Bank :
        </td>
        <td style=""width: 40%;text-align:left"" align=""left"">
                <div id=""id_ddlbank"">
                <select id=""ddlBank"">
                    <option value='0'>-Select One-</option>
                </select>
                </div>
        </td>
    </tr>
    <tr>
        <td style=""width: 30%"" align=""right"">
            From Date :
        </td>
        <td style=""width: 30%;text-align:left"" align=""left"">
            <span class=""fltContainer"" id=""flt_Main"">
                <input type=""text"" id=""txtFromDate"" validateit=""none"" validationGroup=""emp"" message=""Please Enter From Date"" name=""FromDate"" style=""border: 1px solid #666666"" />
                <img src=""../Images/cal.gif"" alt=""Click Here To Pick Up The Date"" onclick=""DateTimePicker_Show('txtFromDate', false,'top','EditReports')"" /></span>
        </td>
    </tr>
    <tr>
        <td style=""width: 30%"" align=""right"">
            To Date :
        </td>
        <td style=""width: 30%;text-align:left"" align=""left"">
            <span class=""fltContainer"" id=""flt_Main1"">
                <input type=""text"" id=""txtToDate"" validateit=""none"" validationGroup=""emp"" message=""Please Enter To Date"" name=""ToDate"" style=""border: 1px solid #666666"" />
                <img src=""../Images/cal.gif"" alt=""Click Here To Pick Up The Date"" onclick=""DateTimePicker_Show('txtToDate', false,'top','EditRep')"" /></span>
        </td>
    </tr>
    <tr>
        <td style=""width: 30%"" align=""right"">
            Cheque No :
        </td>
        <td style=""width: 30%;text-align:left"" align=""left"">
            <input type=""text"" id=""txtChequeNum"" name=""ChequeNum"" validateit='none' validationGroup='cheque' message='Please Enter Cheque No' style=""border: 1px solid #666666"">
        </td>
    </tr>
    <tr>
        <td style=""width: 30%"" align=""right"">
            Chq Dep.Slip No :
        </td>
        <td style=""width: 30%;text-align:left"" align=""left"">
            <input type=""text"" id=""txtChqDepSlipNo"" name=""ChequeNum"" validateit='none' validationGroup='slip' message='Please Enter Chq Dep.Slip No' style=""border: 1px solid #666666"">
        </td>
    </tr>
    <tr>
        <td colspan=""2"" align=""center"">
            &nbsp;
        </td>
    </tr>
</table>
"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.accounts_rptbankactrans_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/CAPMaster.master";
            this.InitializeCulture();
            this.AddContentTemplate("CapPlaceHolder", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.accounts_rptbankactrans_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.accounts_rptbankactrans_aspx.@__fileDependencies);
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
