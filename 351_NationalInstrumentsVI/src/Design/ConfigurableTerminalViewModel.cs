using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    // Written new (no part declares it): the fixed-point conversion tool's editor of a node's configurable terminals
    // (one, or all of a node that configures them together); the data type gallery sets their output type through it.

    /// <summary>
    /// The view model of one or more configurable terminals whose output type the data type gallery sets.
    /// </summary>
    public class ConfigurableTerminalViewModel : ElementViewModel, IDataTypeGalleryEditor
    {
        /// <summary>Initializes a new instance of the <see cref="ConfigurableTerminalViewModel"/> class.</summary>
        /// <param name="terminal">The terminal.</param>
        public ConfigurableTerminalViewModel(IConfigurableTerminal terminal)
            : this(new[] { terminal })
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ConfigurableTerminalViewModel"/> class.</summary>
        /// <param name="terminals">The terminals, configured together.</param>
        public ConfigurableTerminalViewModel(IEnumerable<IConfigurableTerminal> terminals)
            : base(terminals.OfType<Element>())
        {
            ConfigurableTerminals = terminals.ToList();
        }

        /// <summary>Gets the terminals configured.</summary>
        public IList<IConfigurableTerminal> ConfigurableTerminals { get; }

        /// <inheritdoc />
        public ValriTor SelectedDataType => ConfigurableTerminals.FirstOrDefault()?.CurrentDataType ?? ValriTor.Unset;

        /// <inheritdoc />
        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption) => PropertyTypeCompatibility.Compatible;

        /// <inheritdoc />
        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        /// <inheritdoc />
        public DataTypeOption SelectedDataOption => RegisteredOptions?.FirstOrDefault(option => option.IsCompatibleType(SelectedDataType));

        /// <inheritdoc />
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            using (var transaction = TransactionManager.BeginTransaction("Set terminal type", TransactionPurpose.User))
            {
                foreach (var terminal in ConfigurableTerminals)
                {
                    terminal.TypeOverrideKind = TypeOverrideKind.ExplicitDataType;
                    terminal.DesiredType = dataTypeOption.DataType;
                }
                transaction.Commit();
            }
        }

        /// <inheritdoc />
        public Terminal TerminalToConfigure => ConfigurableTerminals.FirstOrDefault() as Terminal;

        /// <inheritdoc />
        public IViewModel ViewModel => this;
    }
}
