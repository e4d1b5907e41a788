/*
 * Binds a test-panel command to one named terminal of a diagram preview provider, and picks an
 * editor visual for a data type. Execute writes the parameter's value into the provider under the
 * terminal key. CanExecute copies the provider's value back into the parameter when the parameter
 * is empty or when the provider has reported a change for that key, so values move in both
 * directions. TestPanelPreviewHelper chooses a check box, text box, numeric text box or button
 * factory from the type.
 */
using System;
using System.ComponentModel;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ServiceProvision;
using NationalInstruments.DataTypes;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.VI.Design
{
    internal class TestPanelTerminalCommand : ShellRelayCommand
    {
        public TestPanelTerminalCommand(ITestPanelDiagramPreviewProvider previewProvider, string label, string terminalKey)
        {   
            _previewProvider = previewProvider;
            LabelTitle = label;
            _terminalKey = terminalKey;
            _previewProvider.PropertyChanged -= HandlePreviewProviderPropertyChanged;
            _previewProvider.PropertyChanged += HandlePreviewProviderPropertyChanged;
        }

        public override void Execute(object parameter, object target)
        {
            var commandParameter = parameter as IValueCommandParameter;
            _previewProvider[_terminalKey] = commandParameter.Value;
        }

        public override bool CanExecute(object parameter, object target)
        {
            var commandParameter = parameter as IValueCommandParameter;
            // The provider value is copied only when the parameter has no value yet or a change
            // for this key is pending. The flag starts true, so the first query always syncs, and
            // it is cleared only after a non-null value has been copied.
            if (commandParameter.Value == null || _changeValue)
            {
                if (_previewProvider[_terminalKey] != null)
                {
                    commandParameter.Value = _previewProvider[_terminalKey];
                    _changeValue = false;
                }
            }
           return true;
        }

        private void HandlePreviewProviderPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (_terminalKey == args.PropertyName)
            {
                _changeValue = true;
            }
        }

        private ITestPanelDiagramPreviewProvider _previewProvider;
        private string _terminalKey;
        private bool _changeValue = true;
    }

    internal static class TestPanelPreviewHelper
    {
        public static ICommandVisualFactory GetVisualFactory(ValriTor type)
        {
            if (type == PFTypes.Boolean)
            {
                return CheckBoxFactory.ForConfigurationPane;
            }
            else if (type == PFTypes.String)
            {
				return new TextBoxFactory { CreateLabel = true };
			}
            else if (type.IsNumeric() && !type.IsEnumeration())
            {
                return new NumericTextBoxFactory(type) { CreateLabel = true };
            }
            else
            {
                return ButtonFactory.ForConfigurationPane;
            }
        }
    }
}
