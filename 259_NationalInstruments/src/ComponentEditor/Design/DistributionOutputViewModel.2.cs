/*
 * Wraps a DistributionOutput model for the editor's output commands. Reads, permission checks and
 * writes of attached properties are forwarded to the model, and each write runs inside its own
 * transaction, which is committed once the value is set.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    public class DistributionOutputViewModel : DistributionElementViewModel
    {
        /// <summary>
        /// Creates a new instance of DistributionOutputViewModel
        /// </summary>
        /// <param name="distributionOutput">Distribution output.</param>
        public DistributionOutputViewModel(DistributionOutput distributionOutput)
            : base(distributionOutput)
        {
        }

        public DistributionOutput DistributionOutput => Model as DistributionOutput;

        public T GetAttachedPropertyValue<T>(PropertySymbol propertySymbol) => DistributionOutput.GetAttachedPropertyValue<T>(propertySymbol);

        public void SetAttachedPropertyValue<T>(PropertySymbol propertySymbol, T newValue)
        {
            using (var transaction = DistributionOutput.TransactionManager.BeginTransaction(string.Format("Setting DistributionOutput property: ${0}", propertySymbol.FullyQualifiedName)))
            {
                DistributionOutput.SetAttachedPropertyValue(propertySymbol, newValue);
                // Commit runs only after the set returns; if SetAttachedPropertyValue throws, the
                // using block disposes the transaction without committing it.
                transaction.Commit();
            }
        }
        /// <summary>
        /// DistributionOutputCommand.CanSetCommandHelper calls this first and reads the current
        /// value only when it returns true, so a disallowed property disables the command and its
        /// value is never read.
        /// </summary>
        public bool IsAttachedPropertyAllowed(PropertySymbol propertySymbol) => DistributionOutput.IsAttachedPropertyAllowed(propertySymbol);
    }
}
