using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using System;
using System.Text;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// A batch rule factory class that returns PropertiesBatchRule to create batch rules during the transactions.
    /// The batch rule is called whenever properties of sensor models, like notes serial is modified.
    /// </summary>
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class PropertiesBatchRuleFactory : BatchRuleFactory<PropertiesBatchRule>
    {
    }

    /// <summary>
    /// A custom batch rule that propagates the changes from notes, user serial, teds properties to properties. 
    /// </summary>
    internal class PropertiesBatchRule : BatchRule
    {
        /// <summary>
        /// If the scaling batch rule is enabled, it will execute after the binding and property changed rules.
        /// </summary>
        /// <param name="context">A <see cref="IRuleInitializeContext"/> used to initialize the batch rule.</param>
        /// <returns>A <see cref="ModelBatchRuleExecuteLevels"/>.</returns>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.ModelValidation;
        }

        /// <summary>
        /// Executes the batch rule for a given transaction item.
        /// </summary>
        /// <param name="item">The <see cref="TransactionItem"/> being processed by the rule.</param>
        /// <param name="context">A <see cref="IRuleExecuteContext"/> that provides information on the levels that are being validated and the stage in which the stage was initialized.</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Ignore the rule if the element is not sensor model.
            var sensorModel = item.TargetElement as SensorModel;
            // Properties is built only for sensor models; other targets fall through untouched.
            if (sensorModel == null)
            {
                return;
            }

            // Check the conditions and update the properties of sensor model.
            if (item.PropertyName == nameof(SensorModel.UserSerialNumber)
                || item.PropertyName == nameof(SensorModel.Notes)
                || item.PropertyName == nameof(SensorModel.TedsProperties))
            {
                // The summary is rebuilt from scratch each time, so clearing a field removes its
                // line instead of leaving stale text.
                var result = new StringBuilder();

                // Blank or whitespace-only fields add no line, so an all-empty sensor gets an
                // empty Properties string.
                if (!string.IsNullOrWhiteSpace(sensorModel.UserSerialNumber))
                {
                    result.AppendLine(LocalizedStrings.SerialNumberTag + sensorModel.UserSerialNumber);
                }

                if (!string.IsNullOrWhiteSpace(sensorModel.Notes))
                {
                    result.AppendLine(LocalizedStrings.NotesTag + sensorModel.Notes);
                }

                if (!string.IsNullOrWhiteSpace(sensorModel.TedsProperties))
                {
                    // The TEDS tag sits on its own line because the TEDS text may itself span
                    // several lines.
                    result.AppendLine(LocalizedStrings.TedsPropertiesTag);
                    result.AppendLine(sensorModel.TedsProperties);
                }

                // TrimEnd drops the newline left by the last AppendLine, so Properties never ends
                // with a line break.
                sensorModel.Properties = result.ToString().TrimEnd();
            }
        }
    }
}
