/*
 * Provides a shell selection command that asks the selected resettable initial-value scale models
 * to reset. Execute narrows the selection to ResettableInitialValueScalePropertyModel instances,
 * stops if there are none, and otherwise calls RequestReset on each inside one
 * TransactTopLevelAndDiscardOnUIIfNecessary call labelled "Set reset request". A lazily built
 * shared instance and a reused calibration button factory expose it to the UI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class ResetInitialValueCommand : ShellSelectionCommand
    {
        public static ISelectionCommand Instance
        {
            get { return _instance.Value; }
        }

        internal static ICommandVisualFactory VisualFactory
            => CalibrationButtonFactory.ZeroChannelButtonFactory;

        public ResetInitialValueCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:ResetInitialValue";
            LabelTitle = LocalizedStrings.RestartCounters;
            SmallImageSource = CommandImages.ResetInitialValueImage;
        }

        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = this.GetSelectedModels<ResettableInitialValueScalePropertyModel>(selection);
            
            // Returning here on an empty selection means the transaction helper is never called
            // when nothing resettable is selected.
            if (!models.Any())
            {
                return;
            }

            this.TransactTopLevelAndDiscardOnUIIfNecessary(selection, "Set reset request", () =>
            {
                models.ForEach(m => m.RequestReset());
            });
        }

        /// <summary>
        /// Lazy creates the command on the first read of Instance, and every later read gets that
        /// same object.
        /// </summary>
        private static readonly Lazy<ISelectionCommand> _instance = new Lazy<ISelectionCommand>(() => new ResetInitialValueCommand());
    }
}
