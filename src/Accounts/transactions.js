// Page script of transactions.aspx: find receipts or expenditures; edit, delete, print a voucher.
var _type = "R", _slNo = 0, _refNo = "";

function _onBodyLoad() {
    var d = new Date(), today = Pop.pad(d.getDate()) + "/" + Pop.pad(d.getMonth() + 1) + "/" + d.getFullYear();
    $("#txtFromDate, #txtToDate").val(today);
}

function _bank() {
    return $("[id$=ddlBank]");
}

function _onShowClick() {
    if ($("#txtFromDate").val() == "" || $("#txtToDate").val() == "") {
        alert("Pick the from and to dates.");
        return;
    }
    _type = $("#ddlType").val();
    Accounts_transactions.ShowTransactions(_type, $("#txtFromDate").val(), true, true, $("#txtToDate").val(),
        $("#txtRollNo").val().trim(), $("#txtReceiptNo").val().trim(), function (res) {
            $("#divTransactions").html(res.error || res.value);
            ResizeIFrame();
        });
}

// The answer of a change: shown when not empty; the list is read again.
function _onDone(res) {
    var msg = res.error || res.value;
    if (msg == "SE")
        msg = "Nobody is signed in: sign in at /Login.aspx.";
    if (msg != "")
        alert(msg);
    else
        _onCancelEdit();
    _onShowClick();
}

function _onEditClick(i, el) {
    var row = $(el).closest("tr"), cell = function (name) { return row.children("td[name=" + name + "]").text(); };
    _slNo = parseInt(cell("slno"));
    _refNo = cell("refno");
    $("#tdEditHead").text("Edit " + (_type == "R" ? "receipt " : "voucher ") + cell("receiptno"));
    $("#txtAmount").val($("#tdAmount_" + i).attr("title"));
    $("#txtDate").val($("#tdDop_" + i).text());
    $("input[name=optMethod]").val([$("#tdMode_" + i).attr("title")]);
    _bank().val(cell("bankid") || "0");
    $("#txtDDNo").val(cell("ddno"));
    $("#txtBranch").val(cell("branch"));
    $("#txtDDDate").val(cell("dddate"));
    $("#txtNarration").val($("#tdNarration_" + i).text());
    $("#txtReason").val("");
    $("#trReason").toggle(_type == "R");
    _onMethodClick();
    $("#divVoucher").html("");
    $("#divEdit").show();
    $("#txtAmount").focus();
}

function _onMethodClick() {
    $(".trBank").toggle($("input[name=optMethod]:checked").val() != "CA");
}

function _onSaveClick() {
    var amount = $("#txtAmount").val(), method = $("input[name=optMethod]:checked").val();
    var bank = parseInt(_bank().val()), ddNo = $("#txtDDNo").val().trim(), branch = $("#txtBranch").val().trim(), ddDate = $("#txtDDDate").val();
    if (!(parseFloat(amount) > 0)) {
        alert("Enter the amount.");
        return;
    }
    if (method == "CA") {
        bank = 0;
        ddNo = branch = ddDate = "";
    }
    else if (bank == 0 || ddNo == "") {
        alert("Select the bank and enter the DD/cheque number.");
        return;
    }
    if (_type == "R") {
        var reason = $("#txtReason").val().trim();
        if (reason == "") {
            alert("Give the reason for the change.");
            return;
        }
        Accounts_transactions.UpdateAccountReceipt(_slNo, _refNo, amount, $("#txtDate").val(), method, bank, ddNo, branch, ddDate,
            $("#txtNarration").val(), reason, _onDone);
    }
    else
        Accounts_transactions.UpdateAccountExpenditure(_slNo, _refNo, amount, $("#txtDate").val(), method, bank, ddNo, branch, ddDate,
            $("#txtNarration").val(), _onDone);
}

function _onCancelEdit() {
    $("#divEdit").hide();
}

function _onDeleteClick(slNo, refNo) {
    if (_type == "R") {
        var reason = prompt("Why is the receipt deleted?", "");
        if (reason == null)
            return;
        if (reason.trim() == "") {
            alert("Give the reason for deleting.");
            return;
        }
        Accounts_transactions.DeleteAccountReceipt(slNo, refNo, reason.trim(), _onDone);
    }
    else if (confirm("Delete this expenditure?"))
        Accounts_transactions.DeleteAccountExpenditure(slNo, refNo, _onDone);
}

function onVoucherPrintClick(i) {
    Accounts_transactions.VoucherPrint(parseInt($("#tdSlNo_" + i).text()), $("#tdDop_" + i).text(), $("#tdTrans_" + i).text(),
        $("#tdNarration_" + i).text(), parseFloat($("#tdAmount_" + i).attr("title")), $("#tdMode_" + i).attr("title"),
        $("#trow" + i).children("td[name=receiptno]").text(), function (res) {
            $("#divEdit").hide();
            $("#divVoucher").html((res.error || res.value) + "<br/><input type='button' value='Print' class='buttonStyle' onclick='PrintReport()'/> " +
                "<input type='button' value='Close' class='buttonStyle' onclick='$(\"#divVoucher\").html(\"\")'/>");
        });
}
