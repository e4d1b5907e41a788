using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Antlr.Runtime;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Symbol = NationalInstruments.Compiler.Symbol;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Input;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This type is also the converter that colours value text. The window resources build a second
    /// instance through the parameterless constructor for that role, so Convert must not touch
    /// ActiveDiagram or ConfiguredCondition.
    /// </summary>
    public class DisableStructureConditionConfiguratorViewModel : INotifyPropertyChanged, IValueConverter
    {
        private bool _isMakeDefaultChecked;
        private ICommand _okayButtonCommand;

        /// <summary>
        /// Gets the current active <see cref = "VI.SourceModel.DisableDiagram"/>
        /// </summary>
        public DisableDiagram ActiveDiagram { get; private set; }

        /// <summary>
        /// Gets the <see cref = "ConfiguredCondition"/> of the <see cref = "VI.SourceModel.DisableDiagram"/>
        /// </summary>
        public ConfiguredCondition ConfiguredCondition { get; private set; }

        /// <summary>
        /// Gets the actual Window.
        /// </summary>
        public DisableStructureConditionConfigurator DisableStructureConditionConfiguratorWindow { get; private set; }

        /// <summary>
        /// Boolean value for the CheckBox bound to IsDefault <see cref = "VI.SourceModel.DisableDiagram"/>    
        /// </summary>
        public bool IsMakeDefaultChecked
        {
            get
            {
                return _isMakeDefaultChecked;
            }
            set
            {
                if (_isMakeDefaultChecked != value)
                {
                    _isMakeDefaultChecked = value;
                    OnPropertyChanged("IsMakeDefaultChecked");
                }
            }
        }

        /// <summary>
        /// Gets the OkButtonCommand for handling Okay button press in <see cref = "DisableStructureConditionConfiguratorViewModel"/>    
        /// </summary>
        public ICommand OkayButtonCommand
        {
            get
            {
                if (_okayButtonCommand == null)
                {
                    // Created once. Its CanExecute decides whether OK is enabled, and the click
                    // handler does the closing.
                    _okayButtonCommand = new RelayCommand(p => OkButtonCommandExecute(), p => CanOkButtonCommandExecute());
                }
                return _okayButtonCommand;
            }
        }

        /// <summary>
        /// A default case with an empty base value and no extra literals may be confirmed as is.
        /// Otherwise every literal needs a non-blank symbol and value that each lex to a single
        /// token.
        /// </summary>
        private bool CanOkButtonCommandExecute()
        {
            if (IsMakeDefaultChecked && !ConfiguredCondition.ExtraConditionLiterals.Any() && string.IsNullOrEmpty(ConfiguredCondition.BaseConditionLiteral.Value))            
            {
                return true;
            }

            if (!IsValidConditionLiteral(ConfiguredCondition.BaseConditionLiteral) ||
               (ConfiguredCondition.ExtraConditionLiterals != null && ConfiguredCondition.ExtraConditionLiterals.Any(x => !IsValidConditionLiteral(x))))
            {
                return false;
            }

            return true;
        }

        private void OkButtonCommandExecute()
        {
        }

        /// <summary>
        /// Creates an instance of <see cref = "DisableStructureConditionConfiguratorViewModel"/> for Deserialization purposes.
        /// </summary>
        public DisableStructureConditionConfiguratorViewModel()
        { }

        /// <summary>
        /// Creates an instance of <see cref = "DisableStructureConditionConfiguratorViewModel"/>
        /// </summary>
        /// <param name = "activeDiagram">Active Disable Diagram</param>
        public DisableStructureConditionConfiguratorViewModel(DisableDiagram activeDiagram)
        {
            ActiveDiagram = activeDiagram;
            // Only symbol names from the file's symbol table fill the symbol drop-downs; typed
            // names are not restricted to them.
            var supportedSymbols = ActiveDiagram.File.ServiceScopingEnvoy.ComputeSymbolTable().GetConditionalDisableSymbols()
                                                .Select(symbol => symbol.Name).ToList();                                                
            ConfiguredCondition = ConvertDisableConditionToConfigureConditionElement(supportedSymbols);
            // The field is set directly, so no PropertyChanged is raised before the window binds.
            _isMakeDefaultChecked = activeDiagram.IsDefault;
        }

        /// <summary>
        /// Performs a check if the condition can be tokenized correctly.
        /// </summary>
        /// <param name="condition">The actual condition string.</param>
        /// <returns>A boolean indicating the validity of the condition.</returns>
        public static bool CanTokenize(string condition)
        {
            // Text counts as valid only if, once trimmed, it lexes to exactly one token after type
            // 12 tokens are removed. Lexer errors give false instead of propagating.
            try
            {
                return GetTokensFromCondition(condition.Trim()).Count() == 1;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// ToList runs the lexer once, so lexer exceptions surface inside the caller's try. The
        /// type filter is lazy and runs again on every Count or ElementAt.
        /// </summary>
        private static IEnumerable<CommonToken> GetTokensFromCondition(string condition)
        {
            // The served ANTLR 3.5 runtime's stream reads the lexer on demand and keeps the end-of-file token.
            var tokenStream = new CommonTokenStream(new ConditionalExpressionLexer(new ANTLRStringStream(condition)));
            tokenStream.Fill();
            return
                tokenStream
                    .GetTokens()
                    .OfType<CommonToken>()
                    .ToList()
                    .Where(x => x.Type != 12 && x.Type != CharStreamConstants.EndOfFile);
        }

        /// <summary>
        /// Only the first condition of the diagram is read. The expected shape is symbol, operator,
        /// value, then repeated groups of connector, symbol, operator, value. For example, 7 tokens
        /// give the base literal plus one extra. Quotes are stripped from values. On a bad shape or
        /// a lexer error, the base literal is left empty and there are no extras.
        /// </summary>
        private ConfiguredCondition ConvertDisableConditionToConfigureConditionElement(List<string> supportedSymbols)
        {
            var disableCondition = ActiveDiagram.Conditions.FirstOrDefault();
            var configuredCondition = new ConfiguredCondition(supportedSymbols);
            try
            {
                if (disableCondition != null)
                {
                    var tokens = GetTokensFromCondition(disableCondition.Condition);
                    var count = tokens.Count();
                    if (BasicSanityCheck(tokens))
                    {
                        configuredCondition.BaseConditionLiteral.Symbol = tokens.First().Text;
                        configuredCondition.BaseConditionLiteral.OperatorIndex = ConfiguredCondition.SupportedEqualityOperators.IndexOf(tokens.ElementAt(1).Text);
                        configuredCondition.BaseConditionLiteral.Value = tokens.ElementAt(2).Text.Replace("\"", string.Empty);
                        // Each pass consumes four tokens. BasicSanityCheck already required count
                        // minus 3 to be a multiple of 4, so ElementAt stays in range.
                        var index = 3;
                        while (index < count)
                        {
                            configuredCondition.ExtraConditionLiterals.Add(
                                    new ConditionLiteral { ConnectorIndex = ConfiguredCondition.SupportedBinaryConnectors.IndexOf(tokens.ElementAt(index++).Text),
                                                           Symbol = tokens.ElementAt(index++).Text,
                                                           OperatorIndex = ConfiguredCondition.SupportedEqualityOperators.IndexOf(tokens.ElementAt(index++).Text),
                                                           Value = tokens.ElementAt(index++).Text.Replace("\"", string.Empty)
                                                          });
                        }

                        return configuredCondition;
                    }
                }
            }
            catch (FormatException)
            {
                return configuredCondition;
            }

            return configuredCondition;
        }

        /// <summary>
        /// Accepts 3, 7, 11, and so on tokens. Counting positions from 1, positions with index % 4
        /// == 2 (2, 6, 10) must be equality operators and index % 4 == 0 (4, 8) must be connectors.
        /// Symbol and value positions are not checked here.
        /// </summary>
        private bool BasicSanityCheck(IEnumerable<CommonToken> tokens)
        {
            int count = tokens.Count();
            if (count > 1 && (count - 3) % 4 == 0)
            {
                var index = 1;
                foreach (var text in tokens.Select(x => x.Text))
                {
                    switch (index % 4)
                    {
                        case 3:
                            break;
                        case 0:
                            if (ConfiguredCondition.SupportedBinaryConnectors.IndexOf(text) == -1)
                            {
                                return false;
                            }
                            break;
                        case 2:
                            if (ConfiguredCondition.SupportedEqualityOperators.IndexOf(text) == -1)
                            {
                                return false;
                            }
                            break;
                    }
                    index++;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks for basic validity of configuration.
        /// </summary>
        public bool ValidateConditionInDiagram()
        {
            // This checks only the token shape of the string built from the dialog, not whether
            // the symbols exist.
            return BasicSanityCheck(GetTokensFromCondition(ConfiguredCondition.ConditionString));
        }

        /// <summary>
        /// Sets the configured disable condition to <see cref = "DisableDiagram"/>
        /// </summary>
        public void SetConditionToDiagram()
        {
            //Setting a sensible default value.
            var conditionString = string.Empty;
            // A condition that fails the shape check is saved as an empty string rather than
            // rejected.
            if (ValidateConditionInDiagram())
            {
                conditionString = ConfiguredCondition.ConditionString;
            }

            ActiveDiagram.SetAndNormalizePattern(conditionString);
            // The structure's default diagram changes only when the box differs from the current
            // state. Checking makes this diagram the default, and unchecking clears the default to
            // null.
            if (_isMakeDefaultChecked != ActiveDiagram.IsDefault)
            {
                if (_isMakeDefaultChecked && !ActiveDiagram.IsDefault)
                {
                    ActiveDiagram.Structure.DefaultDiagram = ActiveDiagram;
                }
                else if (!_isMakeDefaultChecked && ActiveDiagram.IsDefault)
                {
                    ActiveDiagram.Structure.DefaultDiagram = null;
                }
            }
        }

        /// <summary>
        /// Launches the DisableConfigWindow as Dialog
        /// </summary>
        public bool DoShowDialog()
        {
            // The owner is whichever application window is active. If none is active, the owner is
            // null and the dialog has no owner to centre on. Any close other than OK returns
            // false.
            var dialogWindow = new DisableStructureConditionConfigurator(this);
            var mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(x => x.IsActive);
            dialogWindow.Title = "Configure Condition";
            dialogWindow.Owner = mainWindow;
            var conditionConfigResult = dialogWindow.ShowDialog();
            return conditionConfigResult ?? false;
        }

        /// <summary>
        /// Checks if the <see cref = "ConditionLiteral"/> is valid.
        /// </summary>
        /// <param name="conditionLiteral"><see cref = "ConditionLiteral"/> to be checked for validity.</param>
        /// <returns>A boolean value indicating whether the <see cref = "ConditionLiteral"/> is valid or not.</returns>
        public bool IsValidConditionLiteral(ConditionLiteral conditionLiteral)
        {
            // The value is checked through ValueWithQuotes and the symbol as typed. A blank symbol
            // or value is always invalid.
            return !(string.IsNullOrWhiteSpace(conditionLiteral.Symbol) ||
                     string.IsNullOrWhiteSpace(conditionLiteral.Value) ||
                     !CanTokenize(conditionLiteral.ValueWithQuotes) ||
                     !CanTokenize(conditionLiteral.Symbol));
        }

        /// <summary>
        /// Event fired form this class when a property value has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method invoked when OnPropertyChanged event is fired 
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Checks if the value in the <see cref = "ConditionLiteral"/> is valid.
        /// </summary>
        /// <param name="value">String value in the <see cref = "ConditionLiteral"/>.</param>
        /// <param name="targetType">Type of the value, must be string.</param>
        /// <param name="parameter">A parameter accompanying the value.</param>
        /// <param name="culture">CultureInfo of the value.</param>
        /// <returns>Returns a valid <see cref = "Brush" /></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Integers are lexed as typed, and other text is quoted first, so 42 is checked as 42
            // and abc as "abc". Blank or non-string input stays black.
            var stringValue = value as string;
            if (!string.IsNullOrWhiteSpace(stringValue))
            {
                var condition = stringValue.Trim();

                // If stringValue is an Int
                int result;
                if (!int.TryParse(stringValue, out result))
                {
                    // Treat non-integer values as string literals.
                    condition = "\"" + condition + "\"";
                }

                // Making validity check.
                if (!CanTokenize(condition))
                {
                    return Brushes.Red;
                }
            }

            // Default return.
            return Brushes.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
