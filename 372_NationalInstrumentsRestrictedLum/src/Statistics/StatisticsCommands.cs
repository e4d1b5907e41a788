/*
 * Holds the commands shared by the statistics channel view models, built once in the static
 * constructor. Each command has a unique id and a localized label. The description command reads
 * and writes model strings through two generic helpers; the write runs inside a named model
 * transaction. The source command shows the selected model's source by its public name.
 */
using NationalInstruments.Controls.Shell;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    internal class StatisticsCommands
    {
        /// <summary>
        /// Created with the id NI.StatisticsCommands:UserAlias.
        /// </summary>
        public static ICommandEx SetStatisticsFullNameCommand { get; }

        public static ICommandEx SetSourceCommand { get; }
        
        public static ICommandEx SetDescriptionCommand { get; }
        
        public static ICommandEx SetBlockSizeCommand { get; }
        
        public static PropertySymbolCommand CutoffFrequencyCommand { get; }
        
        /// <summary>
        /// Runs once before first use, so every view model shares the same command instances.
        /// </summary>
        static StatisticsCommands()
        {
            SetStatisticsFullNameCommand = new SetFullNameCommand("NI.StatisticsCommands:UserAlias")
            {
                LabelTitle = LocalizedStrings.Statistics_Label_Name
            };

            {
                // The second delegate returns bool and is the one that refreshes the shown text
                // and error visual; it always returns true, so the command stays available.
                var sel = new ShellSelectionRelayCommand((
                    parameter,
                    selection,
                    host,
                    site) =>
                {
                    
                },
                (parameter, selection, host, site) =>
                {
                    // The parameter must carry a StatisticsProducerModel; the view models set it
                    // with SetParameter(Model), and anything else throws InvalidCastException.
                    var model = (StatisticsProducerModel)parameter.Parameter;
                    //only the first channel in the selection is shown because in the pep case, with meas and stats, only the first would be processed because otherwise would have to delete the meas/stats alarm command and replace it.
                    selection.OfType<StatisticsViewModel>().First().CheckForErrorAndUpdateVisual(parameter);
                    // A null or empty source leaves the displayed text as it was.
                    if (!string.IsNullOrEmpty(((SubsystemChannel)model).Source))
                    {
                        // GetPublicName gives the name shown to the user; the model keeps the
                        // stored source string.
                        parameter.SetText(((SubsystemChannel)model).Source.GetPublicName());
                        // Asks the command system to re-query availability, so bound controls pick
                        // up the new text.
                        CommandExtensions.InvalidateRequerySuggested();
                    }
                    return true;
                })
                {
                    UniqueId = "NI.StatisticsCommands:Source",
                    LabelTitle = LocalizedStrings.Statistics_Label_Source
                };
                SetSourceCommand = sel;
            }

            // Create the command for the DescriptionProperty
            SetDescriptionCommand = new ShellRelayCommand((parameter, host, site) =>
            {
                // The explicit name wins over CallerMemberName, so the transaction is titled "Set
                // SetDescriptionCommand  property", with two spaces before "property".
                SetStringGeneric(
                    (model, value) => model.Description = value,
                    parameter,
                    host,
                    site,
                    "SetDescriptionCommand");
            },
            (parameter, host, site) => CanSetStringGeneric(
                m => m.Description,
                parameter,
                host,
                site))
            {
                UniqueId = "NI.StatisticsCommands:Description",
                LabelTitle = LocalizedStrings.Statistics_Label_Description
            };

           
            // Bound to BlockProducerModel.BlockSizeInSecondsProperty; the error behavior is added
            // in its constructor.
            SetBlockSizeCommand = new SetBlockSizeCommandWithBehaviors()
            {
                UniqueId = "NI.StatisticsCommands:Blocksize",
                LabelTitle = LocalizedStrings.Statistics_Label_BlockSize
            };
            
            //Cutoff Frequency property
            CutoffFrequencyCommand = new PropertySymbolCommand(
                FilterChannelProducerModel.CutoffFrequencySymbol,
                DialogUIModelPropertySymbolDataModel.GetCreator())
            {
                UniqueId = "NI.StatisticsCommands:CutoffFrequency",
                LabelTitle = LocalizedStrings.Statistics_Label_FilterCutoff
            };
        }

        /// <summary>
        /// Writes FilterChannelProducerModel.FilterTypeSymbol through the dialog data model
        /// creator.
        /// </summary>
        public class FilterTypeCommand : EnumPropertySymbolCommand
        {
            public FilterTypeCommand() :
                base(FilterChannelProducerModel.FilterTypeSymbol,
                DialogUIModelPropertySymbolDataModel.GetCreator())
            {
                UniqueId = "NI.StatisticsCommands:FilterType";
                LabelTitle = LocalizedStrings.Statistics_Label_FilterTypeSelection;
            }

            /// <inheritdoc/>
            public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
            {
                // Exactly two choices, high-pass first; ButterworthFilterType has no other entries
                // offered here.
                return new[] { new ChoiceCommandParameterChoice(ButterworthFilterType.HighPass, null, LocalizedStrings.Statistics_Label_FilterHighpass),
                               new ChoiceCommandParameterChoice(ButterworthFilterType.LowPass, null, LocalizedStrings.Statistics_Label_FilterLowpass) };
            }
        }

        internal sealed class SetBlockSizeCommandWithBehaviors : PropertySymbolCommandWithErrors
        {
            public SetBlockSizeCommandWithBehaviors() :
                base(
                BlockProducerModel.BlockSizeInSecondsProperty,
                DialogUIModelPropertySymbolDataModel.GetCreator())
            {
                // Added once per instance, and SetBlockSizeCommand is created only once.
                AddBehavior(
                                new ErrorMessageByCommandIdBehavior());
            }

        }

        /// <summary>getters and setters for multiple string type properties</summary>
        private delegate string StringGetter(StatisticsProducerModel model);

        private delegate void StringSetter(StatisticsProducerModel model, string value);

        /// <summary>
        /// Used as the query step: it copies the model's current string into the command text, so
        /// the box always shows the model value. It never disables the command.
        /// </summary>
        private static bool CanSetStringGeneric(StringGetter getter, ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            parameter.SetText(getter((StatisticsProducerModel)parameter.Parameter));

            return true;
        }
        
        /// <summary>
        /// Wraps a single string write in a model transaction so it can be undone as one step.
        /// </summary>
        private static void SetStringGeneric(
            StringSetter setter,
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site,
            [CallerMemberName] string commandName = null)
        {
            var value = parameter.GetText();
            var model = (StatisticsProducerModel)parameter.Parameter;
            // Looked up on every call, but used only when commandName is null; with
            // CallerMemberName that happens only if a caller passes null explicitly.
            var transactionTypeName = StatisticsModelType.LocalizedNames[model.CalculationType];

            // Example: commandName "SetDescriptionCommand" gives "Set SetDescriptionCommand
            // property"; with null it falls back to the calculation's localized name.
            using (var transaction = model.TransactionManager.BeginTransaction("Set " + (commandName ?? transactionTypeName) + "  property"))
            {
                // Commit follows the setter; if the setter throws, the using block disposes the
                // transaction without committing.
                setter(model, value);
                transaction.Commit();
            }
        }

    }

}
