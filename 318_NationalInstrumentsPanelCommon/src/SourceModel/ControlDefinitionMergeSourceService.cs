using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A special case merge source service for control definitions that clears catalog markup extensions after applying the merge
    /// </summary>
    public class ControlDefinitionMergeSourceService : PanelMergeSourceService
    {
        #region Overrides
        /// <inheritdoc />
        public override void ProcessItem(UIModel forModel, MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            // The base merge runs first so that any catalog markup extension bindings it
            // introduces exist by the time they are cleared below.
            base.ProcessItem(forModel, resolver, target, startingMergeLocation);
            foreach (var binding in forModel.AllBindingExpressions)
            {
                // We have to clear all catalog markup extensions after applying the merge. We do this by checking all the
                // bindings on the forModel to see if they were bound to catalog markup extensions
                var symbol = binding.Key;
                // Only markup extension bindings are cleared; every other binding kind is left
                // untouched.
                if (binding.Value is MarkupExtensionExpression)
                {
                    forModel.ClearProperty(symbol);
                }
            }
        }
        #endregion
    }
}
