using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Prepares a panel control merged into a panel (pasted or dropped): it takes a name no other control of the
    /// panel has.
    /// </summary>
    public class PanelMergeSourceService : IUIModelMergeSourceService
    {
        /// <inheritdoc />
        public virtual void ProcessItem(UIModel forModel, MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            var control = forModel as IPanelControlModel;
            var panel = (startingMergeLocation ?? target as Element)?.GetFirstSelfAndAncestorOfType<ControlPanelModel>();
            if (control == null || panel == null || string.IsNullOrEmpty(control.Name))
            {
                return;
            }
            var existingNames = panel.GetDescendantsBreadthFirst().OfType<IPanelControlModel>()
                .Where(other => other != control)
                .Select(other => other.Name);
            control.Name = resolver.GetUniqueName(control.Name, panel, existingNames);
        }

        /// <summary>
        /// Gets the elements selected along with a control: by default none.
        /// </summary>
        /// <param name="forModel">The control.</param>
        /// <returns>The elements.</returns>
        public virtual IEnumerable<Element> ItemsToAddToSelection(UIModel forModel)
        {
            return Enumerable.Empty<Element>();
        }

        /// <summary>
        /// Gets the elements a control brings into a merge script besides itself: by default the controls grouped with
        /// it (<see cref="GetGroupedControls"/>), which travel with it.
        /// </summary>
        /// <param name="forModel">The control.</param>
        /// <param name="isPrimary">Whether the control is one of those the script was asked for.</param>
        /// <returns>The elements.</returns>
        public virtual IEnumerable<MergeElement> GetItemsToAddToBuilder(UIModel forModel, bool isPrimary)
        {
            return GetGroupedControls(forModel).Select(element => new MergeElement(element));
        }

        /// <summary>
        /// Adds the data that travels with a control to a merge script being built: by default none.
        /// </summary>
        /// <param name="forModel">The control.</param>
        /// <param name="builder">The merge script builder.</param>
        public virtual void AddFusedParameters(UIModel forModel, MergeScriptBuilder builder)
        {
        }

        /// <summary>
        /// Gets the controls grouped with <paramref name="control"/> (the ones that move with it), which merge with it.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>Its grouped controls, or none when it has none or no grouped control information service.</returns>
        public static IEnumerable<Element> GetGroupedControls(UIModel control)
        {
            var groupedControlInfoService = control?.QueryService<IGroupedControlInfoService>().FirstOrDefault();
            var hasGroupedControls = groupedControlInfoService?.GetHasGroupedControlsInfo(control);
            return hasGroupedControls != null ? hasGroupedControls.Controls.OfType<Element>() : Enumerable.Empty<Element>();
        }
    }
}
