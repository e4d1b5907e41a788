/*
 * Supplies the lookup table node's editor view model: its composite image, its data type, and a
 * configuration pane with a type picker, an element count, the valid count range, the total memory
 * size and the data initialization editor. The command objects are static and shared. Their
 * handlers read from, or write to, the LookupTable nodes in the current selection. The data type
 * changes inside a transaction opened here, and the element count goes through the configuration
 * value change helper. The range and size commands have no execute handler, so they only display
 * values taken from DataInitialization.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// A data initialization context view model for lookup table.
    /// </summary>
    public class LookupTableViewModel : DataInitializationContextViewModel
    {
        /// <summary>
        /// This shared prefix is combined with each command's own name to build that command's
        /// unique ID.
        /// </summary>
        private static readonly string _commandPrefix = LocalizationHelpers.NotLocalized("LookupTable");

        /// <summary>
        /// Routes type picker changes to UpdateDataTypeCommand.
        /// </summary>
        private static readonly DataTypeCommand _dataTypeCommand
            = new DataTypeCommand(UpdateDataTypeCommand);

        private static readonly ICommandEx _numberOfElementsCommand = new ShellSelectionRelayCommand(OnNumberOfElementsCommand, CanNumberOfElementsCommand)
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, LocalizationHelpers.NotLocalized("NumberOfElements")),
            LabelTitle = LocalizedStrings.LookupTableViewModel_NumberOfElements_Label
        };

        /// <summary>
        /// Its execute handler is null, so this command only shows the valid element count range as
        /// static text.
        /// </summary>
        private static readonly ICommandEx _validNumberOfElementsRangeCommand
            = new ShellSelectionRelayCommand(null, CanValidNumberOfElementsRangeCommand)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, LocalizationHelpers.NotLocalized("ValidNumberOfElementsRange")),
                LabelTitle = LocalizedStrings.LookupTableViewModel_ValidRange_Label
            };

        /// <summary>
        /// It is display-only like the range command, and its text is the data size in bytes
        /// followed by a localized unit label.
        /// </summary>
        private static readonly ICommandEx _sizeInBytesCommand
            = new ShellSelectionRelayCommand(null, CanSizeInBytesCommand)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, LocalizationHelpers.NotLocalized("SizeInBytes")),
                LabelTitle = LocalizedStrings.LookupTableViewModel_TotalMemorySize_Label
            };

        /// <summary>
        /// Initializes a new instance of the <see cref="LookupTableViewModel"/> class.
        /// </summary>
        /// <param name="node">lookup table node</param>
        public LookupTableViewModel(LookupTable node)
            : base(node, node.DataInitialization, LocalizedStrings.LookupTableViewModel_InitializationData_Label, true, true, false)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                return ViewModelUtilities.LoadCompositeNodeImage(this, LocalizationHelpers.NotLocalized("LookupTable"));
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                {
                    context.AddTypePicker(_dataTypeCommand);
                    // The element count accepts Int32 values from 1 upward, so a count of zero or
                    // less cannot be entered here.
                    context.Add(_numberOfElementsCommand, new NumericTextBoxFactory(PFTypes.Int32, new Range<int>(1, Int32.MaxValue)));
                    context.Add(_validNumberOfElementsRangeCommand, StaticTextFactory.ForConfigurationPane);
                    context.Add(_sizeInBytesCommand, StaticTextFactory.ForConfigurationPane);
                }

                // Data initialization content is added after the Representation group has closed,
                // so it sits in the pane but outside that group.
                AddDataInitializationCommandContent(context);
            }
        }

        /// <inheritdoc/>
        protected override ValriTor DataType
        {
            get
            {
                return LookupTableNode.DataType;
            }

            set
            {
                // Equal values are skipped, which avoids opening and committing a transaction that
                // would change nothing.
                if (value != DataType)
                {
                    // The new type is committed only if the assignment completes; an exception
                    // skips Commit before the transaction is disposed.
                    using (var transaction = Model.TransactionManager.BeginTransaction("Lookup Table Data Type Changed"))
                    {
                        LookupTableNode.DataType = value;
                        transaction.Commit();
                    }
                }
            }
        }

        private LookupTable LookupTableNode
        {
            get { return (LookupTable)Model; }
        }

        private static bool UpdateDataTypeCommand(ICommandParameter command, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Delegates the type picker's update to the shared ViewModelUtilities helper typed to
            // this view model, passing false as its flag.
            return ViewModelUtilities.UpdateDataTypeCommand<LookupTableViewModel>(command, false);
        }

        private static bool CanValidNumberOfElementsRangeCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Passes the selection's ValidNumberOfElementsRange to SetParameterValue for the
            // static text, then returns true so the command stays enabled.
            MultirateCommandHelpers.SetParameterValue<LookupTable>(
               parameter,
               selection,
               lookupTable => lookupTable.DataInitialization.ValidNumberOfElementsRange);

            return true;
        }

        private static bool CanSizeInBytesCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Formats the size with invariant culture so the number does not depend on the user's
            // locale; for example, 256 bytes gives "256" followed by the bytes label.
            MultirateCommandHelpers.SetParameterValue<LookupTable>(
               parameter,
               selection,
               lookupTable =>(lookupTable.DataInitialization.DataSizeInBytes.ToString(CultureInfo.InvariantCulture) + LocalizedStrings.LookupTableViewModel_Bytes_Label));

            return true;
        }

        private static bool CanNumberOfElementsCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Supplies the selection's current NumberOfElements through SetParameterValue for the
            // count field.
            MultirateCommandHelpers.SetParameterValue<LookupTable>(
               parameter,
               selection,
               lookupTable => lookupTable.DataInitialization.NumberOfElements);

            return true;
        }

        private static void OnNumberOfElementsCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Writes the new count to DataInitialization.NumberOfElements of the selected lookup
            // tables, using the getter and setter pair given to the helper.
            MultirateCommandHelpers.TransactConfigurationValueChange<LookupTable, int>(
                parameter,
                selection,
                lookupTable => lookupTable.DataInitialization.NumberOfElements,
                (lookupTable, newValue) => lookupTable.DataInitialization.NumberOfElements = newValue);
        }
    }
}
