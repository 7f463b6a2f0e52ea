// Page script of finemaster.aspx: list, add, edit and delete the fine types.
var _fineId = 0;

function _onBodyLoad() {
    Accounts_finemaster.ShowFineTypes(true, true, function (res) {
        $("#divFineTypes").html(res.error ? res.error : res.value);
    });
}

function _onNewClick() {
    _fineId = 0;
    $("#txtFineType").val("").focus();
}

function _onEditClick(fineType, fineId) {
    _fineId = fineId;
    $("#txtFineType").val(fineType).focus();
}

function _onDeleteClick(fineId) {
    if (!confirm("Delete this fine type?"))
        return;
    Accounts_finemaster.DeleteFineType(fineId, function (res) {
        var msg = res.error || res.value;
        if (msg != "")
            alert(msg);
        else if (fineId == _fineId)
            _onNewClick();
        _onBodyLoad();
    });
}

function _onSaveClick() {
    var fineType = $("#txtFineType").val().trim();
    if (fineType == "") {
        alert("Enter the fine type.");
        return;
    }
    Accounts_finemaster.SaveFineType(_fineId, fineType, function (res) {
        var msg = res.error || res.value;
        if (msg != "")
            alert(msg);
        else
            _onNewClick();
        _onBodyLoad();
    });
}
