// Page script of Receipts.aspx: a receipt voucher for the heads ticked, and its printable receipt.
$(function () {
    Accounts_Receipts.FillRevenueHeads(function (res) {
        $("#shellsub").html(res.error || res.value);
    });
    $("#shellsub").on("keypress", "input[type=text]", validate);
    onPayMethodChange();
});

// A ticked head's amount can be typed; an unticked one's is cleared.
function onChkFeeClick(cb) {
    var txt = $(cb).closest("tr").find("input[type=text]");
    txt.prop("disabled", !cb.checked);
    if (!cb.checked)
        txt.val("");
}

function onReceivedByClick() {
    $("#spnReceivedFrom").text($("input[name=optReceivedBy]:checked").val() == "S" ? "Roll No" : "Received From");
}

function onPayMethodChange() {
    $(".trBankDetails").toggle($("#ddlPayMethod").val() != "CA");
}

// The ticked heads go as "id,id," and "amount,amount,"; the group is the checkbox's name.
function onSaveReceiptClick() {
    var ids = "", amounts = "", group = null, first = 0, firstName = "", total = 0, msg = "";
    $("#tblHeads input:checkbox:checked").each(function () {
        var amount = $(this).closest("tr").find("input[type=text]").val();
        if (!/^\d+$/.test(amount) || +amount == 0)
            msg = "Enter the amount of each head ticked.";
        if (group != null && group != this.name)
            msg = "Tick heads of one group: a receipt is numbered from its group.";
        if (group == null) {
            group = this.name;
            first = this.value;
            firstName = $(this).closest("tr").children("td").eq(1).text();
        }
        ids += this.value + ",";
        amounts += amount + ",";
        total += +amount;
    });
    var payMethod = $("#ddlPayMethod").val(), cash = payMethod == "CA";
    var bankId = cash ? "-1" : $("[id$=drpBank]").val();
    if (group == null)
        msg = "Tick the heads received.";
    else if ($("#txtDate").val() == "" || $("#txtReceivedFrom").val().trim() == "")
        msg = "Enter the date and who paid.";
    else if (!cash && (bankId == "-1" || $("#txtDDNo").val().trim() == ""))
        msg = "Select the bank and enter the DD/cheque number.";
    if (msg != "") {
        $("#divMessage").text(msg);
        return;
    }
    $("#btnSave").prop("disabled", true);
    Accounts_Receipts.saveAccReceipt(first, total, $("#txtDate").val(), payMethod, bankId,
        cash ? "" : $("#txtDDNo").val(), cash ? "" : $("#txtBranch").val(), cash ? "" : $("#txtDDDate").val(),
        $("#txtNarration").val(), $("#txtReceivedFrom").val().trim(), firstName, ids, amounts, group || 0,
        $("input[name=optReceivedBy]:checked").val(), function (res) {
            $("#btnSave").prop("disabled", false);
            var value = res.error || res.value;
            if (value.indexOf("id='tblReport'") < 0) {
                $("#divMessage").text(value);
                return;
            }
            $("#divMessage").text("Receipt saved.");
            $("#divReceipt").html(value);
            $("#tblReport").show();
            $("#btnPrint").show();
            $("#tblHeads input:checkbox:checked").prop("checked", false).each(function () { onChkFeeClick(this); });
        });
}
