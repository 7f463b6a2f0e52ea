// Page script of cashonhand.aspx: the opening cash on hand, entered once.
$(function () { ShowCashOnHand(); });

function ShowCashOnHand() {
    Accounts_cashonhand.ShowCashOnHand(function (res) {
        $("#divCashOnHand").html(res.error ? res.error : res.value);
    });
}

function onCashSaveClick() {
    var amount = $("#txtamount").val().trim();
    if (!/^\d+$/.test(amount) || $("#txtdate").val() == "") {
        alert("Enter the amount in rupees and the date.");
        return;
    }
    Accounts_cashonhand.SaveCashonHand(amount, $("#txtdate").val(), function (res) {
        var msg = res.error || res.value;
        if (msg != "")
            alert(msg);
        ShowCashOnHand();
    });
}
