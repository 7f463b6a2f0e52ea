// Page script of finesreport.aspx: attendance fines paid between two dates.
function _onShowClick() {
    if ($("#txtFromDate").val() == "" || $("#txtToDate").val() == "") {
        alert("Pick the from and to dates.");
        return;
    }
    Accounts_finesreport.ShowReport($("#txtFromDate").val(), $("#txtToDate").val(), function (res) {
        $("#divReport").html(res.error ? res.error : res.value);
        ResizeIFrame();
    });
}
