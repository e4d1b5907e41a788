/*
 * Edits an Unbundle By Name For Write node with custom list-view behaviour. When the node uses the
 * List template, it gets a dedicated diagram control and a resize adorner with a list-specific
 * resize control; other templates use the base control and a plain adorner. Inserting an item
 * records the insertion position on the model, and the configuration pane drops the
 * label-visibility toggle. The node cannot be reparented or set to read/write.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    ///  The necessary definition class for the Unbundle By Name For Write terminals.
    /// </summary>
    public class UnbundleBundleWritePoserViewModel : BasePropertyNodeViewModel
    {
        /// <summary>
        /// Create a new instance of an UnbundleBundleWritePoser view model.
        /// </summary>
        /// <param name="element"> The source model element. </param>
        public UnbundleBundleWritePoserViewModel(UnbundleBundleWritePoser element)
        : base(element)
        {
        }

        /// <summary>
        /// Gets the <see cref="UnbundleBundleWritePoser"/> model.
        /// </summary>
        public UnbundleBundleWritePoser UnbundleBundleWritePoser => (UnbundleBundleWritePoser)Element;

        /// <inheritdoc />
        protected override void OnInsertItem(int positionBeforeInsertion)
        {
            // Stores the position on the model so the model can place the new terminal there.
            this.UnbundleBundleWritePoser.TerminalPositionBeforeInsertion = positionBeforeInsertion;
        }

        /// <inheritdoc />
        public override bool Reparentable => false;

        /// <inheritdoc />
        public override bool AllowConfigureReadWrite => false;

        /// <inheritdoc />
        public override ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            // Both adorners share the same options for the given soft-select state, so only the
            // resize control differs between templates.
            var resizeAdornerOptions = GetResizeAdornerOptions(softSelect);
            if (ViewElement.Template != ViewElementTemplate.List)
            {
                return new ResizeAdorner(View, EditControl, resizeAdornerOptions);
            }
            // List template: the extra control handles resizing of the list layout.
            return new ResizeAdorner(View, EditControl, resizeAdornerOptions, new UnbundleBundleWritePoserListViewResizeControl(resizeAdornerOptions));
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    // The group is opened only to remove the label toggle, so this node shows no
                    // label visibility command in Visual Style.
                    context.Remove(NodeCommands.ToggleLabelVisibleCommand);
                }
            }
        }
        
        /// <inheritdoc />
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // The list control is built with CanChangeMatchedTerminals false; any other template
            // falls back to the base visual.
            if (Model.Template == ViewElementTemplate.List)
            {
                return new UnbundleBundleWritePoserNodeDiagramControl { CanChangeMatchedTerminals = false};
            }
            return base.CreateVisualControl(parent);
        }
    }
}
