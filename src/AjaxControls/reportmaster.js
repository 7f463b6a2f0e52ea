// Page script of rptbankactrans.aspx: an account's statement between two dates.
$(function () {
    AjaxGeneral.GetCollegeAccounts(function (res) {
        if (!res.error)
            $("#ddlBank").append(res.value);
    });
    // The Show button goes in the table's empty last row, the report under the table.
    var table = $("#ddlBank").closest("table");
    table.find("tr").last().children("td").html("<input type='button' id='btnShow' value='Show' class='buttonStyle' onclick='_onShowClick()'/>");
    table.after("<div id='divreport'></div>");
});

// Opens the shared date picker under the input.
function DateTimePicker_Show(id) {
    Pop.PopCalendar(id);
}

function _onShowClick() {
    if ($("#ddlBank").val() == "0") {
        alert("Please Select The Bank");
        return;
    }
    var empty = $("#txtFromDate, #txtToDate").filter(function () { return this.value.trim() == ""; });
    if (empty.length > 0) {
        alert(empty.attr("message"));
        return;
    }
    var account = $("#ddlBank").val();
    // The option reads "bank - account number": the report names the bank alone.
    var bankName = $("#ddlBank option:selected").text().replace(" - " + account, "");
    Accounts_rptbankactrans.ShowBankTransactions($("#txtFromDate").val(), $("#txtToDate").val(), account, bankName, function (res) {
        $("#divreport").html(res.error ? res.error : res.value);
        ResizeIFrame();
    });
}
