using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.UI;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Unbundle/Bundle By Name poser view model
    /// </summary>
    public class UnbundleBundleWritePoserViewModel : BasePropertyNodeViewModel
    {
        /// <summary>
        /// Construct the view model with the supplied model.
        /// </summary>
        /// <param name="element">model element for this view model.</param>
        public UnbundleBundleWritePoserViewModel(UnbundleBundleWritePoser element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the Unbundle Bundle Poser from the underlying <see cref="ViewElement.Element"/>.
        /// </summary>
        public UnbundleBundleWritePoser UnbundleBundleWritePoser
        {
            get { return (UnbundleBundleWritePoser)Element; }
        }

        /// <summary>
        /// Called when a terminal is inserted.
        /// </summary>
        /// <param name="positionBeforeInsertion">Position where the new terminal was inserted.</param>
        protected override void OnInsertItem(int positionBeforeInsertion)
        {
            // Stores where the terminal went so the model can use the position; nothing else is
            // done here.
            UnbundleBundleWritePoser.TerminalPositionBeforeInsertion = positionBeforeInsertion;
        }

        /// <summary>
        /// Cannot add subdiagrams or panels to Unbundle/Bundle By Name Placers.  This must be overridden because the node's 
        /// InnerNodes is populated by the compiler and consequently is not empty.
        /// </summary>
        public override bool Reparentable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets if the user is allowed to change the ReadOrWrite property.
        /// </summary>
        public override bool AllowConfigureReadWrite
        {
            get { return false; }
        }

        /// <summary>
        /// Create resize adorner.
        /// </summary>
        /// <param name="softSelect">Is this adorner soft-selected.</param>
        /// <returns>The newly created adorner.</returns>
        public override NationalInstruments.Design.ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            var options = GetResizeAdornerOptions(softSelect);
            // List view gets its own resize control; other templates use the standard adorner on
            // this view model.
            if (ViewElement.Template == ViewElementTemplate.List)
            {
                return new NationalInstruments.Design.ResizeAdorner(View, EditControl, options, new UnbundleBundleWritePoserListViewResizeControl(options));
            }
            return new NationalInstruments.Design.ResizeAdorner(this, EditControl, options);
        }

        /// <summary>
        /// Create command context.
        /// </summary>
        /// <param name="context">Command context to create.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Add content to configuration pane
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    // Label visibility toggle is removed from the visual style group for this
                    // node.
                    context.Remove(NodeCommands.ToggleLabelVisibleCommand);
                }
            }
        }

        /// <summary>
        /// Create visual control.
        /// </summary>
        /// <param name="parent">Parent of the visual control.</param>
        /// <returns>The visual control created for this view model.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            if (Model.Template == ViewElementTemplate.List)
            {
                // In list view the matched terminals are fixed and cannot be changed from the
                // diagram control.
                return new UnbundleBundleWritePoserNodeDiagramControl()
                {
                    CanChangeMatchedTerminals = false
                };
            }
            return base.CreateVisualControl(parent);
        }
    }
}
