// Page script of attendancefine.aspx: a class's fines for a month's absences: generate, update, print.
function _onBodyLoad() {
    _onCancel();
}

function _selected(suffix) {
    return $("[id$=" + suffix + "]");
}

function _onShowClick() {
    var lists = ["ddlCourse", "ddlBranch", "ddlSemester", "ddlSection"];
    for (var i = 0; i < lists.length; i++) {
        if (_selected(lists[i]).val() == "0") {
            alert("Select the course, branch, semester and section.");
            return;
        }
    }
    if ($("#ddlMonth").val() == "0" || _selected("ddlYear").val() == "Year") {
        alert("Select the month and the year.");
        return;
    }
    $("#divStudents").html("Loading...");
    Accounts_attendancefine.ShowAbsenteesList(_selected("ddlCourse").val(), _selected("ddlBranch").val(), _selected("ddlSemester").val(),
        _selected("ddlSection").val(), $("#ddlMonth").val(), _selected("ddlYear").val(), true, $("#ddlMonth option:selected").text(),
        _selected("ddlBranch").find("option:selected").text(), _selected("ddlSemester").find("option:selected").text(),
        function (res) {
            $("#divStudents").html(res.error ? res.error : res.value);
        });
}

// The student id is the title of the roll cell, the amount in txt_<n>, the due date the table's title;
// each list ends with a comma (the server drops the last element).
function _saveFines(btn) {
    var ids = "", amounts = "";
    var rows = $("#tblStudents tr");
    for (var i = 1; i < rows.length; i++) {
        var amount = $("#txt_" + i).val();
        if (amount == "" || isNaN(amount)) {
            alert("Enter a valid amount in row " + i + ".");
            return;
        }
        ids += $(rows[i]).children("td").eq(1).attr("title") + ",";
        amounts += amount + ",";
    }
    btn.disabled = true;
    var monthYear = $("#ddlMonth option:selected").text() + "-" + _selected("ddlYear").val();
    Accounts_attendancefine.SaveAttendanceFines(ids, amounts, monthYear, $("#tblStudents").attr("title"), function (res) {
        var msg = res.error || res.value;
        if (msg != "") {
            btn.disabled = false;
            alert(msg);
            return;
        }
        alert("Fines saved.");
        _onShowClick();
    });
}

function _onCancel() {
    $("#divStudents").html("");
}
