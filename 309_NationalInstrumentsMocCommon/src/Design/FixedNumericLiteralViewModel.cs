using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model of a fixed numeric constant (a math or physics constant such as Pi or the speed of light): a framed
    /// literal that shows the constant's image instead of its value, is not resizable and can't be arrayed. Its format
    /// settings are hidden (see <see cref="NumericLiteralViewModel"/>). Written new: declared in no part; the facade view
    /// model provider creates it for the fixed numeric constants, as <see cref="FixedStringLiteralViewModel"/> for the
    /// fixed string constants.
    /// </summary>
    public class FixedNumericLiteralViewModel : NumericLiteralViewModel
    {
        /// <summary>
        /// Constructs the view model of a fixed numeric constant; its placement and size follow the node owning it.
        /// </summary>
        /// <param name="literal">The literal model element that this will represent.</param>
        public FixedNumericLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
        }

        /// <summary>
        /// This is never resizable.
        /// </summary>
        public override bool Resizable => false;

        /// <summary>
        /// This is never resizable.
        /// </summary>
        public override bool ResizableInsideArray => false;

        /// <summary>
        /// Cannot be arrayed.
        /// </summary>
        public override bool IsArrayable => false;

        /// <summary>
        /// Returns null since FramedLiteralDiagramControl does not have a content control to box the content.
        /// </summary>
        public override object Content => null;

        /// <summary>
        /// The render data of the framed control: its nine grid layers.
        /// </summary>
        public override IEnumerable<RenderData> RenderData => NineGridRenderData;

        /// <summary>
        /// Returns the foreground resource path for a fixed inline literal.
        /// </summary>
        public override string ForegroundResourcePath => FixedLiteralForegroundResourcePath;

        /// <summary>
        /// The image of the constant, named after the facade it was created with.
        /// </summary>
        protected override ResourceUri IconResourceUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/" + CreatedWithFacade);

        /// <summary>
        /// The background, frame and image of the constant (and the type definition marker when it is connected to one).
        /// </summary>
        public override IEnumerable<NineGridData> NineGridRenderData => FixedLiteralViewModelImageExtensions.GetFixedLiteralRenderData(this, CreatedWithFacade);

        /// <summary>
        /// Creates the framed control that shows the constant.
        /// </summary>
        /// <param name="parent">Parent visual.</param>
        /// <returns>The visual associated with this view-model.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new FramedLiteralDiagramControl();
        }

        /// <inheritdoc />
        public override TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            // The framed control has no template; it binds to the view model only.
            TypelessXamlElement viewModelElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(FramedLiteralDiagramControl));
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(viewModelElement, new NameWithNamespace("BindableViewModel", string.Empty), string.Empty);
            return viewModelElement;
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            SetService<IContextHelpNodeVisualService>(new DefaultContextHelpVisualService(string.Empty, this));
        }
    }
}
