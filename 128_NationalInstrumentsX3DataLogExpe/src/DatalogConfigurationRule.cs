/*
 * Looks at each batch of model transactions and asks the owning DataLogExperimentDataService to
 * recompute its axes when one of three things happens: a port configuration is added, a selected
 * hardware, mode, port or plot colour property changes, or a data set's vertical axis changes. MEF
 * exports the rule for the DataLogExperiment model and creates a new instance per import. The
 * checks run in a fixed order and return at the first match. So one batch triggers at most one
 * UpdateAxes call, on the service found from the first matching transaction.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    [Export(typeof(ModelBatchRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("ModelName", "DataLogExperiment")]
    public class DatalogConfigurationRule : ModelBatchRule
    {
        /// <summary>
        /// Always reports NoErrors; the rule only triggers an axis refresh and never rejects a
        /// batch.
        /// </summary>
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            HandleConfigurationChange(transactions);
            return TransactionResultStatus.NoErrors;
        }

        private static void HandleConfigurationChange(List<TransactionItem> transactions)
        {
            // Figure out if any ports are being added to a hardware item, and update
            // for that scenario
            List<ParentChildTransactionItem> portConfigurationsAdded = transactions.OfType<ParentChildTransactionItem>()
                .Where(t => t.TargetElement is DatalogExpPortConfigInfo && t.ChangeType == ParentChildChangeType.ElementAdded).ToList();
            if (portConfigurationsAdded.Count > 0)
            {
                // The added config's old parent is assumed to sit directly under the service, so
                // the cast needs that two-level hierarchy.
                DataLogExperimentDataService service = (DataLogExperimentDataService)portConfigurationsAdded[0].OldParent.Parent;
                service.UpdateAxes();
                return;
            }

            // figure out if any config properties are changes so ports can be updated
            var propertiesICareAbout = new[] { "SelectedHardware", "SelectedMode", "SelectedPort", "SelectedPlotColor" };
            // Distinct uses the item type's own equality; only whether the list is empty and its
            // first item affect the outcome.
            List<PropertyTransactionItem> propertiesChanges = transactions.OfType<PropertyTransactionItem>()
                .Where(a => propertiesICareAbout.Contains(a.PropertyName)).Distinct().ToList();
            if (propertiesChanges.Count > 0)
            {
                // Only the first matching change locates the service. Its target must be a
                // DatalogExpPortConfigInfo two levels below the service, or the casts throw.
                DataLogExperimentDataService service = (DataLogExperimentDataService)((DatalogExpPortConfigInfo)propertiesChanges[0].TargetElement).Parent.Parent;
                service.UpdateAxes();
                return;
            }

            // figure out if any config properties are changes so ports can be updated
            var propertiesICareAboutAlso = new[] { "VerticalAxisID" };
            List<PropertyTransactionItem> axisChanges = transactions.OfType<PropertyTransactionItem>()
                .Where(a => propertiesICareAboutAlso.Contains(a.PropertyName)).Distinct().ToList();
            if (axisChanges.Count > 0)
            {
                // A data set sits one level below the service, unlike port configs, so only one
                // Parent step is taken here.
                DataLogExperimentDataService service = (DataLogExperimentDataService)((DatalogDataSet)axisChanges[0].TargetElement).Parent;
                service.UpdateAxes();
                return;
            }
        }
    }
}
