// Page script of transfer.aspx: refund fees a student has paid.
var _rollNo = "";

function _onBodyLoad() {
    $("#txtRollNo").focus();
}

function _onShowClick() {
    _rollNo = $("#txtRollNo").val().trim();
    if (_rollNo == "") {
        alert("Enter the roll number.");
        return;
    }
    Accounts_transfer.ShowPayments(_rollNo, true, function (res) {
        $("#divPayments").html(res.error || res.value || "No student has the roll number " + _rollNo + ".");
        var d = new Date();
        $("#divPayments .datePicker").attr("readonly", "readonly").css("cursor", "pointer")
            .val(Pop.pad(d.getDate()) + "/" + Pop.pad(d.getMonth() + 1) + "/" + d.getFullYear())
            .on("click", function () { Pop.PopCalendar(this); });
        $("input[name=optPayMethod]").on("click", _onPayMethodClick);
    });
}

// A ticked fee's refund box is open; the payment details show while any fee is ticked.
function _onCheck(cb) {
    $("#txt_" + cb.id.split("_")[1]).prop("disabled", !cb.checked);
    $("#tblPtm").toggle($("#tblPayments input:checkbox:checked").length > 0);
    _totalCalculate();
}

// The ticked refunds, each at most what is left to refund (the box's title).
function _totalCalculate() {
    var total = 0;
    $("#tblPayments input:checkbox:checked").each(function () {
        var box = $("#txt_" + this.id.split("_")[1]), most = parseFloat(box.attr("title")), amount = parseFloat(box.val());
        if (isNaN(amount) || amount < 0 || amount > most) {
            alert("The refund must be between 0 and " + most.toFixed(2) + ".");
            amount = most;
        }
        box.val(amount.toFixed(2));
        total += amount;
    });
    $("#spnTotal").text(total.toFixed(2));
    $("#btnReturn").prop("disabled", total <= 0);
}

function _onPayMethodClick() {
    if ($("input[name=optPayMethod]:checked").val() == "CA") {
        $("#tblPaymentModeDet").hide();
        return;
    }
    $("#tblPaymentModeDet").show();
    if ($("#ddlBank").length == 0)
        Accounts_transfer.fillBanks(function (res) {
            $("#divBanks").html(res.error || res.value);
        });
}

// Lists end with a comma: the server drops the last element.
function _feesRefund() {
    var slNos = "", amounts = "", feeIds = [], yearIds = [];
    $("#tblPayments input:checkbox:checked").each(function () {
        var amount = parseFloat($("#txt_" + this.id.split("_")[1]).val());
        if (amount > 0) {
            slNos += this.title + ",";
            amounts += amount.toFixed(2) + ",";
            feeIds.push(parseInt(this.value));
            yearIds.push(parseInt(this.name));
        }
    });
    var method = $("input[name=optPayMethod]:checked").val(), chqNo = "", bank = -1;
    if (method != "CA") {
        chqNo = $("#txtChqNo").val().trim();
        bank = parseInt($("#ddlBank").val() || "-1");
        if (chqNo == "" || bank == -1) {
            alert("Enter the DD/cheque number and select the bank.");
            return;
        }
    }
    if (slNos == "" || !confirm("Refund " + $("#spnTotal").text() + " to " + _rollNo + "?"))
        return;
    Accounts_transfer.AmountRefund(_rollNo, parseFloat($("#spnTotal").text()), slNos, parseInt($("#tblPayments").attr("title")), amounts,
        feeIds, yearIds, [], method, chqNo, bank, $("#txtRDate").val(), "", $("#txtNarration").val(), function (res) {
            alert(res.error || res.value || "The fees were refunded.");
            _onShowClick();
        });
}

function _onCancel() {
    $("#divPayments").html("");
}
