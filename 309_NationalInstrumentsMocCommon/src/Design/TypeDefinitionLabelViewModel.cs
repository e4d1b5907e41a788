using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Secondary element view model for the label of a type definition.
    /// </summary>
    public class TypeDefinitionLabelViewModel : SecondaryElementViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">The model element exposing this view model.</param>
        /// <param name="primaryViewModel">The parent view model to this secondary element view model.</param>
        public TypeDefinitionLabelViewModel(Element model, IElementViewModel primaryViewModel) : base(model, primaryViewModel)
        {
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // Text editing of the label is routed to the primary view model, so the label edits
            // the type definition rather than its own text.
            if (typeof(T) == typeof(ITextEditable))
            {
                var result = TypeDefinitionTextEditable.CreateIfNeeded(PrimaryViewModel);
                if (result != null)
                {
                    // If the editable is not of type T, the cast yields null and a result wrapping
                    // null is returned.
                    return new QueryResult<T>(result as T);
                }
            }

            // With no editable created, or any other service requested, the base lookup is used.
            return base.QueryService<T>();
        }

    }
}
