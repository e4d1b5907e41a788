using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.CommonModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a multiply/accumulate element in the diagram
    /// </summary>
    public class MultiplyAccumulateViewModel : NodeViewModel
    {
        /// <summary>Gets the associated MultiplyAccumulateNode node.</summary>
        /// <value>The MultiplyAccumulateNode node.</value>
        public MultiplyAccumulate MultiplyAccumulateNode
        {
            get { return (MultiplyAccumulate)Element; }
        }

        /// <summary>
        /// Multiply/accumulator accumulator mode. Can be set to either Add or Subtract
        /// </summary>
        public AccumulatorMode AccumulatorMode
        {
            get
            {
                // The value is read through GetProperty rather than straight from the node, and
                // cast to AccumulatorMode.
                return (AccumulatorMode)GetProperty<MultiplyAccumulate>(e => e.AccumulatorMode);  
            }
            set
            {
                // Writing the current value again is skipped, so no empty user transaction is
                // opened and the undo stack gets no no-op entry.
                if (MultiplyAccumulateNode.AccumulatorMode != value)
                {
                    using (IActiveTransaction transaction = (MultiplyAccumulateNode).
                        TransactionManager.BeginTransaction("accumulator mode changed", TransactionPurpose.User))
                    {
                        // The change is made inside a User-purpose transaction, which makes it one
                        // undoable step. Without the Commit call the change does not take effect.
                        Execute<MultiplyAccumulate>(model => model.AccumulatorMode = value);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Initializes an instance of <see cref="MultiplyAccumulateViewModel" /> class
        /// using the specified MAC model.
        /// </summary>
        /// <param name="model">MAC model element proxied by the view-model.</param>
        public MultiplyAccumulateViewModel(MultiplyAccumulate model)
            : base(model)
        {
        }

        /// <summary>Gets the data bound to canvas to render the element.
        /// View-models for standard elements will override this property to
        /// customize their apparence.</summary>
        /// <seealso cref="M:ViewModelBase.Invalidate(RenderValidation)"/>
        /// <seealso cref="M:ViewModelBase.InvalidateRender"/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Subtract is the fallback image, so any mode other than Add is drawn as Subtract.
                ResourceUri uri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/MultiplyAccumulateSubtract");
                if (MultiplyAccumulateNode.AccumulatorMode == AccumulatorMode.Add)
                {
                    uri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/MultiplyAccumulateAdd");
                }
                // Default render data should defines the base of the node icon.
                yield return StockAssets.GetPrimitiveRectangle(this);

                // This is the foreground image of the node
                yield return new ViewModelImageData(this) { ImageUri = uri };
            }
        }

        /// <summary>
        /// Process a change in the model element's property.
        /// </summary>
        /// <param name="modelElement">The model element that changed.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">The transaction item representing the changes to the model elements.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
                                                  TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only AccumulatorMode changes trigger a redraw and a notification. The redraw swaps
            // the Add or Subtract image, and the notification refreshes bindings to the
            // AccumulatorMode property.
            if (propertyName == "AccumulatorMode")
            {
                InvalidateRender();
                NotifyPropertyChanged(propertyName);
            }
        }
    }
}
