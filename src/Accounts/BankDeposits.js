// Page script of BankDeposits.aspx: the validators' functions; the cash amount row (trCA) or the
// cheque grid row (trCHDD) shows as the mode chosen.
$(function () {
    $($("[id$=rbcash]").is(":checked") ? "#trCHDD" : "#trCA").hide();
});

// Cash: the amount must be a number above 0.
function ValidateAmount(o, e) {
    ResizeIFrame();
    e.IsValid = !$("[id$=rbcash]").is(":checked") || parseFloat($("[id$=txtamount]").val()) > 0;
}

// Cheque/DD: at least one cheque ticked.
function ValidateCHDD(o, e) {
    ResizeIFrame();
    e.IsValid = !$("[id$=rbcheque]").is(":checked") || $("#trCHDD input:checkbox:checked").length > 0;
}
