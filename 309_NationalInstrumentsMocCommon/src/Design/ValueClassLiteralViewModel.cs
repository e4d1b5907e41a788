/*
 * Presents a value class constant on a diagram. Content builds one ValueClassLiteralControl on
 * first read and reuses it. NineGridRenderData yields four layers in a fixed order: the fixed
 * literal background, the fixed literal foreground, the class content image tinted by a brush
 * derived from DataType, and TypeDefinitionImageData. IconData re-yields those same layers with
 * vertical centring forced, and Generate builds the XAML form of the visual: a stock nine-grid
 * background holding one ValueClassLiteralControl element.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using Resources = NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for value class literal constant common to the data flow and control flow palettes.
    /// </summary>
    public class ValueClassLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {
        /// <summary>
        /// Stays null until Content is first read; after that every read returns this same
        /// instance.
        /// </summary>
        private ValueClassLiteralControl _classControl;
        private readonly string _resourcePath = 
            @"Resources/Diagram/Constants/ValueClassLiteralConstant.xml";

        /// <summary>
        /// Constructs a ValueClassLiteralViewModel
        /// </summary>
        /// <param name="model">Literal model</param>
        public ValueClassLiteralViewModel(ILiteralModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets an object that contains the content data.
        /// </summary>
        /// <returns>Returns value class control.</returns>
        public override object Content
        {
            get
            {
                if (_classControl == null)
                {
                    _classControl = new ValueClassLiteralControl();
                    // Raised only on the read that creates the control; later reads return the
                    // cached control and raise nothing.
                    NotifyPropertyChanged(nameof(DataType));
                }

                return _classControl;
            }
        }

        /// <summary>
        /// Render data of the icon.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // Each read of IconData runs a new enumeration of NineGridRenderData, so the
                // layers keep that property's order.
                foreach (var data in NineGridRenderData)
                {
                    // Alignment is set on the yielded object itself before it is passed on, so
                    // every icon layer is vertically centred whatever NineGridRenderData set.
                    data.VerticalAlignment = VerticalAlignment.Center;
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Gets path of the foreground resource.
        /// </summary>
        public override string ForegroundResourcePath
        {
            // Uses the shared fixed literal foreground path, the same one the fixed foreground
            // layer in NineGridRenderData is built from.
            get { return FixedLiteralForegroundResourcePath; }
        }

        /// <summary>
        /// Get required nine grid data to render the visual.
        /// </summary>
        /// <returns>Enumeration of nine grid data.</returns>
        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                yield return this.GetFixedLiteralBackgroundImageData();
                yield return this.GetFixedLiteralForegroundImageData();
                // This third layer is the class content image; its mask brush is looked up from
                // the current DataType on each enumeration, so the tint follows the constant's
                // type.
                var x = this.GetContentImageData("ClassConstantForegroundImage");
                x.MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, DataType);
                yield return x;
                // Yielded on every enumeration, with no check on whether the element is connected
                // to a type definition.
                yield return TypeDefinitionImageData;
            }
        }

        private NineGridData Border
        {
            get
            {
                var border = new ViewModelImageData(this);
                border.HorizontalAlignment = HorizontalAlignment.Stretch;
                border.VerticalAlignment = VerticalAlignment.Stretch;
                border.Slicing = LiteralLayoutData.BackgroundSlicing;
                border.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "OuterBorder;" + _resourcePath);
                return border;
            }
        }

        private NineGridData Background
        {
            get
            {
                var data = new ViewModelImageData(this);
                data.HorizontalAlignment = HorizontalAlignment.Stretch;
                data.VerticalAlignment = VerticalAlignment.Stretch;
                data.Slicing = LiteralLayoutData.BackgroundSlicing;
                data.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "Background;" + _resourcePath);
                return data;
            }
        }

        private NineGridData ClassMask
        {
            get
            {
                var data = new ViewModelImageData(this);
                data.HorizontalAlignment = HorizontalAlignment.Stretch;
                data.VerticalAlignment = VerticalAlignment.Stretch;
                data.Slicing = LiteralLayoutData.BackgroundSlicing;
                data.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "ClassMask;" + _resourcePath);
                data.MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(this, DataType).SolidColor;
                return data;
            }
        }

        /// <summary>
        /// Generates xaml for custom element in constant visual
        /// </summary>
        /// <param name="valueBinding">Binding to literal.</param>
        /// <returns>XamlElement for constant visual.</returns>
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            // outer background
            var background = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));

            // class control
            var variantControl = XamlGenerationHelper.CreateTypelessElementForType(typeof(ValueClassLiteralControl));
            // The control element is the only child added to the background element.
            background.ContentObjects.Add(variantControl);

            // The outer background is returned, so the caller gets the whole two-level tree.
            return background;
        }
    }
}
