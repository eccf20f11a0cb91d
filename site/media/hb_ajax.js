// The script functions that the pages' code calls and no page defines.
var mouseX = 0, mouseY = 0;
document.onmousemove = function (e) {
    e = e || window.event;
    mouseX = e.pageX || e.clientX;
    mouseY = e.pageY || e.clientY;
};

// Shows the small thumbnail of a book ('code-id') in the page's overDiv beside the pointer.
function preview(id) {
    var d = document.getElementById('overDiv');
    if (!id || !d) return true;
    d.innerHTML = '<img src="thumbsmall/' + id + '.jpg" alt="" />';
    d.style.left = (mouseX + 15) + 'px';
    d.style.top = (mouseY + 10) + 'px';
    d.style.visibility = 'visible';
    return true;
}

// Hides the thumbnail again.
function nd() {
    var d = document.getElementById('overDiv');
    if (d) d.style.visibility = 'hidden';
    return true;
}

// Requests url (a POST when postData is given) and then calls the function named callback
// with the answer's text and arg.
function callServer(url, postData, callback, arg) {
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () {
        if (x.readyState == 4 && callback && window[callback])
            window[callback](x.responseText, arg);
    };
    x.open(postData ? 'POST' : 'GET', url, true);
    if (postData) x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.send(postData || null);
}

function reloadPage() {
    location.reload();
}

// The browse page's "Use Paging" box: stores the choice in the session, then reloads.
function setPagingBehavior(cb) {
    callServer('generic.aspx?browsepaging=' + (cb.checked ? 'true' : 'false'), '', 'reloadPage', '');
}

// Fits the reader's iframe to the window.
function fixIframe() {
    var f = document.getElementById('acroframe');
    if (f) f.style.height = Math.max(400, (window.innerHeight || document.documentElement.clientHeight) - f.offsetTop - 20) + 'px';
}

// Keeps the iframe fitted when the window is resized.
function monitorFrame() {
    window.onresize = fixIframe;
    fixIframe();
}
