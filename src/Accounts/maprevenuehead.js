// Page script of maprevenuehead.aspx: sub heads under a main head.
$(function () { showMapping(); });

function showMapping() {
    Accounts_maprevenuehead.FillMapHeads(true, true, true, function (res) {
        $("#divMapHeads").html(res.error ? res.error : res.value);
    });
}

function onNewMapClick() {
    $("[id$=lstMainHead], [id$=lstChildHead]").val([]);
    $("#tblMapForm").show();
}

function onSaveMapClick() {
    var mainId = $("[id$=lstMainHead]").val(), childIds = $("[id$=lstChildHead]").val() || [];
    if (!mainId || childIds.length == 0) {
        alert("Choose the main head and its sub heads.");
        return;
    }
    Accounts_maprevenuehead.RevenueHeadMapping(parseInt(mainId, 10), childIds.join(","), function (res) {
        var msg = res.error || res.value;
        alert(msg != "" ? msg : "Saved.");
        if (msg == "")
            $("#tblMapForm").hide();
        showMapping();
    });
}

function onEditMapClick(link, mainId) {
    var childIds = $(link).closest("tr").find("li").map(function () { return $(this).attr("name"); }).get();
    $("[id$=lstMainHead]").val(String(mainId));
    $("[id$=lstChildHead]").val(childIds);
    $("#tblMapForm").show();
}

function onDeleteMapClick(mainId) {
    if (!confirm("Delete this mapping?"))
        return;
    Accounts_maprevenuehead.RevenueHeadMapping(mainId, "", function (res) {
        var msg = res.error || res.value;
        if (msg != "")
            alert(msg);
        showMapping();
    });
}
