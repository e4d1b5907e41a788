/*
 * Handles Select All for the flexible layout designer by walking a fixed nesting of group,
 * wrapper, container and component view models below the root and selecting the visible children
 * of the components in one selection-tool call.
 */
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Design;

namespace NationalInstruments.HtmlVI.Design
{
    /// <summary>
    /// DesignerSelectionBehavior to automatically select the layout component models when "Select All" command executes on the Flexible Layout Container (FLC)
    /// </summary>
    public class HtmlFlexibleLayoutDesignerSelectionBehavior : DesignerSelectionBehavior
    {
        /// <inheritdoc />
        public override void SelectAll(ISelectAllContext context)
        {
            SelectAllPrimaryControlsExcludingFlexibleLayoutModels(context);
        }

        private void SelectAllPrimaryControlsExcludingFlexibleLayoutModels(ISelectAllContext context)
        {
            var selectionTool = context.SelectionTool;
            // Each OfType step drops children of any other type, so controls outside this exact
            // nesting are never selected, and if nothing matches an empty sequence is passed on.
            var layoutComponents = context.RootViewModel.ChildViewModels
                .OfType<HtmlFlexibleLayoutGroupViewModel>()
                .SelectMany(x => x.ChildViewModels)
                .OfType<HtmlFlexibleLayoutWrapperViewModel>()
                .SelectMany(x => x.ChildViewModels)
                .OfType<HtmlFlexibleLayoutContainerViewModel>()
                .SelectMany(x => x.ChildViewModels)
                .OfType<HtmlFlexibleLayoutComponentViewModel>()
                .SelectMany(x => x.ChildViewModels)
                .Where(x => x.Visible);

            selectionTool.SelectItems(layoutComponents);
        }
    }
}
