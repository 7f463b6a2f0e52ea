// Page script of historytracking.aspx: who entered, changed and deleted receipts or expenditures.
$(function () {
    var d = new Date(), today = Pop.pad(d.getDate()) + "/" + Pop.pad(d.getMonth() + 1) + "/" + d.getFullYear();
    $("#txtFromDate, #txtToDate").val(today);
});

function _onShowClick(byEmployee) {
    if ($("#txtFromDate").val() == "" || $("#txtToDate").val() == "") {
        alert("Pick the from and to dates.");
        return;
    }
    var show = byEmployee ? Accounts_historytracking.ShowHistoryByEmployee : Accounts_historytracking.ShowHistory;
    show($("#ddlType").val(), $("#txtFromDate").val(), $("#txtToDate").val(), function (res) {
        $("#divHistory").html(res.error || res.value);
        ResizeIFrame();
    });
}
