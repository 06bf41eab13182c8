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
