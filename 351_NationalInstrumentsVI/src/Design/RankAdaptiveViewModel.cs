using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.Restricted;
using NationalInstruments.Dfir;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for Nodes that support the IRankAdaptive interface
    /// </summary>
    /// <typeparam name="T">The model type of this ViewModel</typeparam>
    public class RankAdaptiveViewModel<T> : NodeViewModel
        where T : NationalInstruments.SourceModel.Node, IRankAdaptiveNode
    {
        /// <summary>
        /// Constructs an instance of <see cref="NationalInstruments.VI.Design.RankAdaptiveViewModel{T}"/>
        /// </summary>
        /// <param name="element">Element whose View Model is being created.</param>
        public RankAdaptiveViewModel(T element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns the model backing this View Model.
        /// </summary>
        public new T Model
        {
            // The cast cannot fail because the constructor only accepts T.
            get { return (T)base.Element; }
        }

        /// <summary>
        /// The rank of this View Model.
        /// </summary>
        public int Rank
        {
            get
            {
                return Model.Rank;
            }
        }

        /// <summary>
        /// Handler for PropertyChanged events on our model. Will forward certain property changes
        /// to any listeners.
        /// </summary>
        /// <param name="modelElement">model whose property has changed</param>
        /// <param name="propertyName">name of property that changed</param>
        /// <param name="transactionItem">transaction on the model</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Rank is read through from the model, so its change must be forwarded for bindings on
            // this view model to refresh.
            if (propertyName == "Rank")
            {
                NotifyPropertyChanged("Rank");
            }
        }
    }
}
