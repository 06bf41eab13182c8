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
