// Page script of rptreceipts.aspx: the day's receipts, or the day's fee particulars by head.
function _onShowClick() {
    var date = $("#txtDate").val().trim();
    if (date == "") {
        alert("Enter the date (dd/mm/yyyy).");
        return;
    }
    var show = $("#rbReceipts").prop("checked") ? rptreceipts.ShowReceipts : rptreceipts.ShowFeeParticulars;
    show(date, function (res) {
        $("#divReceipts").html(res.error ? res.error : res.value);
        ResizeIFrame();
    });
}

// A change of choice (or the report's Close, with null) clears the report shown.
function _onRBClick(rb) {
    $("#divReceipts").html("");
    ResizeIFrame();
}
