using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the condition literal for a disable condition. For example: "OS" == "Linux"
    /// </summary>
    public class ConditionLiteral : INotifyPropertyChanged
    {
        private static readonly List<string> EmptyValueList = new List<string>();
        private string _symbol;
        /// <summary>
        /// These are the suggested values for each known symbol; a symbol not listed here gets an
        /// empty list but can still be typed.
        /// </summary>
        private Dictionary<string, List<string>> _validSymbolValues = new Dictionary<string, List<string>>
        {
            { "CPU", new List<string>
                {
                    "ARM",
                    "x64",
                }
            },
            {"OS", new List<string>
                {
                    "Linux",
                    "Win"
                }
            },
            {"TARGET_BITNESS", new List<string>
                {
                    "32",
                    "64"
                }
            },
            {"TARGET_TYPE", new List<string>
                {
                    "FPGA",
                    "RT",
                    "Windows",
                    "WebServer"
                }
            },
            {"FPGA_TARGET_FAMILY", new List<string>
                {
                    "KINTEX7"
                }
            },
            {"FPGA_TARGET_EXECUTION", new List<string>
                {
                    "FPGA_TARGET",
                    "FPGA_SIMULATION"
                }
            },
            {"FPGA_TARGET_CLASS", new List<string>
                {
                    "USRP_294XR__295XR_200_MSPS",
                    "USRP_294XR__295XR_120_MSPS",
                    "PXIE_7975R", "PXIE_7976R"
                }
            }
        };

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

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

        /// <summary>
        /// Gets the supported values.
        /// </summary>
        public IList<string> SupportedValues
        {
            get
            {
                // A null or unknown symbol returns the shared empty list, which callers must not
                // modify.
                if (Symbol != null && _validSymbolValues.ContainsKey(Symbol))
                {
                    return _validSymbolValues[Symbol];
                }

                return EmptyValueList;
            }
        }

        /// <summary>
        /// Gets or sets the operator index.
        /// </summary>
        public int OperatorIndex { get; set; }

        /// <summary>
        /// Gets or sets the connector index.
        /// </summary>
        public int ConnectorIndex { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the symbol.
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
                    // SupportedValues depends on Symbol, so it is re-raised so the value combo box
                    // refreshes its list.
                    OnPropertyChanged("Symbol");
                    OnPropertyChanged("SupportedValues");
                }
            }
        }

        /// <summary>
        /// Gets the value with quotes.
        /// </summary>
        public string ValueWithQuotes
        {
            get
            {
                // The value is trimmed and wrapped in quotes, e.g. Win becomes "Win". A null or
                // whitespace value is returned unquoted and unchanged.
                if (!string.IsNullOrWhiteSpace(Value))
                {
                    // Adding Quotes as strings should always be enclosed in quotes.
                    return "\"" + Value.Trim() + "\"";
                }

                return Value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionLiteral"/> class.
        /// </summary>
        public ConditionLiteral()
        {
            // Index 0 selects "==" as the operator and "&&" as the connector by default.
            OperatorIndex = 0;
            ConnectorIndex = 0;
        }
    }
}
