// Page script of Journal.aspx: a journal entry.

// The name's label follows the type (body onload and the type's onchange).
function getSpanTxt() {
    $("#spnName").text($("#ddlTransType").val() == "D" ? "Debit To" : "Credit To");
}

function onSaveJournalClick() {
    if ($("#txtName").val().trim() == "" || $("#txtDate").val() == "" || !/^\d+$/.test($("#txtAmount").val())) {
        $("#divMessage").text("Enter the name, the date and the amount.");
        return;
    }
    journal.savJournal($("#ddlTransType").val(), $("#txtName").val().trim(), $("#txtDate").val(), $("#txtAmount").val(),
        $("#txtNarration").val(), function (res) {
            var msg = res.error || res.value;
            $("#divMessage").text(msg == "" ? "Journal entry saved." : msg);
            if (msg == "")
                $("#txtName, #txtAmount, #txtNarration").val("");
        });
}
