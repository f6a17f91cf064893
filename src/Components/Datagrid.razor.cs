/*
 * Wraps a RadzenDataGrid with fixed paging, resizing and column-width settings, and passes through
 * the caller's columns, data, count and load handler. Load requests from the grid go through
 * OnGridLoadData. It raises the loading flag, awaits the caller's LoadData, turns any exception
 * into an error notification, and in every case clears the flag and re-renders. Reload lets a
 * parent holding this component ask the inner grid to fetch again, using the reference captured at
 * render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Radzen;
using Radzen.Blazor;

namespace com.seltenex.UI.Components
{
    public class Datagrid<TItem> : LORLELIXBaseComponent
    {
        [Inject]
        private IConfiguration Config { get; set; } = default!;
         
        [Parameter]
        public RenderFragment Columns { get; set; } = default!; 

        [Parameter]
        public IEnumerable<TItem> Data { get; set; } = default!;

        [Parameter] 
        public EventCallback<LoadDataArgs> LoadData { get; set; }

        [Parameter]
        public bool AllowSorting { get; set; } = default!;
        /// <summary>
        /// Total item count for the pager, which can be larger than the number of items in Data
        /// when data is loaded page by page.
        /// </summary>
        [Parameter]
        public int Count { get; set; } = default!;

        /// <summary>
        /// Page sizes offered in the pager dropdown.
        /// </summary>
        IEnumerable<int> _pageSizeOptions = [10, 20, 30];

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenDataGrid<TItem>>(0);
            builder.AddComponentParameter(1, "IsLoading", _isLoading);
            builder.AddComponentParameter(2, "AllowSorting", AllowSorting);
            builder.AddComponentParameter(3, "AllowColumnResize", true);
            builder.AddComponentParameter(4, "PageSizeOptions", _pageSizeOptions);
            builder.AddComponentParameter(5, "AllowPaging", true);
            builder.AddComponentParameter(6, "ColumnWidth", "300px");
            builder.AddComponentParameter(7, "PagerHorizontalAlign", HorizontalAlign.Left);
            builder.AddComponentParameter(8, "ShowPagingSummary", true);
            builder.AddComponentParameter(9, "Data", Data);
            builder.AddComponentParameter(10, "Count", Count);
            builder.AddComponentParameter(11, "LoadData", EventCallback.Factory.Create<LoadDataArgs>(this, OnGridLoadData));
            builder.AddComponentParameter(12, "PageSizeText", Lang("table_paging_item"));
            builder.AddComponentParameter(13, "PagingSummaryFormat", Lang("table_paging_summary"));
            // The caller's Columns fragment is nested inside the grid's own Columns slot.
            builder.AddAttribute(14, "Columns", (RenderFragment)(columns => columns.AddContent(15, Columns)));
            // Shown by the grid when it has no rows: a centered stack holding the text Lang
            // returns for "table_empty".
            builder.AddAttribute(16, "EmptyTemplate", (RenderFragment)(empty =>
            {
                empty.OpenComponent<RadzenStack>(17);
                empty.AddComponentParameter(18, "Style", "text-align: center");
                empty.AddAttribute(19, "ChildContent", (RenderFragment)(content => content.AddContent(20, Lang("table_empty"))));
                empty.CloseComponent();
            }));
            // Stores the inner grid so Reload can reach it; the field is assigned only once the
            // grid has rendered.
            builder.AddComponentReferenceCapture(21, grid => _dataGrid = (RadzenDataGrid<TItem>)grid);
            builder.CloseComponent();
        }

        private async Task OnGridLoadData(LoadDataArgs args)
        {
            // Takes effect at this component's next render.
            _isLoading = true;
            try
            {
                await LoadData.InvokeAsync(args);
            }
            catch (Exception)
            {
                // Any exception from the caller's handler is caught here and shown as a fixed
                // five-second error notification, so the caller never sees it.
                Toast.Notify(new NotificationMessage
                {
                    Severity = NotificationSeverity.Error,
                    Summary = "Error",
                    Detail = "Failed to load data.",
                    Duration = 5000
                });
            }
            finally
            {
                _isLoading = false;
                // InvokeAsync runs StateHasChanged on the component's dispatcher, so the grid
                // receives IsLoading false and any new Data or Count.
                await InvokeAsync(StateHasChanged);
            }
        }

        private RadzenDataGrid<TItem> _dataGrid = default!;
        private bool _isLoading;

        public async Task Reload()
        {
            // Before the first render the reference is not set, so calling Reload then does
            // nothing.
            if(_dataGrid is not null)
                await _dataGrid.Reload();
        }
    }
}
