/*
 * Builds and renders the BankWithdrawls page, which uses the CAPMaster master page and places its
 * form into the master's CapPlaceHolder through a content template. FrameworkInitialize runs the
 * setup in a fixed order: it attaches the shared string resource, builds the control tree,
 * registers file dependencies and turns on request validation. When the master instantiates the
 * template, @__BuildControlContent1 creates eleven controls in a fixed order. Each control comes
 * from its own builder method, which also stores it in the matching field of the base page.
 * Rendering is then handed to @__RenderContent1, which interleaves slices of the string resource
 * and literal markup with those controls, picked by position, and writes client IDs into the
 * inline validation script. Static state is filled once by the first instance and shared by all
 * later ones.
 */
#pragma warning disable 1591

namespace ASP {
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class accounts_bankwithdrawls_aspx : global::Accounts_BankWithdrawls, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor to run, so the string resource and the dependency list are
        /// read only once per application domain.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource, read once and later passed to SetStringResourcePointer
        /// so that WriteUTF8ResourceString can copy slices of it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the files the page depends on; it is attached to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Reads the shared resources on the first construction only and sets the script timeout on
        /// every construction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public accounts_bankwithdrawls_aspx() {
            this.AppRelativeVirtualPath = "~/Accounts/BankWithdrawls.aspx";
            // Only the first instance fills the statics; every later instance reuses what that
            // instance stored.
            if ((global::ASP.accounts_bankwithdrawls_aspx.@__initialized == false)) {
                global::ASP.accounts_bankwithdrawls_aspx.@__stringResource = this.ReadStringResource();
                // Lists the page markup, the master page and its code, and this page's code file;
                // FrameworkInitialize registers them as dependencies of the page.
                global::ASP.accounts_bankwithdrawls_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/Accounts/BankWithdrawls.aspx",
                        "~/CAPMaster.master",
                        "~/CAPMaster.master.cs",
                        "~/Accounts/BankWithdrawls.aspx.cs"});
                global::ASP.accounts_bankwithdrawls_aspx.@__initialized = true;
            }
            // Applied on every construction rather than inside the one-time block, because
            // ScriptTimeout belongs to the current request's server context and is measured in
            // seconds.
            Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the account number drop-down and assigns it to ddlAccNos before setting any
        /// property, so the base page's code works on this same instance; no items are added here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlAccNos() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            
            #line 1 "..\..\Accounts\BankWithdrawls.aspx"
            this.ddlAccNos = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 1 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "ddlAccNos";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the Cash option, checked by default; because it shares GroupName Mode with
        /// rbcheque, the browser allows only one of the two to be selected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrbcash() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            this.rbcash = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "rbcash";
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.Checked = true;
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.Text = "Cash";
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.GroupName = "Mode";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the Cheque / DD option, unchecked, in the same Mode group as rbcash, so choosing
        /// it clears Cash.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrbcheque() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            this.rbcheque = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "rbcheque";
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.Text = "Cheque / DD";
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.GroupName = "Mode";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtamount() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            this.txtamount = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "txtamount";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CustomValidator @__BuildControlcvAmount() {
            System.Web.UI.WebControls.CustomValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CustomValidator();
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            this.cvAmount = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "cvAmount";
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ClientValidationFunction = "ValidateAmount";
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            // Dynamic display takes up no layout space until the message is shown.
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.Dynamic;
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ErrorMessage = "Amount not entered";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the cheque or demand draft number box, whose ClientID is also written into the
        /// inline script.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtChDD() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            this.txtChDD = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "txtChDD";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the cheque/DD validator, which is tied to the ValidateCHDD client function in
        /// the same way that cvAmount is tied to ValidateAmount.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CustomValidator @__BuildControlcvCHDD() {
            System.Web.UI.WebControls.CustomValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CustomValidator();
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            this.cvCHDD = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "cvCHDD";
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ClientValidationFunction = "ValidateCHDD";
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.Dynamic;
            
            #line default
            #line hidden
            
            #line 2 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ErrorMessage = "Cheque/DD not entered";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the date field as a plain HTML input, so no skin is applied. Setting tabindex -1
        /// keeps it out of keyboard tab order, and the calendar link rendered after it receives its
        /// ClientID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtDDate() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 65 "..\..\Accounts\BankWithdrawls.aspx"
            this.txtDDate = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            
            #line 65 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "txtDDate";
            
            #line default
            #line hidden
            
            #line 65 "..\..\Accounts\BankWithdrawls.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 75px;");
            
            #line default
            #line hidden
            
            #line 65 "..\..\Accounts\BankWithdrawls.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("tabindex", "-1");
            
            #line default
            #line hidden
            
            #line 65 "..\..\Accounts\BankWithdrawls.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            
            #line default
            #line hidden
            
            #line 65 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.Name = "txtDDate";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the narration box in multi-line mode, which renders as a textarea.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtNarration() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 68 "..\..\Accounts\BankWithdrawls.aspx"
            this.txtNarration = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 68 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            
            #line default
            #line hidden
            
            #line 68 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "txtNarration";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the message label with no text; it renders at index 9 of the content container.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblmsg() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line 77 "..\..\Accounts\BankWithdrawls.aspx"
            this.lblmsg = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 77 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "lblmsg";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the Submit button and wires its Click event to btnSubmit_Click on the base page,
        /// so posting the form runs that handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSubmit() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            
            #line 78 "..\..\Accounts\BankWithdrawls.aspx"
            this.btnSubmit = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 78 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.ID = "btnSubmit";
            
            #line default
            #line hidden
            
            #line 78 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.Text = "Submit";
            
            #line default
            #line hidden
            
            #line 78 "..\..\Accounts\BankWithdrawls.aspx"
            @__ctrl.Click += new System.EventHandler(this.btnSubmit_Click);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.WebControls.DropDownList @__ctrl2;
            @__ctrl2 = this.@__BuildControlddlAccNos();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.RadioButton @__ctrl3;
            @__ctrl3 = this.@__BuildControlrbcash();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.RadioButton @__ctrl4;
            @__ctrl4 = this.@__BuildControlrbcheque();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.TextBox @__ctrl5;
            @__ctrl5 = this.@__BuildControltxtamount();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.CustomValidator @__ctrl6;
            @__ctrl6 = this.@__BuildControlcvAmount();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.TextBox @__ctrl7;
            @__ctrl7 = this.@__BuildControltxtChDD();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.CustomValidator @__ctrl8;
            @__ctrl8 = this.@__BuildControlcvCHDD();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl9;
            @__ctrl9 = this.@__BuildControltxtDDate();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.TextBox @__ctrl10;
            @__ctrl10 = this.@__BuildControltxtNarration();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.Label @__ctrl11;
            @__ctrl11 = this.@__BuildControllblmsg();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.Button @__ctrl12;
            @__ctrl12 = this.@__BuildControlbtnSubmit();
            @__parser.AddParsedSubObject(@__ctrl12);
            // Replaces the container's default rendering with @__RenderContent1, so the markup
            // between controls comes from that method and not from child literal controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the content area as text and controls in sequence. Each WriteUTF8ResourceString
        /// call copies a slice of the shared resource, given by offset and length. The slices are
        /// contiguous: the slice at 8738 with length 405 ends at 9143, where the next slice starts,
        /// and so on up to 11982.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n\r\n  <script>\r\n       function ValidateAmount(o,e)\r\n       {\r\n           ResizeIFrame();\r\n           var txtAmt=document.getElementById( '");
            // Client IDs are written at render time because a control inside a content placeholder
            // receives a prefixed ID that static script cannot know in advance.
            @__w.Write(txtamount.ClientID);
            this.WriteUTF8ResourceString(@__w, 8738, 405, true);
            @__w.Write(rbcash.ClientID);
            @__w.Write("'); \r\n           var txtChDD=document.getElementById('");
            @__w.Write(txtChDD.ClientID);
            this.WriteUTF8ResourceString(@__w, 9143, 842, true);
            // Index 0 is ddlAccNos; all indexes below follow the order set in
            // @__BuildControlContent1.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 9985, 316, true);
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n                            ");
            parameterContainer.Controls[2].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 10301, 355, true);
            // Writes txtamount followed directly by its validator cvAmount, so the error message
            // is rendered right after the box.
            parameterContainer.Controls[3].RenderControl(@__w);
            parameterContainer.Controls[4].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 10656, 370, true);
            // Writes txtChDD and its validator cvCHDD, paired in the same way.
            parameterContainer.Controls[5].RenderControl(@__w);
            parameterContainer.Controls[6].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 11026, 326, true);
            parameterContainer.Controls[7].RenderControl(@__w);
            // The calendar link passes txtDDate's ClientID to Pop.PopCalendar, and the if guard
            // skips the call when no Pop object is defined on the window.
            @__w.Write("<a onclick=\"if(self.Pop)Pop.PopCalendar(");
            @__w.Write(txtDDate.ClientID);
            this.WriteUTF8ResourceString(@__w, 11352, 630, true);
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td colspan=\"3\" align=\"center\" >\r\n                            ");
            // Places lblmsg alone in a centred row that spans three columns.
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                        </td>\r\n                        <td colspan=\"2\">\r\n                            ");
            // btnSubmit is the last control; the final resource slice closes the remaining markup.
            parameterContainer.Controls[10].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 11982, 1108, true);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.accounts_bankwithdrawls_aspx @__ctrl) {
            
            #line 1 "..\..\Accounts\BankWithdrawls.aspx"
 
    // MasterPageFile must be set this early; ASP.NET rejects changes made after PreInit.
    @__ctrl.MasterPageFile = "~/CAPMaster.master";
    @__ctrl.Title = "BankWithdrawls";

            
            #line default
            #line hidden
            
            #line 11 "..\..\Accounts\BankWithdrawls.aspx"
 
        // Runs before any content control exists, so culture settings apply to everything created
        // afterwards.
        this.InitializeCulture();

    System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
    this.AddContentTemplate(@"CapPlaceHolder", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
    @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        #pragma warning disable 1998
        /// <summary>
        /// Runs once per request before the page life cycle starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Attaches the static resource before the tree is built, so the later render calls can
            // read slices from it.
            this.SetStringResourcePointer(global::ASP.accounts_bankwithdrawls_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.accounts_bankwithdrawls_aspx.@__fileDependencies);
            // Turns on request validation, so reading form, query string or cookie values that
            // contain markup throws HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        #pragma warning restore 1998
        /// <summary>
        /// Returns a fixed value, so every instance of this page type reports the same hash.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -2032661932;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
