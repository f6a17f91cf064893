// Globals that ClientContext calls to learn the browser's time zone. Load it as a plain script.
function getTimezoneOffsetMinutes() {
    return new Date().getTimezoneOffset();
}

function getTimezoneName() {
    return Intl.DateTimeFormat().resolvedOptions().timeZone;
}
