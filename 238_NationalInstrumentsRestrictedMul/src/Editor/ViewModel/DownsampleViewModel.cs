/*
 * Gives Downsample nodes their arrow icon and image names, and adds a Phase entry to the Behavior
 * group that the sample view model base opens in the configuration pane. One static Phase command
 * is shared by every instance. Its handlers work on the current selection rather than on one view
 * model: one passes a selector that reads Phase, and the other passes a getter and setter pair
 * that writes a new value.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Controls;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// Represents a view model for Downsample nodes.
    /// </summary>
    public class DownsampleViewModel : SampleViewModelBase
    {
        /// <summary>
        /// The Phase command which allows user to give the phase value for downsampling.
        /// </summary>
        public static readonly ICommandEx PhaseCommand = new ShellSelectionRelayCommand(OnExecutePhase, CanExecutePhase)
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(LocalizationHelpers.NotLocalized("Downsample"), LocalizationHelpers.NotLocalized("Phase")),
            LabelTitle = LocalizedStrings.DownSampleViewModel_PhaseCommand_Label
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="DownsampleViewModel"/> class.
        /// </summary>
        /// <param name="node">The node represents the data for the view model.</param>
        public DownsampleViewModel(Node node)
            : base(node)
        {
        }

        /// <summary>
        /// Casts the model to Downsample, so this view model must be built for a Downsample node or
        /// the cast throws.
        /// </summary>
        private Downsample Downsample
        {
            get { return (Downsample)Model; }
        }

        /// <inheritdoc/>
        protected override string ArrowIconName
        {
            get { return LocalizationHelpers.NotLocalized("Downsample_40x40.xml"); }
        }

        /// <inheritdoc/>
        protected override string ArrowImageName
        {
            get { return LocalizationHelpers.NotLocalized("Downsample"); }
        }

        /// <inheritdoc/>
        protected override void AddAdditionalCommandContent(ICommandPresentationContext context)
        {
            // The Phase bound runs from 0 to the effective sampling factor minus one, and Max
            // keeps the top at least 0: a factor of 4 allows 0 to 3, while a factor of 0 or 1
            // allows only 0.
            context.Add(PhaseCommand, new NumericTextBoxFactory(
                PFTypes.UInt32,
                new Range<uint>(0, Math.Max(Downsample.EffectiveSamplingFactor, 1) - 1)));
        }

        /// <summary>
        /// Passes a selector for Phase, with the parameter and selection, to SetParameterValue,
        /// then always returns true, so the Phase command is never disabled.
        /// </summary>
        private static bool CanExecutePhase(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            MultirateCommandHelpers.SetParameterValue<Downsample>(
               parameter,
               selection,
               ds => ds.Phase);

            return true;
        }

        private static void OnExecutePhase(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Hands the helper the selection plus a getter and setter for Phase, typed as uint to
            // match the numeric box created for this command.
            MultirateCommandHelpers.TransactConfigurationValueChange<Downsample, uint>(
                parameter,
                selection,
                ds => ds.Phase,
                (ds, newValue) => ds.Phase = newValue);
        }
    }
}
