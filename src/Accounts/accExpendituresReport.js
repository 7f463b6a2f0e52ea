// Page script of accExpendituresReport.aspx: expenditures between two dates, by head.
function _onShowClick(headsId) {
    if ($("#txtFromDate").val().trim() == "" || $("#txtToDate").val().trim() == "") {
        alert("Enter the from and to dates (dd/mm/yyyy).");
        return;
    }
    var head = $("#" + headsId);
    // All (-1) is sent with no name: the report then shows each line's head.
    var headName = head.val() == "-1" ? "" : head.find("option:selected").text();
    AccExpendituresReport.ShowExpenditureReport($("#txtFromDate").val().trim(), $("#txtToDate").val().trim(), parseInt(head.val()), headName, function (res) {
        $("#divreport").html(res.error ? res.error : res.value);
        ResizeIFrame();
    });
}
