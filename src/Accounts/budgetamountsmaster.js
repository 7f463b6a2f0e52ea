// Page script of budgetamountsmaster.aspx: the budget amount of each department for a year.

function _onBodyLoad() {
    _showBudgetDetails($("[id$=ddlYear]")[0]);
}

function _showBudgetDetails(select) {
    if (select.value == "0") {
        $("#divBudgetDetails").html("");
        return;
    }
    Accounts_budgetamountsmaster.ShowBudgetDetails(select.value, function (res) {
        $("#divBudgetDetails").html(res.error ? res.error : res.value);
    });
}

// Each department's row carries its id as name, its amount in the row's box.
function _onSaveClick() {
    var ids = [], amounts = [];
    $("#tblBudgetDetails tr[name]").each(function () {
        ids.push($(this).attr("name"));
        amounts.push($(this).find("input").val() || "0");
    });
    Accounts_budgetamountsmaster.SaveBudgetDetails(ids, amounts, $("[id$=ddlYear]").val(), function (res) {
        var msg = res.error || res.value;
        alert(msg == "" ? "Budget amounts saved." : msg);
    });
}
