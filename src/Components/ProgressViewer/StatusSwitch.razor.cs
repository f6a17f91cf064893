/*
 * Receives a nullable task status from its parent, plus injected configuration, for a component
 * that renders that status.
 */
using com.seltenex.ProgressViewer.Common.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
namespace com.seltenex.UI.Components.ProgressViewer
{
    public partial class StatusSwitch : LORLELIXBaseComponent
    {
        [Inject]
        private IConfiguration Config { get; set; }

        [Parameter]
        public StatusEnum? Status { get; set; }
    }
}
