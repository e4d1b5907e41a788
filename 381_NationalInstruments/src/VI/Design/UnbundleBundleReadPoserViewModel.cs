/*
 * Presents an UnbundleBundleReadPoser element as a property-node-style diagram node that cannot be
 * reparented or switched between read and write. It removes the label-visibility command from the
 * visual style group of its configuration pane, and it passes the insertion position of new items
 * to the model.
 */
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model associated with <see cref="NationalInstruments.VI.SourceModel.UnbundleBundleReadPoser" />
    /// </summary>
    public class UnbundleBundleReadPoserViewModel : BasePropertyNodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnbundleBundleReadPoserViewModel"/> class.
        /// </summary>
        public UnbundleBundleReadPoserViewModel(UnbundleBundleReadPoser element) : base(element)
        {
        }

        /// <summary>The <see cref="NationalInstruments.VI.SourceModel.UnbundleBundleReadPoser" /> that is displayed.</summary>
        public UnbundleBundleReadPoser UnbundleBundleReadPoser
        {
            // This is a direct cast, so an Element of any other type throws InvalidCastException
            // instead of returning null.
            get { return (UnbundleBundleReadPoser) Element; }
        }

        /// <inheritdoc />
        public override bool Reparentable
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool AllowConfigureReadWrite
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base runs first, so the removal below acts on the commands the base has already
            // added to the visual style group.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
            {
                context.Remove(NodeCommands.ToggleLabelVisibleCommand);
            }
        }

        /// <inheritdoc/>
        protected override void OnInsertItem(int positionBeforeInsertion)
        {
            // The base implementation is not called here; the position is only stored on the
            // model.
            UnbundleBundleReadPoser.TerminalPositionBeforeInsertion = positionBeforeInsertion;
        }
    }
}
