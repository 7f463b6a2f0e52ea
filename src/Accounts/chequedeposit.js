// Page script of chequedeposit.aspx: deposit the cheques and DDs that receipts took in.
$(function () {
    var d = new Date();
    $("#divAmount").html("Deposit Date <input type='text' id='txtDepositDate' readonly='readonly' style='width:80px'/> " +
        "<a href='#' onclick=\"Pop.PopCalendar('txtDepositDate', this); return false\">pick</a>");
    $("#txtDepositDate").val(Pop.pad(d.getDate()) + "/" + Pop.pad(d.getMonth() + 1) + "/" + d.getFullYear());
    $("#divAccounts").html("Account <select id='ddlAccount'><option value=''>-Select Account-</option></select>" +
        "<div id='divMessage' class='style24'></div>");
    AjaxGeneral.GetCollegeAccounts(function (res) {
        $("#ddlAccount").append(res.error ? "" : res.value);
    });
    showCheques();
});

function showCheques() {
    Accounts_chequedeposit.ShowReceivedCheques(true, function (res) {
        $("#divCheques").html(res.error ? res.error : res.value);
    });
}

function onDepositSaveClick() {
    var ids = [];
    $("#tblcheques tr:gt(0)").each(function () {
        var cb = $(this).children("td").eq(1).find("input:checkbox");
        if (cb.prop("checked"))
            ids.push(parseInt(cb.val(), 10));
    });
    if (ids.length == 0 || $("#ddlAccount").val() == "" || $("#txtDepositDate").val() == "") {
        alert("Tick the cheques, and choose the deposit date and the account.");
        return;
    }
    Accounts_chequedeposit.UpdateChequeDetails(ids, $("#txtDepositDate").val(), $("#ddlAccount").val(), function (res) {
        if (res.error) {
            $("#divMessage").text(res.error);
            return;
        }
        if (res.value == "SE") {
            $("#divMessage").html("You are not signed in: <a href='../Login.aspx'>sign in</a> and deposit again.");
            return;
        }
        $("#divMessage").text(res.value == "" ? "The cheques were deposited." : res.value);
        showCheques();
    });
}
