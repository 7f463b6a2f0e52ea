// Page script of billclearing.aspx: suppliers' bills pending, paid and cleared.
var _billType = "";

// Body onload: the department only for the types that ask for it, no bank details for cash.
function IntlzCntrls() {
    $("#trsubmit").hide();
    $("[id$=drpBank]").val("-1");
    onBillTypeChange();
    onPayMethodChange();
}

// General stores are the administration's and transport bills have no department.
function onBillTypeChange() {
    var type = $("#ddlBillType").val();
    $("#spnDepartment").toggle(type != "S" && type != "T");
    $("#divBills").html("");
    $("#spnMessage").text("");
    $("#trsubmit").hide();
}

function onPayMethodChange() {
    $("#spnBankDetails").toggle($("#ddlPayMethod").val() != "CA");
}

function onShowClick() {
    var type = $("#ddlBillType").val(), dept = $("[id$=ddlDepartment]").val();
    if (type != "S" && type != "T" && dept == "0") {
        alert("Select the department.");
        return;
    }
    $("#spnMessage").text("");
    showBills(type, dept);
}

function showBills(type, dept) {
    _billType = type;
    billclearing.getBills(type, dept, true, function (res) {
        $("#divBills").html(res.error ? res.error : res.value);
        $("#trsubmit").toggle($("#hdnRowCount").length > 0);
        ResizeIFrame();
    });
}

function OnSpnLinkClk(id, poid) {
    window.open("PODetails.aspx?BType=" + _billType + "&poid=" + poid, "PODetails", "width=700,height=400,scrollbars=yes,resizable=yes");
}

// The ticked rows' numbers.
function tickedRows() {
    var rows = [], count = parseInt($("#hdnRowCount").val() || "0");
    for (var i = 0; i < count; i++)
        if ($("#chk" + i).prop("checked"))
            rows.push(i);
    return rows;
}

function afterPayment(res) {
    var msg = res.error || res.value;
    $("#spnMessage").text(msg == "" ? "Payment saved." : msg);
    if (msg == "")
        showBills(_billType, $("[id$=ddlDepartment]").val());
}

// data: "billid:amount" of each ticked bill, separated by commas.
function onSubmitClick() {
    var rows = tickedRows(), data = [];
    if (rows.length == 0) {
        alert("Tick the bills to pay.");
        return;
    }
    for (var i = 0; i < rows.length; i++) {
        var amount = $("#txtBalance" + rows[i]).val().trim();
        if (!/^\d+(\.0*)?$/.test(amount) || parseInt(amount) == 0) {
            alert("Enter the amount to pay (in whole rupees) for each ticked bill.");
            return;
        }
        data.push($("#rid" + rows[i]).text() + ":" + parseInt(amount));
    }
    var method = $("#ddlPayMethod").val(), account = "", ddNo = "", branch = "", ddDate = "";
    if (method != "CA") {
        account = $("[id$=drpBank]").val();
        ddNo = $("#txtDDNo").val().trim();
        branch = $("#txtBranch").val().trim();
        ddDate = $("#txtDDDate").val();
        if (account == "-1" || ddNo == "" || ddDate == "") {
            alert("Select the bank and enter the cheque/DD number and date.");
            return;
        }
    }
    billclearing.bilClear2(_billType, data.join(","), method, account, ddNo, branch, ddDate, afterPayment);
}

// Clears one ticked bill, paying its whole balance in cash.
function onClearClick() {
    var rows = tickedRows();
    if (rows.length != 1) {
        alert("Tick the one bill to clear.");
        return;
    }
    var billNo = $("#row" + rows[0]).children("td").eq(_billType == "T" ? 2 : 3).text();
    if (!confirm("Clear the bill " + billNo + ", paying its balance in cash?"))
        return;
    billclearing.bilClear(_billType, parseInt($("#rid" + rows[0]).text()), billNo, afterPayment);
}
