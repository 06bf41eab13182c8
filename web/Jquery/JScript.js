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
