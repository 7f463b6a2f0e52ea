// Page script of cashdeposit.aspx: cash deposited into (?ttype=D) or withdrawn from (?ttype=W) a
// college account: save, search, edit, delete.
var _serialno = 0;

$(function () {
    AjaxGeneral.GetCollegeAccounts(function (res) {
        if (res.error) {
            alert(res.error);
            return;
        }
        $("#ddlAccount").html(res.value);
        $("#ddlSearchAccount").append(res.value);
    });
    clearForm();
});

function transType() {
    return $("[id$=spnHead]").attr("name");
}

function clearForm() {
    var d = new Date();
    _serialno = 0;
    $("#txtDate").val(Pop.pad(d.getDate()) + "/" + Pop.pad(d.getMonth() + 1) + "/" + d.getFullYear());
    $("#txtAmount").val("");
    $("#txtNarration").val("");
    $("#btnDelete").prop("disabled", true);
}

function onSaveClick() {
    var amount = $("#txtAmount").val().trim();
    if (!$("#ddlAccount").val() || !/^\d+$/.test(amount) || $("#txtDate").val() == "") {
        alert("Choose the account, the date and enter the amount in rupees.");
        return;
    }
    Accounts_cashdeposit.SaveBankCashTransaction(_serialno, $("#ddlAccount").val(), transType(), $("#txtDate").val(),
        amount, $("#txtNarration").val(), function (res) {
            var msg = res.error || res.value;
            if (msg != "") {
                alert(msg);
                return;
            }
            alert("Saved.");
            clearForm();
            onSearchClick();
        });
}

function onSearchClick() {
    Accounts_cashdeposit.SearchBankCashTransactions(transType(), $("#ddlSearchAccount").val(), $("#txtFrom").val(),
        $("#txtTo").val(), function (res) {
            $("#divResult").html(res.error ? res.error : res.value);
        });
}

// The row: name the serial number, title the narration; cells Sl.No, account, date, amount.
function onTransactionRowClick(tr) {
    var cells = $(tr).children("td");
    _serialno = $(tr).attr("name");
    $("#ddlAccount").val(cells.eq(1).text());
    $("#txtDate").val(cells.eq(2).text());
    $("#txtAmount").val(cells.eq(3).text());
    $("#txtNarration").val($(tr).attr("title"));
    $("#btnDelete").prop("disabled", false);
}

function onDeleteClick() {
    if (_serialno == 0 || !confirm("Delete this transaction?"))
        return;
    Accounts_cashdeposit.DeleteCashTransaction(_serialno, function (res) {
        var msg = res.error || res.value;
        if (msg != "") {
            alert(msg);
            return;
        }
        clearForm();
        onSearchClick();
    });
}
