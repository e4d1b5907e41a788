using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using antlr;
using Antlr.Runtime;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the view model for the conditional disable configuration dialog, encapsulating the underlying condition configuration.
    /// </summary>
    public class DisableStructureConditionConfiguratorViewModel : INotifyPropertyChanged, IValueConverter
    {
        /// <summary>
        /// Tokens of this type are filtered out of the stream before counting and matching.
        /// </summary>
        private const int SkippedTokenType = 12;

        private bool _isMakeDefaultChecked;
        private ICommand _okayButtonCommand;

        /// <summary>
        /// Gets the active diagram.
        /// </summary>
        public DisableDiagram ActiveDiagram { get; private set; }

        /// <summary>
        /// Gets the configured disable condition.
        /// </summary>
        public ConfiguredCondition ConfiguredCondition { get; private set; }

        /// <summary>
        /// Gets the disable structure condition configurator window.
        /// </summary>
        public DisableStructureConditionConfigurator DisableStructureConditionConfiguratorWindow { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the make default is checked.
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
        /// Gets the okay button command.
        /// </summary>
        public ICommand OkayButtonCommand
        {
            get
            {
                if (_okayButtonCommand == null)
                {
                    _okayButtonCommand = new RelayCommand(
                        p => this.OkButtonCommandExecute(),
                        p => this.CanOkButtonCommandExecute());
                }

                return _okayButtonCommand;
            }
        }

        /// <summary>
        /// Determines whether the okay command can be executed.
        /// </summary>
        /// <returns>
        /// A value indicating whether the okay command can be executed.
        /// </returns>
        private bool CanOkButtonCommandExecute()
        {
            // A default diagram may have no condition at all, so an empty single row is accepted
            // when Make default is checked.
            if (IsMakeDefaultChecked
                && !ConfiguredCondition.ExtraConditionLiterals.Any()
                && string.IsNullOrEmpty(ConfiguredCondition.BaseConditionLiteral.Value))
            {
                return true;
            }

            if (!IsValidConditionLiteral(ConfiguredCondition.BaseConditionLiteral)
                || (ConfiguredCondition.ExtraConditionLiterals != null
                    && ConfiguredCondition.ExtraConditionLiterals.Any(x => !IsValidConditionLiteral(x))))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Executes the okay command.
        /// </summary>
        private void OkButtonCommandExecute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisableStructureConditionConfiguratorViewModel"/> class.
        /// </summary>
        public DisableStructureConditionConfiguratorViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisableStructureConditionConfiguratorViewModel"/> class with the specified active diagram.
        /// </summary>
        /// <param name="activeDiagram">The active disable diagram.</param>
        public DisableStructureConditionConfiguratorViewModel(DisableDiagram activeDiagram)
        {
            ActiveDiagram = activeDiagram;
            // The symbol names come from the file's symbol table and are offered in the symbol
            // combo boxes.
            var supportedSymbols = ActiveDiagram.File.ServiceScopingEnvoy.ComputeSymbolTable().GetConditionalDisableSymbols().Select(symbol => symbol.Name).ToList();

            // By default the configured disable condition element is generated from the active diagram.
            ConfiguredCondition = ConvertDisableConditionToConfigureConditionElement(supportedSymbols);

            // And also the make default chekcbox status is updated as well from the diagram
            _isMakeDefaultChecked = activeDiagram.IsDefault;
        }

        /// <summary>
        /// Method to tokenize condition string literal.
        /// </summary>
        /// <param name="condition">The condition.</param>
        public static bool CanTokenize(string condition)
        {
            try
            {
                // Exactly one token must remain, e.g. "Win" lexes to one string token, while Win x
                // yields two and fails.
                return GetTokensFromCondition(condition.Trim()).Count() == 1;
            }
            catch (ANTLRException)
            {
                return false;
            }
        }

        private static IEnumerable<CommonToken> GetTokensFromCondition(string condition)
        {
            // ToList forces the whole lexer to run here, so lexer errors surface inside the
            // caller's try block.
            return new CommonTokenStream(new ConditionalExpressionLexer(new ANTLRStringStream(condition))).GetTokens().OfType<CommonToken>().ToList().Where(x => x.Type != SkippedTokenType);
        }

        /// <summary>
        /// Converts the disable condition element to the configuration.
        /// </summary>
        /// <param name="supportedSymbols">The supported symbols.</param>
        /// <returns>Configuration of the conditional disable element.</returns>
        private ConfiguredCondition ConvertDisableConditionToConfigureConditionElement(List<string> supportedSymbols)
        {
            // Only the first condition of the diagram is loaded into the dialog.
            var diagramCondition = ActiveDiagram.Conditions.FirstOrDefault();
            var configuredCondition = new ConfiguredCondition(supportedSymbols);
            try
            {
                if (diagramCondition != null)
                {
                    var tokens = GetTokensFromCondition(diagramCondition.Condition);
                    var size = tokens.Count();

                    // If the check fails, the dialog opens with an empty base row instead of a
                    // half-parsed condition.
                    if (BasicSanityCheck(tokens))
                    {
                        // Base Condition Literal is the left term., the first in condition.
                        configuredCondition.BaseConditionLiteral.Symbol = tokens.First().Text;
                        configuredCondition.BaseConditionLiteral.OperatorIndex = ConfiguredCondition.SupportedEqualityOperators.IndexOf(tokens.ElementAt(1).Text);
                        // The quotes are stripped because ValueWithQuotes adds them back when the
                        // string is rebuilt.
                        configuredCondition.BaseConditionLiteral.Value = tokens.ElementAt(2).Text.Replace("\"", string.Empty);

                        // Each extra literal takes four tokens: connector, symbol, operator,
                        // value. The sanity check guarantees the count fits, e.g. 7 tokens gives
                        // one extra literal.
                        for (var i = 3; i < size;)
                        {
                            configuredCondition.ExtraConditionLiterals.Add(
                                new ConditionLiteral
                                {
                                    ConnectorIndex = ConfiguredCondition.SupportedBinaryConnectors.IndexOf(tokens.ElementAt(i++).Text),
                                    Symbol = tokens.ElementAt(i++).Text,
                                    OperatorIndex = ConfiguredCondition.SupportedEqualityOperators.IndexOf(tokens.ElementAt(i++).Text),
                                    Value = tokens.ElementAt(i++).Text.Replace("\"", string.Empty),
                                });
                        }

                        return configuredCondition;
                    }
                }
            }
            catch (ANTLRException)
            {
                return configuredCondition;
            }

            return configuredCondition;
        }

        /// <summary>
        /// Performs the basic sanity check of the tokens of the condition.
        /// </summary>
        /// <param name="tokens">The tokens of the condition.</param>
        /// <returns>A value indicating whether the tokens are corresponds to valid condition string.</returns>
        private bool BasicSanityCheck(IEnumerable<CommonToken> tokens)
        {
            int count = tokens.Count();
            // The valid counts are 3, 7, 11 and so on. Zero or one token, or any other count, is
            // rejected.
            if (count <= 1 || (count - 3) % 4 != 0)
            {
                return false;
            }

            // i is 1-based, so i % 4 == 2 lands on each operator and i % 4 == 0 on each connector.
            // Symbols and values are not checked here.
            int i = 1;

            foreach (var token in tokens.Select(x => x.Text))
            {
                switch (i % 4)
                {
                    case 1: break;
                    case 3: break;
                    case 0:
                        if (ConfiguredCondition.SupportedBinaryConnectors.IndexOf(token) == -1)
                        {
                            return false;
                        }

                        break;
                    case 2:
                        if (ConfiguredCondition.SupportedEqualityOperators.IndexOf(token) == -1)
                        {
                            return false;
                        }

                        break;
                }

                i++;
            }

            return true;
        }

        /// <summary>
        /// Validates the condition.
        /// </summary>
        public bool ValidateConditionInDiagram()
        {
            var tokens = GetTokensFromCondition(ConfiguredCondition.ConditionString);
            return BasicSanityCheck(tokens);
        }

        /// <summary>
        /// Sets the condition to diagram.
        /// </summary>
        public void SetConditionToDiagram()
        {
            string condition = string.Empty;

            // An invalid condition is written to the diagram as an empty pattern rather than as
            // the bad text.
            if (ValidateConditionInDiagram())
            {
                condition = ConfiguredCondition.ConditionString;
            }

            ActiveDiagram.SetAndNormalizePattern(condition);

            // Update Make default checkbox based on the condition just set.
            if (_isMakeDefaultChecked != ActiveDiagram.IsDefault)
            {
                // Toggle.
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
        /// Shows the con figuration dialog.
        /// </summary>
        /// <returns>Indicates whether user pressed ok or cancel.</returns>
        public bool DoShowDialog()
        {
            var conditionConfigurationWindow = new DisableStructureConditionConfigurator(this);
            // The active window becomes the owner so the dialog centres on it; if no window is
            // active the owner is null.
            var owner = Application.Current.Windows.Cast<Window>().FirstOrDefault(x => x.IsActive);
            conditionConfigurationWindow.Title = "Configure Condition";
            conditionConfigurationWindow.Owner = owner;
            var dialogResult = conditionConfigurationWindow.ShowDialog();
            // A null dialog result, as when the window is closed by Cancel, is treated as false.
            return dialogResult ?? false;
        }

        /// <summary>
        /// Determines whether the condition literal is valid.
        /// </summary>
        /// <param name="conditionLiteral">The condition literal.</param>
        /// <returns>A value indicating whether the condition literal is valid.</returns>
        public bool IsValidConditionLiteral(ConditionLiteral conditionLiteral)
        {
            // The value is tested with quotes, the way it is emitted in the condition string, and
            // the symbol is tested bare.
            var isValidCondition = !string.IsNullOrWhiteSpace(conditionLiteral.Symbol)
                        && !string.IsNullOrWhiteSpace(conditionLiteral.Value)
                        && CanTokenize(conditionLiteral.ValueWithQuotes)
                        && CanTokenize(conditionLiteral.Symbol);
            return isValidCondition;
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the changed property</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1030:UseEventsWhereAppropriate",
             Justification = "In accordance with Microsoft WPF practice")]
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Returns converted value</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var literal = value as string;
            if (!string.IsNullOrWhiteSpace(literal))
            {
                var expectedText = literal.Trim();
                int number;
                // Integers are checked unquoted and any other text quoted, e.g. 64 stays 64 and
                // Win becomes "Win". TryParse sees the untrimmed text, so padded numbers are
                // quoted.
                if (!int.TryParse(literal, out number))
                {
                    expectedText = "\"" + expectedText + "\"";
                }

                if (!CanTokenize(expectedText))
                {
                    return Brushes.Red;
                }
            }

            // Empty text is shown in black, so blank fields are not flagged.
            return Brushes.Black;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Not applicable, exception thrown</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
