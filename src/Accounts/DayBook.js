// Page script of DayBook.aspx: a head's day book (or profit and loss), or every head's summary.
var _divreport, _divdetails;

function onBodyLoad() {
    _divreport = document.getElementById("divReport");
    _divdetails = document.getElementById("divDetails");
}

function onShowReportClick() {
    var type = $("#ddlReportType").val();
    if ($("#txtFromDate").val() == "" || (type == "P" && $("#txtToDate").val() == "")) {
        alert(type == "P" ? "Pick the from and to dates." : "Pick the date.");
        return;
    }
    var ids = [], names = [];
    $("#ddlHeads option").each(function () {
        if (this.value != "0") {
            ids.push(parseInt(this.value, 10));
            names.push($(this).text());
        }
    });
    var head = $("#ddlHeads option:selected");
    _divdetails.innerHTML = "";
    Accounts_DayBook.ShowReport(parseInt(head.val(), 10), head.text(), $("#txtFromDate").val(), ids, names, true, true, true,
        $("#txtToDate").val(), type, function (res) {
            _divreport.innerHTML = res.error ? res.error : res.value;
            ResizeIFrame();
        });
}

// A summary's credit or debit amount: that head's credits or debits under the summary.
function onShowClick(drill, headId, headName, credits, debits) {
    Accounts_DayBook.ShowReport(headId, headName, $("#txtFromDate").val(), [], [], false, credits, debits,
        $("#txtToDate").val(), $("#ddlReportType").val(), function (res) {
            _divdetails.innerHTML = res.error ? res.error : res.value;
            ResizeIFrame();
        });
}
