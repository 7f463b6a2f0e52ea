// Page script of RevenueHeads.aspx: list, add, edit and delete heads.
var _revId = 0;

function RevHeadOnLoad() {
    AjaxGeneral.GetCollegeAccounts(function (res) {
        if (res.value)
            $("#ddlAccount").append(res.value);
    });
    showRevenues();
}

function showRevenues() {
    Accounts_RevenueHeads.AllRevenues(true, true, true, function (res) {
        $("#divRevenues").html(res.error ? res.error : res.value);
    });
}

function fillRevenueForm(id, name, type, accno, order) {
    _revId = id;
    $("#txtRevenue").val(name);
    $("#ddlHeadType").val(type);
    $("#ddlAccount").val(accno);
    $("#txtDisplayOrder").val(order);
    $("#tblRevenueForm").show();
    $("#txtRevenue").focus();
}

function OnNewClick() {
    fillRevenueForm(0, "", "R", "", "");
}

// Row n of #tblRevenue (its name: the head's id); cells: Sl.No, name, type (name: R/E/B),
// bank account, display order.
function OnEditRow(n) {
    var row = $("#tblRevenue tr").eq(n), cells = row.children("td");
    fillRevenueForm(parseInt(row.attr("name"), 10), cells.eq(1).text(), cells.eq(2).attr("name"),
        cells.eq(3).text(), cells.eq(4).text());
}

function showResult(res, done) {
    var msg = res.error || res.value;
    alert(msg != "" ? msg : done);
    showRevenues();
}

function OnDelRow(revenueId) {
    if (!confirm("Delete this head?"))
        return;
    Accounts_RevenueHeads.DelRevenue(revenueId, function (res) { showResult(res, "Deleted."); });
}

function onSaveRevenueClick() {
    var name = $("#txtRevenue").val().trim();
    if (name == "") {
        alert("Enter the head's name.");
        return;
    }
    Accounts_RevenueHeads.insUpdRevenue(_revId, name, $("#ddlHeadType").val(), $("#ddlAccount").val(),
        parseInt($("#txtDisplayOrder").val(), 10) || 0, function (res) {
            if ((res.error || res.value) == "")
                $("#tblRevenueForm").hide();
            showResult(res, "Saved.");
        });
}
