// Opens the sidebar's panels while the pointer is over it and toggles submenus on a title click.
// Events are delegated from the .sidebar element, because Blazor re-renders the items inside it.
export function initSidebar() {
    document.querySelectorAll(".sidebar").forEach(sidebar => {
        if (sidebar.sidebarReady) return;
        sidebar.sidebarReady = true;

        const showPanels = show => sidebar.querySelectorAll(".sidebar-items")
            .forEach(panel => panel.classList.toggle("show", show));
        sidebar.addEventListener("mouseenter", () => showPanels(true));
        sidebar.addEventListener("mouseleave", () => showPanels(false));

        sidebar.addEventListener("click", e => {
            const title = e.target.closest(".submenu-title");
            if (!title || !sidebar.contains(title)) return;
            title.parentElement.querySelector(":scope > .submenu-item")?.classList.toggle("show");
        });
    });
}
