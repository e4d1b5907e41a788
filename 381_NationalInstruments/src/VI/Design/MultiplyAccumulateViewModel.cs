/*
 * Draws a multiply-accumulate node and lets its accumulator mode be read and changed. The node's
 * AccumulatorMode picks one of two images: MultiplyAndAdd shows the add image and every other mode
 * shows the subtract image. The AccumulatorMode setter writes to the model inside a transaction.
 * When the model reports an AccumulatorMode change, ModelPropertyChanged redraws the node and
 * raises the property for bindings, so the image and any bound control follow the model.
 */
using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.VI.CommonModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    public class MultiplyAccumulateViewModel : NodeViewModel
    {
        /// <summary>
        /// Gets the node represented by the view model.
        /// </summary>
        /// <value>The node.</value>
        public MultiplyAccumulate MultiplyAccumulateNode
        {
            get
            {
                // The cast throws InvalidCastException if Element is not a MultiplyAccumulate.
                return (MultiplyAccumulate)Element;
            }
        }

        public AccumulatorMode AccumulatorMode
        {
            get
            {
                // The value is read through GetProperty on the model type and cast back to
                // AccumulatorMode.
                return (AccumulatorMode)GetProperty<MultiplyAccumulate>(e => e.AccumulatorMode);
            }
            set
            {
                // Assigning the mode the node already has opens no transaction and raises no
                // change.
                if (MultiplyAccumulateNode.AccumulatorMode != value)
                {
                    using (var transaction = this.MultiplyAccumulateNode.TransactionManager.BeginTransaction("accumulator mode changed", TransactionPurpose.Other))
                    {
                        Execute<MultiplyAccumulate>(model => model.AccumulatorMode = value);
                        // Commit is called before the using block disposes the transaction.
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiplyAccumulateViewModel"/> class.
        /// </summary>
        /// <param name="model">Function node.</param>
        public MultiplyAccumulateViewModel(MultiplyAccumulate model)
            : base(model)
        {
        }

        public override IEnumerable<RenderData> RenderData
        {
            get 
            {
                // The subtract image is the default, so any mode other than MultiplyAndAdd keeps
                // it.
                var imageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/MultiplyAccumulateSubtract");
                if (MultiplyAccumulateNode.AccumulatorMode == AccumulatorMode.MultiplyAndAdd)
                {
                    imageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/MultiplyAccumulateAdd");
                }

                // The primitive rectangle is yielded before the mode image.
                yield return NationalInstruments.Design.StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = imageUri
                };
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // The name is compared as a plain string, so it must match the model's property name
            // exactly.
            if (propertyName == "AccumulatorMode")
            {
                InvalidateRender();
                NotifyPropertyChanged(propertyName);
            }
        }
    }
}
