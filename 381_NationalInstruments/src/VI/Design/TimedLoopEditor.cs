/*
 * Configures how a timed loop is drawn and configured on the diagram, building on the behaviour
 * inherited from LoopEditor. The foreground image getter takes the base nine-grid data and
 * overrides its margin, slicing and alignment so the loop frame stretches to fill the node. A
 * change to Element is also announced as a change to TimedLoop. The configuration pane gets a
 * stop-terminal radio group inside the behavior group, after whatever the base editor adds.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A view model for the TimedLoop primitive.
    /// </summary>
    public class TimedLoopEditor : LoopEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimedLoopEditor"/> class.
        /// </summary>
        /// <param name="loop">The node.</param>
        public TimedLoopEditor(TimedLoop loop) : base(loop)
        {
        }

        /// <inheritdoc />
        public override NineGridData ForegroundImageData
        {
            get
            {
                // Starts from the base result, so any settings not overwritten below come from
                // LoopEditor.
                var imageData = base.ForegroundImageData;
                // A negative top and bottom margin of 5 lets the image extend 5 units past the
                // node bounds vertically, with no horizontal change.
                imageData.Margin = new Thickness(0, -5, 0, -5);
                // Nine-grid slicing keeps 64-unit left and right edges and 24-unit top and bottom
                // edges at their size while the middle cells scale with the loop.
                imageData.Slicing = new Thickness(64, 24, 64, 24);
                imageData.HorizontalAlignment = HorizontalAlignment.Stretch;
                imageData.VerticalAlignment = VerticalAlignment.Stretch;
                return imageData;
            }
        }

        /// <inheritdoc />
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);
            // Re-raising under the name TimedLoop does not recurse, because the nested call's name
            // is not "Element".
            if (name == "Element")
            {
                NotifyPropertyChanged("TimedLoop");
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The radio group layout shows the three loop stop behaviours below as
                    // mutually exclusive choices.
                    using (context.AddGroup(StopTerminalGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(LoopStopCommand);
                        context.Add(LoopContinueCommand);
                        context.Add(LoopRunInfinitelyCommand);
                    }
                }
            }
        }
    }
}
