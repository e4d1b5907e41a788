using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// The view model for the Bit Slice node
    /// </summary>
    public class BitSliceViewModel : NodeViewModel
    {
        /// <summary>
        /// Command prefix for creating the command ids of this view model
        /// </summary>
        private const string CommandPrefix = "BitSlice";

        /// <summary>
        /// Configuration command to change the LSB.
        /// </summary>
        public static readonly ICommandEx LeastSignificantBitCommand;

        /// <summary>
        /// Configuration command to change the MSB.
        /// </summary>
        public static readonly ICommandEx MostSignificantBitCommand;

        /// <summary>
        /// BitSliceViewModel
        /// </summary>
        public BitSliceViewModel(Node node)
            : base(node)
        {
        }

        /// <summary>
        /// The set of render data used to render the node's icon
        /// </summary>
        /// <value>The render data.</value>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // CommandPrefix doubles as the icon key, so renaming it changes both the command
                // ids and the loaded image.
                return ViewModelUtilities.LoadCompositeNodeImage(this, CommandPrefix);
            }
        }

        /// <summary>
        /// Create configuration command presentation content for the view model.
        /// </summary>
        /// <param name="context">The context used to create the command presentation content.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // Both bit positions are limited to 0 through 63 in the editor, which is 64
                // positions. The execute handlers below do no range check of their own.
                Range<uint> validRange = new Range<uint>(0, 63);
                // The UInt32 editor type must match the uint TValue in the execute handlers,
                // because the parameter value is cast straight to uint.
                context.Add(LeastSignificantBitCommand,
                    new NumericTextBoxFactory(PFTypes.UInt32, validRange));
                context.Add(MostSignificantBitCommand,
                    new NumericTextBoxFactory(PFTypes.UInt32, validRange));
            }
        }

        /// <summary>
        /// Static constructor specifying command settings
        /// </summary>
        static BitSliceViewModel()
        {
            // Commands are created once per type, so all bit slice view models share them. Each
            // UniqueId is built from CommandPrefix and the property name.
            var leastSignificantExecuteHandler = new ShellSelectionRelayCommand.ExecuteHandler(OnExecuteLeastSignificantBit);
            var leastSignificantCanExecuteHandler = new ShellSelectionRelayCommand.CanExecuteHandler(CanExecuteLeastSignificantBit);
            LeastSignificantBitCommand = new ShellSelectionRelayCommand(leastSignificantExecuteHandler, leastSignificantCanExecuteHandler)
            {
                LabelTitle = LocalizedStrings.BitSlice_LeastSignificantBitCommand_Label,
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(CommandPrefix, "LeastSignificantBit")
            };

            var mostSignificantExecuteHandler = new ShellSelectionRelayCommand.ExecuteHandler(OnExecuteMostSignificantBit);
            var mostSignificantCanExecuteHandler = new ShellSelectionRelayCommand.CanExecuteHandler(CanExecuteMostSignificantBit);
            MostSignificantBitCommand = new ShellSelectionRelayCommand(mostSignificantExecuteHandler, mostSignificantCanExecuteHandler)
            {
                LabelTitle = LocalizedStrings.BitSlice_MostSignificantBitCommand_Label,
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(CommandPrefix, "MostSignificantBit")
            };
        }

        #region ICommandHandlers

        // This command handler sets the parameter to the current LSB of the selection
        private static bool CanExecuteLeastSignificantBit(
                    ICommandParameter parameter,
                    IEnumerable<IViewModel> selection,
                    ICompositionHost host,
                    DocumentEditSite site)
        {
            // Loads the common LSB of the selected bit slices into the text box. It always returns
            // true, so the command stays enabled.
            MultirateCommandHelpers.SetParameterValue<BitSlice>(parameter, selection, bitSlice => bitSlice.LeastSignificantBit);
            return true;
        }

        // This command handler updates the LSB to the value specified in the parameter
        private static void OnExecuteLeastSignificantBit(
                                ICommandParameter parameter,
                                IEnumerable<IViewModel> selection,
                                ICompositionHost host,
                                DocumentEditSite site)
        {
            // Applies the entered LSB to every selected bit slice in one undoable transaction,
            // skipping any that already match. For example, with LSBs of 0, 4 and 4 and an entry
            // of 4, only the first changes.
            MultirateCommandHelpers.TransactConfigurationValueChange<BitSlice, uint>(
                                            parameter, selection,
                                            bitSlice => bitSlice.LeastSignificantBit,
                                            (bitSlice, newValue) => bitSlice.LeastSignificantBit = newValue);
        }

        // This command handler sets the parameter to the current MSB of the selection
        private static bool CanExecuteMostSignificantBit(
                    ICommandParameter parameter,
                    IEnumerable<IViewModel> selection,
                    ICompositionHost host,
                    DocumentEditSite site)
        {
            // Loads the common MSB of the selected bit slices into the text box. It always returns
            // true, so the command stays enabled.
            MultirateCommandHelpers.SetParameterValue<BitSlice>(parameter, selection, bitSlice => bitSlice.MostSignificantBit);
            return true;
        }

        // This command handler updates the MSB to the value specified in the parameter
        private static void OnExecuteMostSignificantBit(
                                ICommandParameter parameter,
                                IEnumerable<IViewModel> selection,
                                ICompositionHost host,
                                DocumentEditSite site)
        {
            // Applies the entered MSB to every selected bit slice in one undoable transaction. If
            // all of them already hold it, no transaction is made.
            MultirateCommandHelpers.TransactConfigurationValueChange<BitSlice, uint>(
                                            parameter, selection,
                                            bitSlice => bitSlice.MostSignificantBit,
                                            (bitSlice, newValue) => bitSlice.MostSignificantBit = newValue);
        }
        #endregion
    }
}
