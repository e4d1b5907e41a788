using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    public class ConfiguredCondition : INotifyPropertyChanged
    {
        /// <summary>
        /// Parameterless constructor leaves every collection and BaseConditionLiteral null;
        /// ConditionString then throws until the other constructor has run.
        /// </summary>
        public ConfiguredCondition()
        {

        }

        private IList<string> _supportedSymbols;
        /// <summary>
        /// List containing the possible available symbols
        /// </summary>
        public IList<string> SupportedSymbols
        {
            get =>
                _supportedSymbols;
            private set
            {
                if (_supportedSymbols != value)
                {
                    _supportedSymbols = value;
                    OnPropertyChanged(nameof(SupportedSymbols));
                }
            }
        }

        /// <summary>
        /// List containing supported equality operators
        /// </summary>
        public static IList<string> SupportedEqualityOperators { get; private set; }

        /// <summary>
        /// List containing supported binary connectors
        /// </summary>
        public static IList<string> SupportedBinaryConnectors { get; private set; }

        /// <summary>
        /// List containing supported binary connectors to be used in combo boxes
        /// </summary>
        public static IList<string> SupportedBinaryConnectorsForComboBox { get; private set; }

        /// <summary>
        /// Contains the definition for the first (mandatory) literal defining the condition that the A file should build with
        /// and contains all the extra literals associated with this condition
        /// </summary>
        public ConditionLiteral BaseConditionLiteral { get; private set; }

        /// <summary>
        /// Contains all the extra literals associated with this condition. Those are the literals that are logically or'ed/and'ed
        /// with the previous ones
        /// </summary>
        public ObservableCollection<ConditionLiteral> ExtraConditionLiterals { get; private set; }

        /// <summary>
        /// Constructor to initialze the collections of the equality operators and specifies what
        /// symbols this condition supports. Also, sets the indexes to zero to preselect the available values.
        /// </summary>
        /// <param name="supportedSymbols">Contains a list of symbols that represent the configurable attributes</param>
        public ConfiguredCondition(IList<string> supportedSymbols)
        {
            ExtraConditionLiterals = new ObservableCollection<ConditionLiteral>();
            BaseConditionLiteral = new ConditionLiteral() { ConnectorIndex = 0};
            // These lists are static but are rebuilt by every instance constructor. The operator
            // and connector indexes are positions in them, so the order must stay as is: 0 is "=="
            // or "&&", and 1 is "!=" or "||".
            SupportedEqualityOperators = new List<string>() { "==", "!=" };
            SupportedBinaryConnectors = new List<string> { "&&", "||" };
            // Kept in step with SupportedBinaryConnectors by position, so combo box item 0 "AND"
            // maps to "&&".
            SupportedBinaryConnectorsForComboBox = new List<string> { "AND","OR" };
            _supportedSymbols = supportedSymbols;
        }

        /// <summary>
        /// Example: a base literal OS == "Linux" plus an extra literal with connector 1, symbol CPU
        /// and operator 0 gives: OS == "Linux" || CPU == "ARM". Every piece ends with a space, and
        /// TrimEnd removes the last one.
        /// </summary>
        public string ConditionString
        {
            get
            {
                string condition = BaseConditionLiteral.Symbol + " " + SupportedEqualityOperators[BaseConditionLiteral.OperatorIndex] +
                    " " + BaseConditionLiteral.ValueWithQuotes + " ";
                EnumerableHelper.ForEach(ExtraConditionLiterals, x => condition += BuildConditionLiteralString(x));
                return condition.TrimEnd();
            }
        }

        /// <summary>
        /// An out-of-range connector or operator index throws here, since both are used directly as
        /// list positions.
        /// </summary>
        private string BuildConditionLiteralString(ConditionLiteral conditionLiteral)
        {
            return SupportedBinaryConnectors[conditionLiteral.ConnectorIndex] + " " + conditionLiteral.Symbol 
                + " " + SupportedEqualityOperators[conditionLiteral.OperatorIndex] + " " + conditionLiteral.ValueWithQuotes + " ";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class ConditionLiteral : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Dictionary of each symbol and its valid values
        /// </summary>
        private Dictionary<string, List<string>> _validSymbolValues = new Dictionary<string, List<string>>()
        {
            {"CPU",new List<string>{ "ARM", "x64" } },
            {"OS",new List<string>{ "Linux", "Win" } },
            {"TARGET_BITNESS",new List<string>{ "32", "64" } },
            {"TARGET_TYPE",new List<string>{ "FPGA", "RT" , "Windows", "WebServer" } },
            {"FPGA_TARGET_FAMILY",new List<string>{ "KINTEX7" } },
            {"FPGA_TARGET_EXECUTION",new List<string>{ "FPGA_TARGET", "FPGA_SIMULATION" } },
            {"FPGA_TARGET_CLASS",new List<string>{ "USRP_294XR__295XR_200_MSPS", "USRP_294XR__295XR_120_MSPS", "PXIE_7975R", "PXIE_7976R" } }
        };

        /// <summary>
        /// A single shared empty list is returned for unknown or null symbols. Callers must not add
        /// to it, or the added values would show up for every literal.
        /// </summary>
        private static readonly List<string> EmptyValueList = new List<string>();

        public ConditionLiteral()
        {
            OperatorIndex = 0;
            ConnectorIndex = 0;
        }

        /// <summary>
        /// Return a list of valid values based on the symbol selected.
        /// </summary>
        public IList<string> SupportedValues
        {
            get
            {
                if (Symbol != null && _validSymbolValues.ContainsKey(Symbol))
                {
                    return _validSymbolValues[Symbol];
                }
                return EmptyValueList;
            }
        }

        /// <summary>
        /// Property that specifies what operator is being used. It's related to the list of equality operators
        /// (eg: '==' , '!=')
        /// </summary>
        public int OperatorIndex { get; set; }

        /// <summary>
        /// Property that specifies what operator is being used. It's related to the list of supported binary connectors
        /// (eg: '&&', '||')
        /// </summary>
        public int ConnectorIndex { get; set; }

        /// <summary>
        /// Property that states what value is being used
        /// </summary>
        public string Value { get; set; }

        private string _symbol;
        /// <summary>
        /// Property to specify what symbol is being used
        /// </summary>
        public string Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                if (_symbol != value)
                {
                    _symbol = value;
                    OnPropertyChanged(nameof(Symbol));
                    // SupportedValues depends on Symbol, so any binding to it is notified as well.
                    // Value is not reset, so it can stay set to a value the new symbol does not
                    // support.
                    OnPropertyChanged(nameof(SupportedValues));
                }
            }
        }

        /// <summary>
        /// Property that returns what the value is being used with a quote sign
        /// </summary>
        public string ValueWithQuotes => (string.IsNullOrWhiteSpace(Value)) ? Value : "\"" + Value.Trim() + "\"";
    }
}
