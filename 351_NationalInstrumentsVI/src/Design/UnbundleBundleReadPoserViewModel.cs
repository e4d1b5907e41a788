using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The necessary definition class for the Unbundle By Name terminals.
    /// </summary>
    public class UnbundleBundleReadPoserViewModel : BasePropertyNodeViewModel
    {
        /// <summary>
        /// Creates a new instance of UnbundleBundleReadPoserViewModel.
        /// </summary>
        /// <param name="element"> The source model element.</param>
        public UnbundleBundleReadPoserViewModel(UnbundleBundleReadPoser element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets <see cref="UnbundleBundleReadPoser"/> model.
        /// </summary>
        public UnbundleBundleReadPoser UnbundleBundleReadPoser => (UnbundleBundleReadPoser)Element;

        /// <inheritdoc/>
        public override bool Reparentable => false;

        /// <inheritdoc/>
        public override bool AllowConfigureReadWrite => false;

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    // The label visibility toggle is removed from the visual style group, so this
                    // node's label cannot be shown or hidden from the configuration pane.
                    context.Remove(NodeCommands.ToggleLabelVisibleCommand);
                }
            }
        }

        /// <inheritdoc />
        protected override void OnInsertItem(int positionBeforeInsertion)
        {
            // Only the position is recorded on the model; the insertion itself is left to the
            // model, and the base behaviour is not called.
            this.UnbundleBundleReadPoser.TerminalPositionBeforeInsertion = positionBeforeInsertion;
        }
    }
}
