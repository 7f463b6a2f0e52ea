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
