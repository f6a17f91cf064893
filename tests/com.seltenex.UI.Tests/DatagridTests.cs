/*
 * Tests Datagrid<Row> rendered with one Name column and a given LoadData callback: the grid calls
 * it when first shown and again on Reload, and when the callback throws it raises an error
 * notification and turns its loading state off.
 */
using com.seltenex.UI.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Radzen;
using Radzen.Blazor;

namespace com.seltenex.UI.Tests
{
    public class DatagridTests : LibraryContext
    {
        public record Row(string Name);

        /// <summary>
        /// Column markup is built by hand because the Columns parameter takes a RenderFragment of
        /// RadzenDataGridColumn children.
        /// </summary>
        private IRenderedComponent<Datagrid<Row>> RenderGrid(Func<LoadDataArgs, Task> loadData) =>
            Render<Datagrid<Row>>(ps => ps
                .Add(p => p.LoadData, loadData)
                .Add(p => p.Columns, (RenderFragment)(columns =>
                {
                    columns.OpenComponent<RadzenDataGridColumn<Row>>(0);
                    columns.AddAttribute(1, "Property", nameof(Row.Name));
                    columns.CloseComponent();
                })));

        [Fact]
        public async Task Grid_CallsLoadData_AndReloadCallsItAgain()
        {
            var calls = 0;
            var cut = RenderGrid(_ => { calls++; return Task.CompletedTask; });
            // Loading runs after the first render, so the count is awaited rather than read at
            // once.
            cut.WaitForAssertion(() => Assert.Equal(1, calls));
            Assert.Contains("items per page", cut.Markup);

            await cut.InvokeAsync(cut.Instance.Reload);
            Assert.Equal(2, calls);
        }

        [Fact]
        public void ThrowingLoadData_NotifiesError_AndClearsLoading()
        {
            var cut = RenderGrid(_ => throw new InvalidOperationException());
            var toast = Services.GetRequiredService<NotificationService>();
            cut.WaitForAssertion(() => Assert.Contains(toast.Messages, m => m.Severity == NotificationSeverity.Error));
            Assert.False(cut.FindComponent<RadzenDataGrid<Row>>().Instance.IsLoading);
        }
    }
}
