using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Factory responsible for creating batch rules for <see cref="ArrayViewerModelBatchRule"/>.
    /// </summary>
    [ExportBatchRuleFactory(typeof(Definition))]
    public sealed class ArrayViewerModelBatchRuleFactory : BatchRuleFactory<ArrayViewerModelBatchRule>
    {
        #region BatchRuleFactory<ArrayViewerModelBatchRule> Member

        /// <summary>
        /// Perform a check to see if this factory can create rules for the given definition.
        /// </summary>
        /// <param name="definition">The definition to inspect.</param>
        /// <returns>True if the definition has a root panel specified, otherwise false.</returns>
        protected override bool CanBind(Definition definition)
        {
            // Definitions without a root panel get no rule instance, so array viewers outside a
            // panel are never synced by this rule.
            return RootPanelHelpers.HasRootPanel(definition);
        }

        #endregion BatchRuleFactory<ArrayViewerModelBatchRule> Members
    }
}
