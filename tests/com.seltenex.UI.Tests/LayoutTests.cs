/*
 * Tests layout parts with bUnit's JS interop in place of the browser: Sidebar's markup and script
 * start, DarkModeToggle's stored and flipped theme, how domain data places the logo, and
 * VersionFooter's text when the configured language has no texts of its own.
 */
using com.seltenex.UI.Components;
using com.seltenex.UI.Extensions;
using com.seltenex.UI.Layouts;
using Microsoft.Extensions.Configuration;

namespace com.seltenex.UI.Tests
{
    public class LayoutTests : LibraryContext
    {
        [Fact]
        public void Sidebar_WrapsTheMenu_AndInitialisesItsScript()
        {
            var module = JSInterop.SetupModule("./_content/com.seltenex.UI/js/Sidebar.js");
            var cut = Render<Sidebar>(ps => ps.Add(p => p.NavSideMenu, "<nav>menu</nav>"));

            Assert.Equal("menu", cut.Find(".sidebar > .sidebar-wrap > .inside-sidebar-wrap > nav").TextContent);
            module.VerifyInvoke("initSidebar");
        }

        [Fact]
        public void DarkModeToggle_ShowsStoredTheme_AndStoresTheFlippedOne()
        {
            var module = JSInterop.SetupModule("./_content/com.seltenex.UI/js/Darkmode.js");
            // A stored "true" is read as dark mode, shown by the bedtime icon; the click stores
            // "false" and shows sunny.
            module.Setup<string>("getCookie").SetResult("true");
            var cut = Render<DarkModeToggle>();
            Assert.Contains("bedtime", cut.Markup);

            cut.Find("button").Click();
            Assert.Equal("false", module.VerifyInvoke("setCookie").Arguments[0]);
            Assert.Contains("sunny", cut.Markup);
            // applyTheme runs once for the stored theme and once more for the flipped one.
            Assert.Equal(2, module.Invocations["applyTheme"].Count);
        }

        [Fact]
        public void DomainData_PutsLogoUnderLibraryFolder_AndDefaultsAnEmptyOne()
        {
            static DomainContext Domain(string logo) => new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string?> { ["AppMetadata:Logo"] = logo })
                .Build().GetDomainData();

            Assert.Equal("_content/com.seltenex.UI/img/Logo/acme.png", Domain("acme.png").Logo);
            // An empty logo name gives the library's default logo, under the same folder.
            Assert.Equal("_content/com.seltenex.UI/img/Logo/lorlelix-logo.png", Domain("").Logo);
        }
    }

    /// <summary>
    /// With fr configured, Lang finds no fr texts and falls back to the English ones.
    /// </summary>
    public class VersionFooterTests() : LibraryContext("fr")
    {
        [Fact]
        public void VersionFooter_ShowsVersionText_InEnglishWhenLanguageHasNoTexts()
        {
            Assert.Contains("Version 1.2.3", Render<VersionFooter>(ps => ps.Add(p => p.AppVersion, "1.2.3")).Markup);
            Assert.Contains("Version 0.0.0.0", Render<VersionFooter>().Markup);
        }
    }
}
