// Page script of daybooknew.aspx: the day book between two dates, with or without narration.
function onShowDayBookClick() {
    var from = $("#txtFromDate").val(), to = $("#txtToDate").val();
    if (from == "" || to == "") {
        alert("Pick the from and to dates.");
        return;
    }
    var show = $("#chkNarration").prop("checked") ? Accounts_daybooknew.ShowDayBook_WithNarration : Accounts_daybooknew.ShowDayBook;
    show(from, to, function (res) {
        $("#divdaybook").html(res.error ? res.error : res.value);
        ResizeIFrame();
    });
}
