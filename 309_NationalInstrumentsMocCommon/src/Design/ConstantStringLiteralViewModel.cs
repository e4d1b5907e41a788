using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A string literal view model customized for the Constants to get the required look.
    /// </summary>
    public class ConstantStringLiteralViewModel : StringLiteralViewModel
    {
        /// <summary>
        /// A string literal view model customized for the Constants to get the required look.
        /// </summary>
        /// <param name="literal">the string model</param>
        public ConstantStringLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
        }

        /// <summary>
        /// Always return false so the constant is not resizeable.
        /// </summary>
        public override bool Resizable
        {
            // Resizing is turned off both here and inside arrays, so the framed size is never
            // changed by the user.
            get { return false; }
        }

        /// <summary>
        /// Always return false so the constant is not resizeable.
        /// </summary>
        public override bool ResizableInsideArray
        {
            get { return false; }
        }

        /// <summary>
        /// Create a custom visual for this literal model; one that has a border and text color to surround the text.
        /// </summary>
        /// <param name="parent">the parent</param>
        /// <returns>the control</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // This framed control must match the element type produced by Generate, so both paths
            // give the same visual.
            return new FramedLiteralDiagramControl();
        }

        /// <summary>
        /// Create the content
        /// </summary>
        public override object Content => null;

        /// <summary>
        /// Create the RenderData for the view of this constant.
        /// </summary>
        public override IEnumerable<RenderData> RenderData => NineGridRenderData;

        /// <summary>
        /// Create the NineGridRenderData for the view of this CompositeConstant.
        /// </summary>
        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                // The background stretches under nine-grid slicing, so its corners keep their size
                // whatever the width.
                var background = new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/ConstantLiteralBackground") };
                background.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                background.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                background.Slicing = LiteralLayoutData.BackgroundSlicing;
                yield return background;

                // The centered image is picked by the facade name, so each facade needs a matching
                // resource under this folder.
                var mask = new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/" + CreatedWithFacade) };
                mask.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                mask.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                yield return mask;

                // The side color comes from the data type brush, so the frame color follows the
                // constant's type.
                var foregroundMask = new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/LiteralForegroundMaskWithSideColor"), MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, DataType) };
                foregroundMask.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                foregroundMask.Slicing = LiteralLayoutData.LiteralMaskSlicing;
                yield return foregroundMask;

                // The type-definition image is added only when the element is connected to a type
                // definition.
                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                    yield return CreateTypeDefinitionViewModelImageData(this);
            }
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
            // Binds through BindableViewModel on the framed control instead of using the value
            // binding passed in.
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(element, new NameWithNamespace("BindableViewModel", string.Empty), string.Empty);
            return element;
        }

        /// <summary>
        /// Create the configuration options for Constants.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // Layout is not offered for constants.
                context.Remove(ConfigurationPaneCommands.LayoutGroupCommand);
            }
        }

        /// <summary>
        /// The constant, used inside an array constant doesn't support all the data types.
        /// </summary>
        public override bool IsArrayable
        {
            // Returning false keeps this constant out of array constants.
            get { return false; }
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            SetService<IContextHelpNodeVisualService>(new DefaultContextHelpVisualService(string.Empty, this));
        }
    }
}
