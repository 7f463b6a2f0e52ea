// Page script of revenueheadgroups.aspx: a group's heads, prefix and receipt number; new groups.
$(function () { fillGroups(); });

function fillGroups() {
    Accounts_revenueheadgroups.FillGroups(function (res) {
        if (res.error) {
            $("#divHeads").html(res.error);
            return;
        }
        var i = res.value.indexOf("~");
        $("#spnGroups").html(res.value.substring(0, i));
        $("#divHeads").html(res.value.substring(i + 1));
        // Groups and heads come side by side in one table: drop the rows the shorter list left empty.
        $("#ddlGroup option").filter(function () { return $(this).text() == ""; }).remove();
        $("#tblHeads input:checkbox[value='']").closest("tr").remove();
        setGroupForm("", "", "");
    });
}

function setGroupForm(groupId, prefix, receiptNo) {
    $("#txtGroupId").val(groupId);
    $("#txtPrefix").val(prefix);
    $("#txtReceiptNo").val(receiptNo);
}

// The option's value: the group's head ids; name: its prefix; title: its receipt number.
function setRevenueHeads() {
    var opt = $("#ddlGroup option:selected");
    $("#tblHeads input:checkbox").prop("checked", false);
    if (opt.val() == "0") {
        setGroupForm("", "", "");
        $("#btnSave").hide();
        return;
    }
    $.each(opt.val().split(","), function (i, id) {
        $("#tblHeads input:checkbox[value='" + id + "']").prop("checked", true);
    });
    setGroupForm(opt.text(), opt.attr("name"), opt.attr("title"));
    $("#btnSave").show();
}

function onNewGroupClick() {
    Accounts_revenueheadgroups.FillHeads(function (res) {
        $("#divHeads").html(res.error || res.value);
        $("#ddlGroup").val("0");
        setGroupForm("", "", "1");
        $("#btnSave").show();
    });
}

function onSaveGroupClick() {
    var groupId = parseInt($("#txtGroupId").val(), 10), receiptNo = parseInt($("#txtReceiptNo").val(), 10);
    if (isNaN(groupId) || isNaN(receiptNo)) {
        alert("Enter the group id and the receipt number.");
        return;
    }
    var ids = [0]; // SaveHeadGroup reads the ids from index 1 on
    $("#tblHeads input:checkbox:checked").each(function () { ids.push(parseInt(this.value, 10)); });
    if (ids.length < 2 && !confirm("No head is ticked: the group will be removed. Go on?"))
        return;
    Accounts_revenueheadgroups.SaveHeadGroup(groupId, $("#txtPrefix").val(), receiptNo, ids, function (res) {
        var msg = res.error || res.value;
        alert(msg != "" ? msg : "Saved.");
        fillGroups();
    });
}
