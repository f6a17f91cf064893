// Keeps the light/dark preference in a site-wide cookie and applies it through Bootstrap's colour
// modes (data-bs-theme on the html element).
const cookieName = "darkmode";

export function getCookie() {
    const entry = document.cookie.split("; ").find(c => c.startsWith(cookieName + "="));
    return entry ? decodeURIComponent(entry.substring(cookieName.length + 1)) : null;
}

export function setCookie(value) {
    document.cookie = `${cookieName}=${encodeURIComponent(value)}; path=/; max-age=31536000; SameSite=Lax`;
}

export function applyTheme() {
    document.documentElement.setAttribute("data-bs-theme", getCookie() === "true" ? "dark" : "light");
}
