/*
 * Draws a to-complex-fixed-point node as a stretched bullet with an image and keeps a text form of
 * its complex fixed-point type. The constructor sets a default configuration, then observes the
 * model's ComplexFixedPoint element. A DataType notification only sets a flag and asks for
 * user-modification completion. UserModificationComplete then refreshes the text from the current
 * data type. Warning overlay glyphs are removed from the node's glyphs.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    public class ToComplexFixedPointViewModel : NodeViewModel
    {
        /// <summary>
        /// Set by DataType notifications and cleared when the text is refreshed, so several changes
        /// before completion cause one refresh.
        /// </summary>
        private bool _dataTypeChanged;
        private string _cfxpConfiguration;
        ToComplexFixedPoint _model;

        public ToComplexFixedPointViewModel(ToComplexFixedPoint model) : base(model)
        {
            // This default text stays until a complex fixed-point data type is seen.
            ComplexFixedPointConfiguration = PFTypes.Factory.MakeComplexFixedPoint(true, 16, 16).ToString();
            // _model must be assigned before AddListeners, which reads _model.ComplexFixedPoint.
            _model = model;
            AddListeners(model);
        }
        
        public string ComplexFixedPointConfiguration
        {
            get { return _cfxpConfiguration; }
            private set
            {
                _cfxpConfiguration = value;
                NotifyPropertyChanged("ComplexFixedPointConfiguration");
            }
        }

        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();
            if(_dataTypeChanged)
            {
                NotifyDataTypeChanged();
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == "DataType")
            {
                _dataTypeChanged = true;
                // The text refresh is deferred to UserModificationComplete instead of happening
                // here.
                NeedUserModificationComplete();
            }
        }

        private void AddListeners(Element element)
        {
            // Observing ComplexFixedPoint routes its DataType changes into ModelPropertyChanged.
            NotificationManager.AddObserver(_model.ComplexFixedPoint, this);
        }

        private void NotifyDataTypeChanged()
        {
            // The flag is cleared first, so a later change sets it again.
            _dataTypeChanged = false;
            // A data type that is not a complex fixed point leaves the previous text in place.
            if (_model.ComplexFixedPoint.DataType.IsAnyComplexFixedPoint())
            {
                var cfxp = _model.ComplexFixedPoint.DataType;
                ComplexFixedPointConfiguration = cfxp.ToString();
            }
        }

        public override IEnumerable<RenderData> RenderData
        {
            get 
            {
				NineGridData backgroundOval = StockAssets.GetPrimitiveBullet(this);
	            backgroundOval.Stretch = System.Windows.Media.Stretch.Fill;
                ((RenderData)backgroundOval).HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                ((RenderData)backgroundOval).VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
	            yield return backgroundOval;

                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ToComplexFixedPoint")
                };
            }
        }

	    protected override void CreateGlyphData(RenderDataCollection renderDataCollection)
	    {
		    base.CreateGlyphData(renderDataCollection);
		    // Only warning overlay glyphs are removed; every other glyph from the base stays.
		    renderDataCollection.RemoveWhere(c => c is NineGridGlyphData && ((NineGridGlyphData)c).GlyphType == GlyphType.WarningOverlay);
	    }
    }
}
