using NationalInstruments.SourceModel;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Keeps a <see cref="PackageDependenciesDefinition"/>'s application package dependency in step with its components:
    /// when a transaction takes the application content out of the definition by another way than
    /// <see cref="PackageDependenciesDefinition.RemoveApplicationPackageDependencyContent"/> (removing it as one of the
    /// dependency contents), the definition lets go of it too, in the same transaction.
    /// </summary>
    internal sealed class ApplicationPackageDependencyBatchRule : BatchRule
    {
        private readonly PackageDependenciesDefinition _definition;

        /// <summary>
        /// Creates the rule of a definition.
        /// </summary>
        /// <param name="definition">The definition.</param>
        public ApplicationPackageDependencyBatchRule(PackageDependenciesDefinition definition)
        {
            _definition = definition;
        }

        /// <inheritdoc />
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            var ownerItem = item as OwnerComponentTransactionItem;
            var applicationContent = _definition.ApplicationPackageDependencyContent;
            if (ownerItem != null && applicationContent != null && ownerItem.TargetElement == applicationContent
                && ownerItem.OldOwner == _definition && applicationContent.Owner != _definition)
            {
                _definition.RemoveApplicationPackageDependencyContent();
            }
        }
    }
}
