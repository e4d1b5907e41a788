using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model representing the framed string literal which is not editable and is not arrayable.
    /// </summary>
    public class FixedStringLiteralViewModel : StringLiteralViewModel
    {
        /// <summary>
        ///  Constructs an instance of <see cref="FixedStringLiteralViewModel"/> without an initial placement and size. 
        ///  The placement and size are determined by the node owning the input, thus there is no visual feedback for moving/ resizing 
        ///  when the nodes are moved/ resized.
        /// </summary>
        /// <param name="literal">The literal model element that this will represent.</param>"
        public FixedStringLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {}

        /// <summary>
        /// This is never resizable.
        /// </summary>
        public override bool Resizable
        {
            get
            {
                // The owning node sets the size and placement, so a user resize must not be
                // offered.
                return false;
            }
        }

        /// <summary>
        /// This is never resizable.
        /// </summary>
        public override bool ResizableInsideArray
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Factory method used to create the platform visual associated with this view-model.
        /// Subclasses must override this to return an instance of their visual.
        /// </summary>
        /// <param name="parent">Parent visual.</param>
        /// <returns>The visual associated with this view-model; Never null.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            var framedLiteralControl = new FramedLiteralDiagramControl();
            return framedLiteralControl;
        }

        /// <summary>
        /// Returns null since FramedLiteralDiagramControl does not have a content control to box the content.
        /// </summary>
        public override object Content
        {
            get
            {
                // The framed control has no content host; returning base content would leave it
                // with nowhere to go.
                return null;
            }
        }

        /// <summary>
        /// Overrides the RenderData on LiteralViewModel
        /// </summary>
        /// <returns>RenderData for the FramedLiteralDiagramControl</returns>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Rendering comes only from the nine grid layers; the literal's own render data is
                // not used.
                return NineGridRenderData;
            }
        }

        /// <summary>
        /// Returns the foreground resource path for a fixed inline literal.
        /// </summary>
        public override string ForegroundResourcePath
        {
            get
            {
                return FixedLiteralForegroundResourcePath;
            }
        }

        /// <summary>
        /// Returns the icon resource path.
        /// </summary>
        protected override ResourceUri IconResourceUri
        {
            get
            {
                // CreatedWithFacade serves as a file name under the constants folder, the same
                // path the content layer uses.
                return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/" + CreatedWithFacade);
            }
        }

        /// <summary>
        /// Returns the NineGridRenderData for the string constant
        /// </summary>
        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                // Each read builds a new lazy sequence, so a type definition connection made after
                // an earlier read still shows.
                return FixedLiteralViewModelImageExtensions.GetFixedLiteralRenderData(this, CreatedWithFacade);
            }
        }

        /// <inheritdoc />
        public override TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            // The diagram for string constants is composed of a FramedLiteralDiagramControl (which has no template). 
            TypelessXamlElement viewModelElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(FramedLiteralDiagramControl));

            // The control binds only to the view model, with an empty namespace and path; the
            // valueBinding argument is not used.
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(viewModelElement, new NameWithNamespace("BindableViewModel", string.Empty), string.Empty);

            return viewModelElement;
        }

        /// <summary>
        /// Builds the command buttons for this view model.
        /// The string view model has different command structure than other literal view models
        /// because of its custom configuration pane.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content is built first so the layout group command exists when it is
            // removed; the removal happens inside the configuration pane scope.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(ConfigurationPaneCommands.LayoutGroupCommand);
            }
        }

        /// <summary>
        /// Cannot be arrayed.
        /// </summary>
        public override bool IsArrayable
        {
            get
            {
                // It is never arrayable, which agrees with ResizableInsideArray returning false.
                return false;
            }
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Replaces any base service with a default one that has an empty identifier.
            SetService<IContextHelpNodeVisualService>(new DefaultContextHelpVisualService(string.Empty, this));
        }
    }
}
