// Page script of Expenditures.aspx: an expenditure voucher, shown to print once saved.
$(function () { onPayMethodChange(); });

function onPayMethodChange() {
    $(".trBankDetails").toggle($("#ddlPayMethod").val() != "CA");
}

function onSaveExpenditureClick() {
    var head = $("[id$=ddlExpHead]"), payMethod = $("#ddlPayMethod").val(), cash = payMethod == "CA";
    var account = cash ? "-1" : $("[id$=drpBank]").val(), msg = "";
    if (!head.val() || !/^\d+$/.test($("#txtAmount").val()) || $("#txtDate").val() == "" || $("#txtPaidTo").val().trim() == "")
        msg = "Enter the head, the amount, the date and whom it is paid to.";
    else if (!cash && (account == "-1" || $("#txtDDNo").val().trim() == ""))
        msg = "Select the account and enter the DD/cheque number.";
    if (msg != "") {
        $("#divMessage").text(msg);
        return;
    }
    $("#btnSave").prop("disabled", true);
    Accounts_Expenditures.saveAccExpenditure(head.val(), $("#txtAmount").val(), $("#txtDate").val(), payMethod, account,
        cash ? "" : $("#txtDDNo").val(), cash ? "" : $("#txtBranch").val(), cash ? "" : $("#txtDDDate").val(),
        $("#txtNarration").val(), $("#txtPaidTo").val().trim(), head.find("option:selected").text(), function (res) {
            $("#btnSave").prop("disabled", false);
            if (res.error) {
                $("#divMessage").text(res.error);
                return;
            }
            if (res.value == "SE") {
                $("#divMessage").html("You are not signed in: <a href='../Login.aspx'>sign in</a> and save again.");
                return;
            }
            $("#divMessage").text("");
            $("#divVoucher").html(res.value);
            $("#btnPrint").toggle($("#tblReport").length > 0);
            if ($("#tblReport").length > 0)
                $("#txtAmount, #txtNarration, #txtPaidTo, #txtDDNo").val("");
        });
}
