// Page script of finereceipt.aspx: pay a student's attendance fines, with the late fine per day.
function _onBodyLoad() {
    var d = new Date();
    $("#txtPayDate").val(Pop.pad(d.getDate()) + "/" + Pop.pad(d.getMonth() + 1) + "/" + d.getFullYear());
    $("#txtPayDate").change(_onCancel);
    $("#txtRollNo").focus();
}

function _onShowClick() {
    var rollNo = $("#txtRollNo").val().trim();
    if (rollNo == "") {
        alert("Enter the roll number.");
        return;
    }
    Accounts_finereceipt.ShowAttendanceFine(rollNo, $("#txtPayDate").val(), function (res) {
        $("#divFines").html(res.error ? res.error : res.value);
    });
}

// The ticked rows of #tblFines: cells checkbox, month, amount, late fine, total.
function _tickedRows() {
    return $("#tblFines tr").filter(function () { return $(this).find("input:checkbox:checked").length > 0; });
}

function _calculateTotal() {
    var total = 0;
    _tickedRows().each(function () { total += parseFloat($(this).children("td").eq(4).text()); });
    $("#spnTotal").text(total.toFixed(2));
}

// Lists end with a comma, as the server splits them.
function _saveReceipt() {
    var months = "", amounts = "", fines = "";
    _tickedRows().each(function () {
        var cells = $(this).children("td");
        months += cells.eq(1).text().trim() + ",";
        fines += cells.eq(3).text().trim() + ",";
        amounts += cells.eq(4).text().trim() + ",";
    });
    if (months == "") {
        alert("Tick the months to pay.");
        return;
    }
    Accounts_finereceipt.SaveFineReceipt($("#txtRollNo").val().trim(), $("#spnTotal").text(), months, amounts, $("#tblFines").attr("title"),
        $("#spnName").text(), $("#spnBranch").text(), $("#spnSemester").text(), $("#txtPayDate").val(), fines,
        function (res) {
            if (res.error || res.value == "") {
                alert(res.error || "The receipt was not saved.");
                return;
            }
            $("#divFines").html(res.value + "<br/><input type='button' value='Print' class='buttonStyle' onclick='PrintReport()'/> " +
                "<input type='button' value='Close' class='buttonStyle' onclick='_onCancel()'/>");
        });
}

function _onCancel() {
    $("#divFines").html("");
}
