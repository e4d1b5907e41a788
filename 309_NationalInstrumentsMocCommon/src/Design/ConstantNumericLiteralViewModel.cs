using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.SourceModel;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Represents the view model of numeric constants.
    /// </summary>
    public class ConstantNumericLiteralViewModel : NumericLiteralViewModel
    {
        /// <summary>
        /// Creates a new ConstantViewModel.
        /// </summary>
        /// <param name="literal">The underlying literal model.</param>
        public ConstantNumericLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
        }

        /// <summary>
        /// Create a custom visual for this literal model; one that has a border and text color to surround the text.
        /// </summary>
        /// <param name="parent">The parent</param>
        /// <returns>The control</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new FramedLiteralDiagramControl();
        }

        /// <summary>
        /// Always return false so this constant is not resizeable.
        /// </summary>
        public override bool ResizableInsideArray
        {
            get { return false; }
        }

        /// <summary>
        /// Create the content
        /// </summary>
        public override object Content => null;

        /// <inheritdoc />
        protected override string ResourcePath => LocalizationHelpers.NotLocalized("Resources/Diagram/Constants/") + CreatedWithFacade;

        /// <summary>
        /// Create the render data.
        /// </summary>
        public override IEnumerable<RenderData> RenderData => NineGridRenderData;

        /// <summary>
        /// Create the nine grid render data for the view of this constant.
        /// </summary>
        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                var background = new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/ConstantLiteralBackground") };
                background.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                background.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                background.Slicing = LiteralLayoutData.BackgroundSlicing;
                yield return background;

                // Slashes and asterisks are passed through ReplaceSlashAndAsterisk before the
                // facade name is used in the resource path.
                var mask = new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), @"Resources/Diagram/Constants/" + CreatedWithFacade.ReplaceSlashAndAsterisk()) };
                mask.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                mask.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                yield return mask;

                var foregroundMask = new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/LiteralForegroundMaskWithSideColor"), MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, DataType) };
                foregroundMask.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                foregroundMask.Slicing = LiteralLayoutData.LiteralMaskSlicing;
                yield return foregroundMask;

                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                    yield return CreateTypeDefinitionViewModelImageData(this);
            }
        }

        /// <inheritdoc /> 
        public override PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            // Integer ops currently don't execute on doubles so we need to detect when
            // the user chose a double or single rep and just keep the current setting instead.
            // Just changing color won't result in an edit to the model.
            var valritor = dataTypeOption.DataType;
            // Choosing double or single reports a match with the current type, so only the color
            // changes and the model is not edited; every other option derives from the property
            // type.
            if (valritor.IsDouble() || valritor.IsSingle())
                return PropertyTypeCompatibility.MatchesPropertyType;
            return PropertyTypeCompatibility.DerivesFromPropertyType;
        }

        /// <summary>
        /// Generate XAML markup that represents how to bind to or instantiate
        /// an instance of the viewModel.
        /// </summary>
        /// <param name="valueBinding">MarkupExtension to use for value bindings.</param>
        /// <returns>A XamlElement which can be used to construct this view model.</returns>
        public override TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            var element = XamlGenerationHelper.CreateTypelessElementForType(typeof(FramedLiteralDiagramControl));
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(element, new NameWithNamespace("BindableViewModel", string.Empty), string.Empty);
            return element;
        }

        /// <summary>
        /// The constant, used inside an array constant doesn't support all the data types.
        /// </summary>
        public override bool IsArrayable
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // An empty string is passed as the help key for this node's context help.
            SetService<IContextHelpNodeVisualService>(new DefaultContextHelpVisualService(string.Empty, this));
        }
    }
}
