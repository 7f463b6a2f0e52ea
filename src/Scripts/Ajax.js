// Functions that the HTML of several pages calls.

// onkeypress of an amount box: lets only digits (and a point) through.
function validate(e) {
    var key = e.which || e.keyCode;
    if (key < 32 || (key >= 48 && key <= 57) || key == 46)
        return true;
    e.preventDefault ? e.preventDefault() : (e.returnValue = false);
    return false;
}

// onfocus of a box: selects its text, so that typing replaces it.
function selectContent(input) {
    input.select();
}

// onblur of an amount box: an emptied box becomes 0.
function validateEmpty(input) {
    if (input.value.trim() == "")
        input.value = "0";
}

// onmouseover of an input: shows the text as a tip beside the mouse; UnTip() hides it.
function Tip(text) {
    var tip = document.getElementById("divTip");
    if (!tip) {
        tip = document.createElement("div");
        tip.id = "divTip";
        tip.style.cssText = "position:absolute;z-index:1000;background:#ffffe0;border:1px solid #888;padding:2px 4px;font-size:12px";
        document.body.appendChild(tip);
        document.addEventListener("mousemove", function (e) {
            tip.style.left = (e.pageX + 12) + "px";
            tip.style.top = (e.pageY + 12) + "px";
        });
    }
    tip.innerHTML = text;
    tip.style.display = "block";
}

function UnTip() {
    var tip = document.getElementById("divTip");
    if (tip)
        tip.style.display = "none";
}

// onkeypress of a roll number box: lets only letters and digits through.
function validateNlock(e) {
    var key = e.which || e.keyCode;
    if (key < 32 || /[0-9A-Za-z]/.test(String.fromCharCode(key)))
        return true;
    e.preventDefault ? e.preventDefault() : (e.returnValue = false);
    return false;
}

// Prints #tblReport (a report or receipt, shown or hidden) in a window of its own.
function PrintReport() {
    var report = document.getElementById("tblReport");
    if (!report)
        return;
    var w = window.open("", "_blank");
    w.document.write("<html><head><title>Print</title></head><body>" + report.innerHTML + "</body></html>");
    w.document.close();
    w.focus();
    w.print();
}

// Fits the frame that holds this page (when there is one) to the page's height.
function ResizeIFrame() {
    if (window.frameElement)
        window.frameElement.style.height = document.body.scrollHeight + "px";
}

// The header checkbox cb of column col of the table (its first row): ticks or clears every row's.
function OnClickHeaderCheckBox(table, col, cb) {
    var rows = document.getElementById(table).rows;
    for (var i = 1; i < rows.length; i++) {
        var box = rows[i].cells[col] && rows[i].cells[col].querySelector("input[type=checkbox]");
        if (box)
            box.checked = cb.checked;
    }
}

// A row's checkbox in column col of the table: the header's is ticked while all rows' are.
function OnClickRowCheckBox(table, col) {
    var rows = document.getElementById(table).rows, all = true;
    for (var i = 1; i < rows.length; i++) {
        var box = rows[i].cells[col] && rows[i].cells[col].querySelector("input[type=checkbox]");
        if (box && !box.checked)
            all = false;
    }
    var header = rows[0].cells[col].querySelector("input[type=checkbox]");
    if (header)
        header.checked = all;
}
