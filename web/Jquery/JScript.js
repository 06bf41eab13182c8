// Client script of the program's pages: the left panel of favourites.
function Reset(show) {
    var panel = document.getElementById('ctl00_divLeft');
    if (panel) panel.style.display = show == 1 ? '' : 'none';
}

function HideLeftPanel() {
    var panel = document.getElementById('ctl00_divLeft');
    Reset(panel && panel.style.display == 'none' ? 1 : 0);
    return false;
}

// A message from the server, shown to the user.
function ShowMessage(message, title) {
    alert(message);
}

// The date chooser of the date controls: day, month and year lists (years from..to) shown in the
// span; the chosen date is written to the box in the given format (d, M and Y its parts).
function showChooser(image, boxId, spanId, from, to, format, keep) {
    var span = document.getElementById(spanId), box = document.getElementById(boxId);
    function list(id, first, last) {
        var s = '<select id="' + spanId + id + '">';
        for (var i = first; i <= last; i++) s += '<option>' + i + '</option>';
        return s + '</select>';
    }
    span.innerHTML = list('d', 1, 31) + list('M', 1, 12) + list('Y', from, to) + ' <a href="#" id="' + spanId + 'ok">OK</a>';
    document.getElementById(spanId + 'ok').onclick = function () {
        box.value = format.replace(/[dMY]/g, function (part) { return document.getElementById(spanId + part).value; });
        span.innerHTML = '';
        return false;
    };
}

// Checks of the number and date boxes (GALNELIOText): a number of at most the given digits
// before the point, shown with the given decimals; a date as d/M/Y. A wrong entry is cleared.
function CheckValidNumberFormat(id, digits, decimals) {
    var box = document.getElementById(id), n = parseFloat(box.value);
    if (box.value == '') return true;
    if (isNaN(n) || Math.abs(n) >= Math.pow(10, digits)) {
        alert('Enter a number of at most ' + digits + ' digits.');
        box.value = '';
        return false;
    }
    box.value = n.toFixed(decimals);
    return true;
}

function CheckValidPercentageFormat(id, digits, decimals) {
    return CheckValidNumberFormat(id, digits, decimals);
}

function CheckValidDate(id) {
    var box = document.getElementById(id), p = box.value.split('/');
    if (box.value == '') return true;
    var d = new Date(p[2], p[1] - 1, p[0]);
    if (p.length != 3 || d.getDate() != p[0] || d.getMonth() != p[1] - 1 || d.getFullYear() != p[2]) {
        alert('Enter a date as day/month/year.');
        box.value = '';
        return false;
    }
    return true;
}

// A calculated box takes no typing; Tab still moves on.
function disableAllkey(e) {
    return e.keyCode == 9;
}
