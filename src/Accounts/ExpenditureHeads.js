// Page script of ExpenditureHeads.aspx: list, add, rename and delete expenditure heads.
var _expId = 0;

function ExpHeadOnLoad() {
    showExpenditures();
}

function showExpenditures() {
    Trnsport_ExpenditureHeads.AllExpenditures(true, true, function (res) {
        $("#divExpenditures").html(res.error ? res.error : res.value);
    });
}

function showExpenditureForm(id, name) {
    _expId = id;
    $("#txtExpenditure").val(name);
    $("#tblExpenditureForm").show();
    $("#txtExpenditure").focus();
}

function OnNewClick() {
    showExpenditureForm(0, "");
}

// Row n of #tblExpeditch: a hidden cell with the id, then the name.
function OnEditRow(n) {
    var cells = $("#tblExpeditch tr").eq(n).children("td");
    showExpenditureForm(parseInt(cells.eq(0).text(), 10), cells.eq(1).text());
}

function showResult(res, done) {
    var msg = res.error || res.value;
    alert(msg != "" ? msg : done);
    showExpenditures();
}

function OnDelRow(n) {
    var cells = $("#tblExpeditch tr").eq(n).children("td");
    if (!confirm("Delete " + cells.eq(1).text() + "?"))
        return;
    Trnsport_ExpenditureHeads.DelExpenditure(parseInt(cells.eq(0).text(), 10), function (res) { showResult(res, "Deleted."); });
}

function onSaveExpenditureClick() {
    var name = $("#txtExpenditure").val().trim();
    if (name == "") {
        alert("Enter the expenditure's name.");
        return;
    }
    Trnsport_ExpenditureHeads.insUpdExpenditure(_expId == 0 ? "I" : "U", _expId, name, function (res) {
        if ((res.error || res.value) == "")
            $("#tblExpenditureForm").hide();
        showResult(res, "Saved.");
    });
}
