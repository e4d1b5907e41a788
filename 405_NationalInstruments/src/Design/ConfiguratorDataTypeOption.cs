using NationalInstruments.DataTypes;

// Written new: no part declares them. 381's fixed-point conversion tool makes a gallery option of each data type
// configurator the host exports; 309's and 362's numeric editors tell that option apart from the others (it is offered
// to numeric text boxes only, and makes the editor use its own adaptable options).
namespace NationalInstruments.Design
{
    /// <summary>A configurator that builds data types of a kind (fixed-point, say) from the user's settings.</summary>
    public interface IDataTypeConfigurator
    {
        /// <summary>Gets whether the configurator builds types like a data type.</summary>
        /// <param name="dataType">The data type.</param>
        /// <returns>Whether it does.</returns>
        bool IsCompatibleType(ValriTor dataType);
    }

    /// <summary>
    /// The data type gallery's option that opens a configurator: it stands for no single type; the types it matches are
    /// the configurator's.
    /// </summary>
    public class ConfiguratorDataTypeOption : DataTypeOption
    {
        /// <summary>Initializes a new instance of the <see cref="ConfiguratorDataTypeOption"/> class.</summary>
        /// <param name="configurator">The configurator.</param>
        public ConfiguratorDataTypeOption(IDataTypeConfigurator configurator)
        {
            Configurator = configurator;
        }

        /// <summary>Gets the configurator.</summary>
        public IDataTypeConfigurator Configurator { get; }

        /// <inheritdoc />
        public override ValriTor DataType => ValriTor.Unset;

        /// <summary>Configures an editor's type through this option (381's fixed-point conversion tool, for the terminal
        /// it is shown for): the editor sets its type from the option; nothing happens without an editor.</summary>
        /// <param name="editor">The editor, or null.</param>
        /// <param name="parameter">Not read here (the callers pass null).</param>
        public void ConfigureType(IDataTypeGalleryEditor editor, object parameter)
        {
            editor?.SetDataType(this);
        }

        /// <inheritdoc />
        public override bool IsCompatibleType(ValriTor dataType) => Configurator?.IsCompatibleType(dataType) == true;
    }
}
