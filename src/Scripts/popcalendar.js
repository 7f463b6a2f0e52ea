// Pop.PopCalendar(input[, anchor]): a small date picker that writes dd/MM/yyyy into the input.
var Pop = {
    box: null,
    pad: function (n) { return (n < 10 ? '0' : '') + n; },
    parse: function (text) {
        var m = /^(\d{1,2})[\/-](\d{1,2})[\/-](\d{4})$/.exec(text || '');
        return m ? new Date(+m[3], m[2] - 1, +m[1]) : new Date();
    },
    PopCalendar: function (input, anchor) {
        if (typeof input == 'string') input = document.getElementById(input);
        Pop.close();
        var box = Pop.box = document.createElement('div');
        var at = (anchor || input).getBoundingClientRect();
        box.style.cssText = 'position:absolute;z-index:1000;background:#fff;border:1px solid #888;padding:4px;font-size:12px;left:' +
            (at.left + window.pageXOffset) + 'px;top:' + (at.bottom + window.pageYOffset) + 'px';
        document.body.appendChild(box);
        Pop.show(input, Pop.parse(input.value));
    },
    show: function (input, date) {
        var months = ['Jan', 'Feb', 'Mar', 'Apr', 'May', 'Jun', 'Jul', 'Aug', 'Sep', 'Oct', 'Nov', 'Dec'];
        var y = date.getFullYear(), m = date.getMonth();
        var html = '<table cellspacing="0" cellpadding="2"><tr><td><a href="#" data-move="-1">&lt;</a></td>' +
            '<td colspan="5" align="center">' + months[m] + ' ' + y + '</td><td><a href="#" data-move="1">&gt;</a></td></tr>' +
            '<tr><td>Su</td><td>Mo</td><td>Tu</td><td>We</td><td>Th</td><td>Fr</td><td>Sa</td></tr><tr>';
        var first = new Date(y, m, 1).getDay(), days = new Date(y, m + 1, 0).getDate();
        for (var i = 0; i < first; i++) html += '<td></td>';
        for (var d = 1; d <= days; d++) {
            html += '<td><a href="#" data-day="' + d + '">' + d + '</a></td>';
            if ((first + d) % 7 == 0) html += '</tr><tr>';
        }
        Pop.box.innerHTML = html + '</tr></table><a href="#" data-close="1">close</a>';
        Pop.box.onclick = function (e) {
            var t = e.target;
            if (t.getAttribute('data-move')) Pop.show(input, new Date(y, m + +t.getAttribute('data-move'), 1));
            else if (t.getAttribute('data-day')) {
                input.value = Pop.pad(+t.getAttribute('data-day')) + '/' + Pop.pad(m + 1) + '/' + y;
                if (input.onchange) input.onchange();
                Pop.close();
            }
            else if (t.getAttribute('data-close')) Pop.close();
            return false;
        };
    },
    close: function () {
        if (Pop.box) document.body.removeChild(Pop.box);
        Pop.box = null;
    }
};

// An input of class datePicker (also one a script writes later) opens the picker when clicked.
document.addEventListener('click', function (e) {
    if (e.target.classList && e.target.classList.contains('datePicker'))
        Pop.PopCalendar(e.target);
});

// The date (dd/MM/yyyy) in the input id: false when it is not a date, or when noFuture and it is
// after refDate (dd/MM/yyyy; '' for today).
function DateCheckIxdatix(id, refDate, noFuture) {
    var text = document.getElementById(id).value;
    if (!/^\d{1,2}[\/-]\d{1,2}[\/-]\d{4}$/.test(text))
        return false;
    var limit = refDate ? Pop.parse(refDate) : new Date();
    limit.setHours(0, 0, 0, 0);
    return !(noFuture && Pop.parse(text) > limit);
}

// The dates (dd/MM/yyyy) in the inputs fromId and toId: false when the to date is before the from
// date (or the same day, when strict).
function CompareDatesIxdatix(fromId, toId, strict) {
    var from = Pop.parse(document.getElementById(fromId).value), to = Pop.parse(document.getElementById(toId).value);
    return strict ? to > from : to >= from;
}
