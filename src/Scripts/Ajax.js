// Functions that the HTML of several pages calls.

// onkeypress of an amount box: lets only digits (and a point) through.
function validate(e) {
    var key = e.which || e.keyCode;
    if (key < 32 || (key >= 48 && key <= 57) || key == 46)
        return true;
    e.preventDefault ? e.preventDefault() : (e.returnValue = false);
    return false;
}
