/*
 * Drives the dialog for setting digital line directions on a DAQmx subsystem model. The
 * constructor wraps each direction model in a DirectionViewModel. GetControls turns each one into
 * a toggle button whose checked state is bound two-way to that view model's Direction. Edits stay
 * in those view models until CommitConfiguration writes them all in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.View;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class SetLineDirectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Used both as the button height and as the width given to each line inside a button.
        /// </summary>
        public const double ButtonRadius = 23;
        private readonly List<IDirectionViewModel> _directionViewModels;
        private readonly DigitalIOChannelSubsystemModel _model;
        public SetLineDirectionViewModel(DigitalIOChannelSubsystemModel model)
        {
            _model = model;
            _directionViewModels = model.DirectionModels.Select(m => new DirectionViewModel(m)).ToList<IDirectionViewModel>();
        }

        public int SourceCount => _model.ChannelAdapters.Count();

        public string DeviceLabel
        {
            get
            {
                using (_model.AcquireModelReadLock())
                {
                    // The owner is read under the model read lock that the using block holds.
                    return (_model.Owner as DAQmxModuleModel).DisplayNameWithChassis;
                }
            }
        }
        /// <summary>
        /// This is an iterator method: buttons are created only as the sequence is enumerated, and
        /// each enumeration builds new buttons and bindings.
        /// </summary>
        public IEnumerable<UIElement> GetControls()
        {
            foreach (var vm in _directionViewModels)
            {
                var lineCount = vm.Sources.Count();
                // A button grows with its line count plus a 5-pixel gap between lines; for
                // example, 4 lines give 23 * 4 + 3 * 5 = 107 pixels.
                var width = ButtonRadius * lineCount + (lineCount - 1) * 5;
                var content = GetLabelContent(vm.Sources);
                content.Width = width;
                var column = new ShellToggleButton
                {
                    Content = content,
                    Width = width,
                    Height = ButtonRadius
                };
                // Sources whose direction cannot change get a disabled button with an info tip
                // about the lock, but the binding is still attached.
                if (!_model.CanUpdateChannelDirectionForSources(vm.Sources))
                {
                    column.IsEnabled = false;
                    var tip = new CustomInfoTipProvider(string.Empty, LocalizedStrings.LineDirectionLockedOnSingleLine);
                    InfoTipFramework.SetupInfoTip(column, tip);
                }
                // With the PropertyChanged trigger, each toggle writes through the converter to
                // vm.Direction at once, while the model itself changes only on commit.
                var makeInput = new Binding
                {
                    Source = vm,
                    Path = new PropertyPath("Direction"),
                    Mode = BindingMode.TwoWay,
                    Converter = new ChannelDirectionToBooleanValueConverter(),
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                };
                column.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, makeInput);
                yield return column;
            }
        }

        internal static Grid GetLabelContent(IEnumerable<string> sources)
        {
            var result = new Grid() {HorizontalAlignment = HorizontalAlignment.Center};
            // Each source becomes its parsed number suffix, or an empty string when parsing fails,
            // so every source still gets its own grid column.
            var pins = new List<string>(sources.Select(source => source.TryParseNumberSuffix(out string suffix)?suffix:string.Empty));
            for (var i = 0; i < pins.Count; ++i)
            {
                result.ColumnDefinitions.Add(new ColumnDefinition());
                var textBlock = new ShellTextBlock
                {
                    Text = pins[i],
                    FontWeight = FontWeights.Bold,
                    HorizontalAlignment = HorizontalAlignment.Center
                };
                Grid.SetColumn(textBlock, i);
                result.Children.Add(textBlock);
            }
            return result;
        }
        public void CommitConfiguration()
        {
            // Without a transaction manager, the method returns and the buffered directions are
            // left unwritten.
            var transactionManager = _model?.TransactionManager;
            if(transactionManager == null)
                return;

            using (var transaction = transactionManager.BeginTransaction("Update the line direction"))
            {
                // All view models update inside the one transaction, and UpdateModel skips those
                // whose direction already matches.
                _directionViewModels.ForEach(vm=>vm.UpdateModel());             
                transaction.Commit();
            }

        }

        public void ResetDirection()
        {
            // Only the buffered view-model directions change here; the model changes after
            // CommitConfiguration.
            foreach (var model in _directionViewModels)
            {
                model.Direction = ChannelDirection.Input;
            }
        }

        public bool CanResetAllChannelsToInput()
        {
            return _model.CanResetAllChannelsToInput();
        }
    }
}
