using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for RankAdaptive nodes.
    /// </summary>
    public class RankAdaptiveViewModel<T> : NodeViewModel where T : NationalInstruments.SourceModel.Node, IRankAdaptiveNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RankAdaptiveViewModel{T}"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public RankAdaptiveViewModel(T element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>The model.</value>
        public T Model
        {
            // Element must be a T, because the constructor accepts only T; Rebind to another
            // element type would make this cast fail.
            get { return (T)Element; }
        }

        /// <summary>
        /// Gets the rank.
        /// </summary>
        /// <value>The rank.</value>
        public int Rank
        {
            // The rank is read live from the model, so bindings only need the change notification
            // below.
            get { return Model.Rank; }
        }

        /// <summary>
        /// Models the property changed.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="transactionItem">The transaction item.</param>
        /// <seealso cref="NationalInstruments.SourceModel.IModelObserver"/>
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The model's "Rank" change is forwarded under the same name so bindings to the view
            // model's Rank refresh.
            if (propertyName == "Rank")
            {
                NotifyPropertyChanged("Rank");
            }
        }
    }
}
