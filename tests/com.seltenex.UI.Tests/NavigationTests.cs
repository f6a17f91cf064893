/*
 * Tests the navigation components against bUnit's navigation manager: Breadcrumbs built from the
 * current path and dropping its handler when disposed, NavItem's link, NavLinkCustom's title link
 * made inert when it has a submenu, and NavbarItem navigating with ForceLoad on click.
 */
using System.Reflection;
using Bunit.TestDoubles;
using com.seltenex.UI.Components.Navigation;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace com.seltenex.UI.Tests
{
    public class NavigationTests : LibraryContext
    {
        private BunitNavigationManager Nav => Services.GetRequiredService<BunitNavigationManager>();

        [Fact]
        public async Task Breadcrumbs_FollowThePath_AndSkipParameterSegments()
        {
            // Of stock-levels/5/edit, the number is skipped as a route parameter and stock-levels
            // becomes Stock Levels, after the Header, whose link has an empty href.
            Nav.NavigateTo("stock-levels/5/edit");
            var cut = Render<Breadcrumbs>(ps => ps.Add(p => p.Header, "Inventory"));

            var items = cut.FindAll("ol.d-md-flex li");
            Assert.Equal(["Inventory", "Stock Levels", "Edit"], items.Select(li => li.TextContent));
            Assert.Equal("", items[0].QuerySelector("a")!.GetAttribute("href"));
            Assert.Contains("active", items[2].ClassName);
            // The narrow-screen list, hidden from md up, starts with the Header too.
            Assert.Equal("Inventory", cut.Find("ol.d-md-none li").TextContent);

            // At the root only the Header remains.
            await cut.InvokeAsync(() => Nav.NavigateTo("/"));
            Assert.Equal(["Inventory"], cut.FindAll("ol.d-md-flex li").Select(li => li.TextContent));

            // Once removed from the page, the component no longer listens to navigation.
            await DisposeComponentsAsync();
            // NavigationManager keeps LocationChanged subscribers in a private field, read here by
            // reflection; after disposal none of them may belong to a Breadcrumbs.
            var handlers = (Delegate?)typeof(NavigationManager)
                .GetField("_locationChanged", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(Nav);
            Assert.DoesNotContain(handlers?.GetInvocationList() ?? [], h => h.Target is Breadcrumbs);
        }

        [Fact]
        public void NavItem_LinksNameToRoute()
        {
            var cut = Render<NavItem>(ps => ps.Add(p => p.Name, "Orders").Add(p => p.Route, "orders"));
            var link = cut.Find("a.nav-item");
            Assert.Equal("orders", link.GetAttribute("href"));
            Assert.Equal("Orders", link.TextContent);
        }

        [Fact]
        public void NavLinkCustom_WithSubmenu_DisablesItsOwnLink()
        {
            var plain = Render<NavLinkCustom>(ps => ps.Add(p => p.Name, "Home").Add(p => p.Route, "home"));
            // The Name is shown in capitals; without a submenu the link stays clickable and no
            // submenu items render.
            Assert.Equal("HOME", plain.Find(".submenu-title a").TextContent.Trim());
            Assert.DoesNotContain("pointer-events", plain.Find(".submenu-title a").GetAttribute("style") ?? "");
            Assert.Empty(plain.FindAll(".submenu-item"));

            var withSubmenu = Render<NavLinkCustom>(ps => ps
                .Add(p => p.Name, "Stock")
                .Add(p => p.Route, "stock")
                .Add(p => p.Submenu, "<span>levels</span>"));
            // With a submenu, the title link ignores pointer clicks and the submenu content
            // renders under .submenu-item.
            Assert.Contains("pointer-events: none", withSubmenu.Find(".submenu-title a").GetAttribute("style"));
            Assert.Equal("levels", withSubmenu.Find(".submenu-item span").TextContent);
        }

        [Fact]
        public void NavbarItem_ClickNavigates_WithForceLoad()
        {
            var cut = Render<NavbarItem>(ps => ps.Add(p => p.Route, "/reports").Add(p => p.ForceLoad, true));
            cut.Find("button").Click();
            // The click is read from bUnit's navigation history, which keeps the ForceLoad option
            // too.
            Assert.Equal("/reports", Nav.History.First().Uri);
            Assert.True(Nav.History.First().Options.ForceLoad);
        }
    }
}
