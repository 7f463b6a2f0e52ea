// Page script of BankAccounts.aspx: list, add, edit and delete the college's bank accounts.
var _oldaccno = "";

$(function () { showAccounts(); });

function showAccounts() {
    Accounts_BankAccounts.ShowBankAccounts(true, true, true, function (res) {
        $("#divaccounts").html(res.error ? res.error : res.value);
    });
}

function fillAccountForm(accno, holder, bankid, branch, city, opbalance, opdate) {
    $("#txtaccno").val(accno);
    $("#txtholder").val(holder);
    $("[id$=ddlbank]").val(bankid);
    $("#txtbranch").val(branch);
    $("#txtcity").val(city);
    $("#txtopbalance").val(opbalance);
    $("#txtopdate").val(opdate);
    $("#tblaccountform").show();
}

function onNewAccountClick() {
    _oldaccno = "";
    fillAccountForm("", "", "0", "", "", "0", "");
}

// The row's cells: Sl.No, Acc.No (name: opening balance), Acc.Holder (name: opening date),
// Bank (name: bank id), Branch, City.
function onEditAccountClick(el) {
    var cells = $(el).closest("tr").children("td");
    _oldaccno = cells.eq(1).text();
    fillAccountForm(_oldaccno, cells.eq(2).text(), cells.eq(3).attr("name"), cells.eq(4).text(),
        cells.eq(5).text(), cells.eq(1).attr("name"), cells.eq(2).attr("name"));
}

function onDeleteAccountClick(el) {
    var accno = $(el).closest("tr").children("td").eq(1).text();
    if (!confirm("Delete the account " + accno + "?"))
        return;
    Accounts_BankAccounts.DeleteAccount(accno, function (res) {
        var msg = res.error || res.value;
        if (msg != "")
            alert(msg);
        showAccounts();
    });
}

function onSaveAccountClick() {
    if ($("#txtaccno").val() == "" || $("#txtholder").val() == "" || $("[id$=ddlbank]").val() == "0") {
        alert("Enter the account number, the holder and the bank.");
        return;
    }
    Accounts_BankAccounts.SaveBankAccount($("#txtaccno").val(), $("#txtholder").val(), $("[id$=ddlbank]").val(),
        $("#txtbranch").val(), $("#txtcity").val(), $("#txtopbalance").val() || "0", $("#txtopdate").val(), _oldaccno,
        function (res) {
            var msg = res.error || res.value;
            if (msg != "") {
                alert(msg);
                return;
            }
            $("#tblaccountform").hide();
            showAccounts();
        });
}
