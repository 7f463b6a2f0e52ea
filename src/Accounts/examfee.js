// Page script of examfee.aspx: a student's unpaid exam fees and one receipt for the ticked semesters.
function _dateBox() {
    return $("[id$=txtDate]");
}

function _onBodyLoad() {
    $("#txtRollno").focus();
}

function _generateReceipt(btn) {
    var rollNo = $("#txtRollno").val().trim();
    if (rollNo == "") {
        alert("Enter the roll number.");
        return;
    }
    Accounts_examfee.ShowStudentExamFees(rollNo, function (res) {
        $("#despreveiw").html(res.error ? res.error : res.value);
        $("#txtSTName").val($("#spnName").text());
        $("#txtBranch").val($("#spnBranch").text());
    });
}

// The total of the ticked semesters.
function _onCheckBoxClick(cb) {
    var total = 0;
    $("#tblFees input:checkbox:checked").each(function () {
        total += parseFloat($("#td" + this.title).text());
    });
    $("#spnTotal").text(total.toFixed(2));
}

function _saveReceipt() {
    var semIds = [], semNames = [];
    $("#tblFees input:checkbox:checked").each(function () {
        semIds.push(this.title);
        semNames.push($(this).closest("tr").children("td").eq(1).text());
    });
    if (semIds.length == 0) {
        alert("Tick the semesters to pay.");
        return;
    }
    Accounts_examfee.SaveReceipt($("#spnName").attr("title"), semIds.join(","), $("#spnTotal").text(), $("#txtRollno").val().trim(),
        _dateBox().val(), $("#spnName").text(), $("#spnBranch").text(), $("#spnSemester").text(), semNames.join(", "),
        function (res) {
            var html = res.error || res.value;
            if (html.indexOf("tblReport") < 0) {
                alert(html);
                return;
            }
            $("#despreveiw").html(html + "<br/><input type='button' value='Print' class='buttonStyle' onclick='PrintReport()'/> " +
                "<input type='button' value='Close' class='buttonStyle' onclick='_onCancelClick()'/>");
        });
}

function _onCancelClick() {
    $("#txtRollno, #txtSTName, #txtepoca, #txtBranch").val("");
    $("#ddlExam").val("--Select Exam--");
    _onCancel();
}

function _onCancel() {
    $("#despreveiw").html("");
}
