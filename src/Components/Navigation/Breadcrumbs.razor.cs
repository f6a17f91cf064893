/*
 * Turns the current browser path into a breadcrumb trail and renders it as two ordered lists: a
 * full trail for medium and larger screens, and a single header item for small screens.
 * BuildBreadcrumbs fills the shared Segments list on initialization and again on every location
 * change, and BuildRenderTree only reads that list. Numeric and GUID path parts are dropped, the
 * rest are title-cased, and the Header parameter is always the first item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace com.seltenex.UI.Components.Navigation
{
    public class Breadcrumbs : ComponentBase, IDisposable
    {
        [Inject]
        private NavigationManager NavManager { get; set; } = default!;

        [Parameter]
        public string Header { get; set; } = string.Empty;

        /// <summary>
        /// After BuildBreadcrumbs runs it holds at least one item, the Header item comes first, and
        /// exactly one item, the final one, has IsLast set.
        /// </summary>
        private List<BreadcrumbSegment> Segments = [];

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "nav");
            builder.AddAttribute(1, "aria-label", "breadcrumb");

            builder.OpenElement(2, "ol");
            builder.AddAttribute(3, "class", "breadcrumb p-0 m-0 text-uppercase fs-6 d-none d-md-flex");
            for (int i = 0; i < Segments.Count; i++)
            {
                var segment = Segments[i];

                builder.OpenElement(4, "li");
                builder.AddAttribute(5, "class", "breadcrumb-item text-primary " + (segment.IsLast ? "active" : "text-underline"));
                builder.AddAttribute(6, "aria-current", "page");

                // Only the last item and, when there are more than two items, the item at index 1
                // render as plain text. For Header, Admin, User Roles, only Header gets a link.
                if (!segment.IsLast && !(Segments.Count > 2 && i == 1))
                {
                    builder.OpenElement(7, "a");
                    builder.AddAttribute(8, "href", segment.Url);
                    builder.AddAttribute(9, "class", "text-primary");
                    builder.AddContent(10, segment.Title);
                    builder.CloseElement();
                }
                else
                {
                    builder.AddContent(11, segment.Title);
                }

                builder.CloseElement();
            }
            builder.CloseElement();


            // This list shows only Segments[0], which is always the Header item. It relies on the
            // list never being empty.
            builder.AddMarkupContent(12, "\r\n    ");
            builder.OpenElement(13, "ol");
            builder.AddAttribute(14, "class", "breadcrumb p-0 m-0 text-uppercase fs-6 d-flex d-md-none");

            builder.OpenElement(15, "li");
            builder.AddAttribute(16, "class", "breadcrumb-item text-primary active");
            builder.AddAttribute(17, "aria-current", "page");
            builder.AddContent(18, Segments[0].Title);
            builder.CloseElement();

            builder.CloseElement();

            builder.CloseElement();
        }


        protected override void OnInitialized()
        {
            // Each navigation rebuilds the list and re-renders, until the component is removed.
            NavManager.LocationChanged += OnLocationChanged;
            BuildBreadcrumbs();
        }

        private void OnLocationChanged(object? sender, LocationChangedEventArgs e) => BuildBreadcrumbs();

        /// <summary>
        /// The NavigationManager can outlive this component, so the handler must be removed here or
        /// it would keep rebuilding for a discarded instance.
        /// </summary>
        public void Dispose() => NavManager.LocationChanged -= OnLocationChanged;

        private void BuildBreadcrumbs()
        {
            var uri = NavManager.ToBaseRelativePath(NavManager.Uri);
            // For example, "admin/user-roles/42?tab=1" becomes "admin/user-roles/42" here and then
            // the parts admin, user-roles and 42.
            var path = uri.Trim('/').Split('?', 2)[0];
            var segments = path.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries);

            Segments.Clear();

            string url = "";
            for (int i = 0; i < segments.Length; i++)
            {
                var segment = segments[i];
                // A skipped part adds neither a crumb nor a piece of the accumulated URL.
                if (IsParameterSegment(segment)) continue;

                // The URLs stay relative with no leading slash, such as "admin" and
                // "admin/user-roles", so they resolve against the document's base URI.
                if (url.Length == 0)
                    url += $"{segment}";
                else
                    url = $"{url}/{segment}";

                Segments.Add(new BreadcrumbSegment
                {
                    Title = FormatSegment(segment),
                    Url = url,
                    IsLast = false
                });
            }

            if (Segments.Count > 0)
            {
                Segments.Insert(0, new BreadcrumbSegment
                {
                    Title = Header,
                    Url = "",
                    IsLast = false
                });

                Segments[^1].IsLast = true;
            }
            else
            {
                Segments.Add(new BreadcrumbSegment
                {
                    Title = Header,
                    Url = "",
                    IsLast = true
                });
            }

            // A location change does not re-render the component by itself, so the render is
            // requested explicitly.
            StateHasChanged();
        }

        private bool IsParameterSegment(string segment)
        {
            // Route values such as "42" or a GUID are treated as parameters rather than page
            // names.
            return int.TryParse(segment, out _) || Guid.TryParse(segment, out _);
        }

        private string FormatSegment(string segment)
        {
            // "user-roles" becomes "User Roles" under the current culture's casing rules.
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(
                segment.Replace("-", " ").Replace("_", " "));
        }

        private class BreadcrumbSegment
        {
            public string Title { get; set; } = string.Empty;
            public string Url { get; set; } = string.Empty;
            public bool IsLast { get; set; }
        }
    }
}
