using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Resembles condition in form of a combination of supported symbols and literals that together translate to the disable condition that is to be configured.
    /// </summary>
    public class ConfiguredCondition : INotifyPropertyChanged
    {
        private IList<String> _supportedSymbols;

        /// <summary>
        /// Get the supported symbols.
        /// </summary>
        public IList<string> SupportedSymbols
        {
            get
            {
                return _supportedSymbols;
            }
            private set
            {
                // The event is raised only on a real change, but the private setter is never used;
                // the constructor writes the field directly and raises nothing.
                if (_supportedSymbols != value)
                {
                    _supportedSymbols = value;
                    OnPropertyChanged("SupportedSymbols");
                }
            }
        }

        /// <summary>
        /// Get the supported equality operators.
        /// </summary>
        public static IList<string> SupportedEqualityOperators { get; private set; }

        /// <summary>
        /// Gets the supported binary connectors.
        /// </summary>
        public static IList<string> SupportedBinaryConnectors { get; private set; }

        /// <summary>
        /// Gets the supported binary connectors for binding to combobox
        /// </summary>
        public static IList<string> SupportedBinaryConnectorsForComboBox { get; private set; }

        /// <summary>
        /// Gets the base condition literal.
        /// </summary>
        public ConditionLiteral BaseConditionLiteral { get; private set; }

        /// <summary>
        /// Gets the extra condition literals.
        /// </summary>
        public ObservableCollection<ConditionLiteral> ExtraConditionLiterals { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfiguredCondition"/> class.
        /// </summary>
        public ConfiguredCondition()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfiguredCondition"/> class with the specified supported symbols.
        /// </summary>
        /// <param name="supportedSymbols">The supported symbols.</param>
        public ConfiguredCondition(IList<string> supportedSymbols)
        {
            // The parameterless constructor leaves every member null, so ConditionString would
            // throw on such an instance.
            ExtraConditionLiterals = new ObservableCollection<ConditionLiteral>();
            BaseConditionLiteral = new ConditionLiteral
            {
                ConnectorIndex = 0, //index 0 is for "=="
            };
            // These lists are static, so every new instance replaces them for all bindings and
            // callers.
            SupportedEqualityOperators = new List<string> { "==", "!=" };
            SupportedBinaryConnectors = new List<string> { "&&", "||" };
            SupportedBinaryConnectorsForComboBox = new List<string> { "AND", "OR" };
            _supportedSymbols = supportedSymbols;
        }

        /// <summary>
        /// Gets the condition string to be set in the diagram.
        /// </summary>
        public string ConditionString
        {
            get
            {
                // The base literal has no connector. Example: Symbol OS, operator 1, Value Win
                // gives OS != "Win" followed by a space.
                var condition = BaseConditionLiteral.Symbol + " "
                            + SupportedEqualityOperators[BaseConditionLiteral.OperatorIndex] + " "
                            + BaseConditionLiteral.ValueWithQuotes + " ";

                // Each extra literal is appended as a connector, symbol, operator and value, with
                // a trailing space that TrimEnd removes at the end.
                ExtraConditionLiterals.ForEach(x => condition += BuildConditionLiteralString(x));
                return condition.TrimEnd();
            }
        }

        /// <summary>
        /// Builds the string for each condition item.
        /// </summary>
        /// <param name="conditionLiteral">The conditionLiteral object.</param>
        /// <returns>The condition literal string.</returns>
        private string BuildConditionLiteralString(ConditionLiteral conditionLiteral)
        {
            // The indices must be within range or this throws; an index of -1 from a failed lookup
            // would throw as well.
            return SupportedBinaryConnectors[conditionLiteral.ConnectorIndex] + " "
                   + conditionLiteral.Symbol
                   + " " + SupportedEqualityOperators[conditionLiteral.OperatorIndex] + " "
                   + conditionLiteral.ValueWithQuotes + " ";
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
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "In accordance with Microsoft WPF practice")]
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
