using System.Linq;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Information needed to pass to the CreateFromWiringStartCommandExecute method
    /// </summary>
    public class CreateFromWiringStartCommandParameter : CheckableCommandParameter
    {
        /// <summary>
        /// Constructor. Sets <see cref="PassToPlacement"/> and <see cref="WiringStart"/>
        /// </summary>
        /// <param name="passToPlacement"></param>
        /// <param name="wiringStart"></param>
        public CreateFromWiringStartCommandParameter(bool passToPlacement, IWiringStart wiringStart)
            : this(passToPlacement, wiringStart, null)
        { }

        /// <summary>
        /// Constructor. Sets <see cref="PassToPlacement"/>, <see cref="WiringStart"/>, and the command
        /// that was handled
        /// </summary>
        /// <param name="passToPlacement"></param>
        /// <param name="wiringStart"></param>
        /// <param name="command"></param>
        public CreateFromWiringStartCommandParameter(bool passToPlacement, IWiringStart wiringStart, ShellRoutedCommand command)
            : base(command)
        {
            PassToPlacement = passToPlacement;
            WiringStart = wiringStart;
        }

        /// <summary>
        /// Returns if at placement time to begin wiring from the created element. Used when autowiring
        /// with the pallete menu
        /// </summary>
        public bool PassToPlacement { get; set; }

        /// <summary>
        /// Gets or sets the WiringStart
        /// </summary>
        public IWiringStart WiringStart { get; set; }

        /// <summary>
        /// Gets the parameter to use based on the event arguments passed
        /// </summary>
        /// <param name="e"></param>
        /// <param name="site"></param>
        /// <returns></returns>
        public static CreateFromWiringStartCommandParameter GetParameterFromEventArgs(ExecutedRoutedEventArgs e, DocumentEditSite site)
        {
            // A parameter carried by the command is used as is. The selection is consulted only
            // when no parameter is present.
            CreateFromWiringStartCommandParameter param = e.Parameter.QueryService<CreateFromWiringStartCommandParameter>().FirstOrDefault();
            WireableTerminal terminal = null;
            if (param == null)
            {
                CreateFromTerminalInfo info = CreateFromTerminalInfo.GetInfo(site.ActiveSelection);
                if (info != null)
                {
                    terminal = info.InputTerminal;
                    // Only CreateOutputTerminalCommand takes the output side; every other command
                    // takes the input side.
                    if (e.Command == VIDiagramControl.CreateOutputTerminalCommand)
                    {
                        terminal = info.OutputTerminal;
                    }
                }
            }

            if (param == null)
            {
                // This method never returns null. With no usable selection the result still has
                // PassToPlacement set to true, and its WiringStart is null.
                param = new CreateFromWiringStartCommandParameter(true, terminal);
            }

            return param;
        }

        /// <summary>
        /// Returns the terminal in the wiring start, or null if not found
        /// </summary>
        public WireableTerminal Terminal
        {
            get
            {
                // A terminal is returned directly. Segments and joints are resolved through their
                // owning wire. Any other kind of wiring start gives null.
                if (WiringStart is WireableTerminal)
                {
                    return WiringStart as WireableTerminal;
                }

                Wire wire = null;
                if (WiringStart is WireSegment)
                {
                    wire = (WiringStart as WireSegment).Wire;
                }
                else if (WiringStart is WireJoint)
                {
                    wire = (WiringStart as WireJoint).Wire;
                }

                if (wire != null)
                {
                    // The wire's input end is preferred over its output end. The result is the
                    // terminal connected at that end, and an unconnected end gives null.
                    Terminal aTerminal = wire.InputTerminals.FirstOrDefault() ?? wire.OutputTerminals.FirstOrDefault();
                    if (aTerminal != null && aTerminal.Connected)
                    {
                        return aTerminal.ConnectedTerminal as WireableTerminal;
                    }
                }

                return null;
            }
        }
    }
}
