/*
 * Gives a RegisterEventCallback node terminal its display name and a Create Callback VI entry in
 * its context menu. The context menu adds the static command together with the terminal. Both
 * handlers look the terminal up from the command parameter with QueryService, and the can-execute
 * handler shows the entry only for the VI reference terminal and enables it according to the
 * terminal's CanCreateCallbackVI. Running the command takes the first generic parameter of the
 * terminal's data type and has the node view model create and wire a static VI reference node in
 * the active document.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class that handles the behaviors and commands of a RegisterEventCallbackNodeTerminal.
    /// </summary>
    public sealed class RegisterEventCallbackTerminalViewModel : NodeTerminalViewModel
    {
        /// <summary>
        /// Gets the Create Callback VI context menu command.
        /// </summary>
        public static readonly ICommandEx CreateCallbackVI =  new ShellSelectionRelayCommand(HandleCreateCallbackVI, HandleCanCreateCallbackVI)
        {
            UniqueId = "RegisterEventCallbackNode.CreateCallbackVI",
            LabelTitle = LocalizedStrings.RegisterEventCallback_CreateCallbackVI
        };

        /// <summary>
        /// Requires a RegisterEventCallbackNodeViewModel in the selection and a terminal in the
        /// parameter; if either is missing, the entry is hidden and disabled.
        /// </summary>
        private static bool HandleCanCreateCallbackVI(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var model = selection.OfType<RegisterEventCallbackNodeViewModel>().FirstOrDefault();
            if (model != null)
            {
                var terminal = parameter.QueryService<RegisterEventCallbackNodeTerminal>().FirstOrDefault();
                if (terminal != null)
                {
                    // Visibility and enablement are decided separately: the user-parameter
                    // terminal never shows the entry, while the VI reference terminal shows it but
                    // may still leave it disabled.
                    parameter.Visible = terminal.IsVIRefTerminal;
                    return terminal.CanCreateCallbackVI;
                }
            }

            parameter.Visible = false;
            return false;
        }

        private static void HandleCreateCallbackVI(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var terminal = parameter.QueryService<RegisterEventCallbackNodeTerminal>().FirstOrDefault();
            var model = selection.OfType<RegisterEventCallbackNodeViewModel>().FirstOrDefault();
            var callback = terminal.Node as RegisterEventCallback;

            if (callback != null && model != null)
            {
                // The first generic parameter of the terminal's data type, or the default value
                // when there is none, becomes the type passed for the new VI reference node.
                var genericType = terminal.DataType.GetGenericParameters().FirstOrDefault();
                model.CreateAndWireStaticVIRefNode(callback, terminal, site.ActiveDocument, genericType);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterEventCallbackTerminalViewModel"/> class.
        /// </summary>
        /// <param name="nodeTerminal">A registration selection terminal.</param>
        public RegisterEventCallbackTerminalViewModel(RegisterEventCallbackNodeTerminal nodeTerminal)
            : base(nodeTerminal)
        {
        }
       
        /// <inheritdoc/>
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            // This terminal offers no switch commands, so no shift-switch menu entries are
            // produced for it.
            get { return Enumerable.Empty<ICommandEx>(); }
        }

        /// <inheritdoc/>
        public override string Name
        {
            get
            {
                // The cast relies on Terminal being the RegisterEventCallbackNodeTerminal passed
                // to the constructor.
                return ((RegisterEventCallbackNodeTerminal)Terminal).IsVIRefTerminal
                    ? LocalizedStrings.RegisterEventCallback_VIRefTerminalName 
                    : LocalizedStrings.RegisterEventCallback_UserParameterTerminalName;
            }
        }

        /// <inheritdoc/>
        public override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // The create command is added after the base menu items and carries this terminal with
            // it.
            args.Add(new ShellCommandInstance(CreateCallbackVI, Terminal));
        }
    }
}
