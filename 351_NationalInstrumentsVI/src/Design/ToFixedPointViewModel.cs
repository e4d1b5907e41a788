/*
 * Shows a To Fixed Point node on the diagram and keeps a text label of its output fixed-point type
 * current. The constructor seeds the label with a default type and registers this view model as an
 * observer of the model's output terminal. A DataType change reported through ModelPropertyChanged
 * only sets a flag and asks for a user-modification-complete pass. That pass then reads the
 * terminal's type and updates FixedPointConfiguration. Rendering draws a stretched primitive
 * bullet under a centered node image and strips the node-label glyph.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using Terminal = NationalInstruments.SourceModel.Terminal;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides an editor exposure to ToFixedPoint instances
    /// </summary>
    public class ToFixedPointViewModel : NodeViewModel
    {
        #region Data

        /// <summary>
        /// Set when the output terminal reports a DataType change and cleared when the label is
        /// refreshed, so several changes in one edit cause a single refresh.
        /// </summary>
        private bool _dataTypeChanged = false;
        private string _fixedPointConfiguration;
        private ToFixedPoint _model;

        #endregion

        #region Constructors


        /// <summary>
        /// Constructs a new ToFixedPointViewModel from an existing ToFixedPoint
        /// </summary>
        /// <param name="model">The ToFixedPoint from which to construct</param>
        public ToFixedPointViewModel(ToFixedPoint model) : base((Node)model)
        {
            // Default label shown until the output terminal carries a real fixed-point type; the
            // property setter raises a change notification for it.
            FixedPointConfiguration = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, 32u, 16).ToString();
            // _model must be assigned before AddListeners, which reads _model.ValueOutTerminal and
            // not its own argument.
            _model = model;
            AddListeners(model);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets fixed point format notation of the configured fixed point data type.
        /// </summary>
        public string FixedPointConfiguration
        {
            get => _fixedPointConfiguration;
            private set
            {
                _fixedPointConfiguration = value;
                NotifyPropertyChanged(nameof(FixedPointConfiguration));
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// If data type is changed, refresh the bullet configuration label.
        /// </summary>
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();

            // Runs the refresh only when a DataType change arrived since the last pass; other
            // edits leave the label alone.
            if (_dataTypeChanged)
            {
                NotifyDataTypeChanged();
            }
        }


        /// <summary>
        /// Monitors notification messages from the model for property changes
        /// </summary>
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement,
            string propertyName,
            NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == "DataType")
            {
                // The refresh is deferred instead of done here, so the terminal's type is read
                // once the modification has finished.
                _dataTypeChanged = true;
                NeedUserModificationComplete();
            }
        }

        private void AddListeners(Element element)
        {
            NotificationManager.AddObserver(_model.ValueOutTerminal, this);
        }

        void NotifyDataTypeChanged()
        {
            // The flag is cleared first, so a non-fixed-point type still ends the pending refresh;
            // in that case the label keeps its previous text.
            _dataTypeChanged = false;
            if (((Terminal)_model.ValueOutTerminal).DataType.IsAnyRealFixedPoint())
            {
                var fixedPointType = ((Terminal)_model.ValueOutTerminal).DataType;
                FixedPointConfiguration = fixedPointType.ToString();
            }
        }

        #endregion

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Items are yielded in drawing order: the bullet stretched to the node's full
                // bounds, then the node image centered over it.
                var primitiveBullet = StockAssets.GetPrimitiveBullet(this);
                primitiveBullet.Stretch = System.Windows.Media.Stretch.Fill;
                primitiveBullet.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                primitiveBullet.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                yield return primitiveBullet;
                var imageData = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ToFixedPoint")
                };
                imageData.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                yield return imageData;
            }
        }

        /// <summary>
        /// Removes NodeLabel glyph decorations.
        /// </summary>
        /// <param name="renderDataCollection">The collection containing our _RenderData.</param>
        protected override void CreateGlyphData(RenderDataCollection renderDataCollection)
        {
            base.CreateGlyphData(renderDataCollection);
            // Runs after the base call so the node-label glyph it added is removed; other glyphs
            // are kept.
            renderDataCollection.RemoveWhere(c => c is NineGridGlyphData glyphData &&
                glyphData.GlyphType == GlyphType.NodeLabel);
        }
    }
}
