using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Abstract batch rule for ensuring that an analog input channel has a valid filter configuration
    /// </summary>
    internal abstract class FilterInitializeBatchRule : BatchRule
    {
        /// <summary>
        /// Directly initializes the filter for the target analog input model from the given source analog input model
        /// </summary>
        protected abstract void InitializeFilterForTargetFromSourceAnalogInputModel(AnalogInputModel targetAnalogInputModel, AnalogInputModel sourceAnalogInputModel);

        #region BatchRule Method Overrides

        /// <inheritdoc />
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // Runs in both passes so a channel inserted late in the transaction still gets its
            // filter initialized before validation finishes.
            return ModelBatchRuleExecuteLevels.PreValidate | ModelBatchRuleExecuteLevels.Validate;
        }

        /// <inheritdoc />
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Only insertions of an analog input component into an analog input channel matter;
            // property changes are handled by the synchronize rule.
            var addedAnalogInputModel = item.AsComponentInsert<AnalogInputModel, AnalogInputChannelModel>();
            if (addedAnalogInputModel == null || !addedAnalogInputModel.SupportsFiltering)
            {
                return;
            }

            // We do not need to initialize the filtering if there is no module involved.
            if (!addedAnalogInputModel.RequiresFilterSynchronization)
                return;

            // Retrieve the module that owns our system
            var parentModule = addedAnalogInputModel.GetFirstAncestorOfType<DAQmxModuleModel>();
            if (parentModule == null)
            {
                return;
            }

            // The new model is excluded so it cannot serve as its own template, and unconfigured
            // adapters are skipped because their filter settings are not meaningful.
            var existingAnalogInputModels = parentModule.InputChannelAdapters
                .Where(ca => ca.Configured)
                .Select(ca => ca.InputChannelModel.InputModel)
                .OfType<AnalogInputModel>()
                .Where(a => a != addedAnalogInputModel)
                .ToList();

            // If we don't currently have an existing configured analog input, then there is nothing to do here.
            if (existingAnalogInputModels.IsEmpty())
            {
                return;
            }

            // NOTE: Filter configurations should be the same for every AnalogInputModel on a given module.
            //       In the case that it is not, we prefer a mismatched filter config over the ElseOfType case
            //       due to the fact that the filter is most often configured on a per module basis.
            var templateModel = existingAnalogInputModels.FirstOrDefault(a => !a.FilterModel.IsEquivalentFilter(addedAnalogInputModel.FilterModel)) // Use the first mismatched config, if there is one...
                ?? existingAnalogInputModels.First();                                                                              // Otherwise, use the existing configured model.

            // The subclass decides which filter fields are copied; this rule only picks the
            // source.
            InitializeFilterForTargetFromSourceAnalogInputModel(addedAnalogInputModel, templateModel);
        }
        
        #endregion
    }
}
