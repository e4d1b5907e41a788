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
    }
}
