// Page script of AccReceiptsReport.aspx: receipts between two dates, by head and course.
$(function () {
    AjaxGeneral.GetRevenueHeads(function (res) {
        if (!res.error)
            $("#ddlHead").append(res.value);
    });
    AjaxGeneral.GetCourses(function (res) {
        if (!res.error)
            $("#ddlCourse").append(res.value);
    });
});

function _onShowClick() {
    if ($("#txtFromDate").val().trim() == "" || $("#txtToDate").val().trim() == "") {
        alert("Enter the from and to dates (dd/mm/yyyy).");
        return;
    }
    AccReceiptsReport.ShowReceiptsReport($("#txtFromDate").val().trim(), $("#txtToDate").val().trim(), $("#ddlHead").val(), parseInt($("#ddlCourse").val()), function (res) {
        $("#divReport").html(res.error ? res.error : res.value);
        ResizeIFrame();
    });
}
