using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This class is used to update the class's data type property changed enlistment if the method's access scope changes.
    /// </summary>
    internal sealed class MemberFunctionUpdatedBatchRule : BatchRule
    {
        /// <summary>
        /// The override to execute on every item in the transaction.
        /// </summary>
        /// <param name="item">The item being handled.</param>
        /// <param name="context">The context in which the rule is being executed.</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Only a change to the access scope matters here; every other property change on a
            // member function is ignored.
            var memberFunction = item.TargetElement as TypeDefinitionMemberFunction;
            if (memberFunction != null && item.PropertyName == "AccessScope")
            {
                var typeDefinition = memberFunction.TypeDefinition;

                // If the member function resides within a property
                if (typeDefinition == null)
                {
                    // A property accessor has no type definition of its own, so the owning
                    // property's type definition is used instead.
                    var property = memberFunction.Owner as TypeDefinitionMemberProperty;
                    if (property != null)
                    {
                        // If neither path yields a type definition, nothing is enlisted.
                        typeDefinition = property.TypeDefinition;
                    }
                }

                // Update the enlistment's public state
                typeDefinition?.EnlistDataTypePropertyChanged();
            }
        }
    }
}
