using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// An <see cref="IHardwareAliasService"/> implementation for serial interfaces.
    /// Serial interfaces have similar hardware aliases in that they default to use
    /// the serial port name as the default name.  This implementation handles that
    /// case.
    /// </summary>
    public class SerialInterfaceHardwareAliasService : HardwareAliasService
    {
        /// <inheritdoc />
        public override string GetHardwareAliasValue(ISystemModelContent content)
        {
            // The base alias is preferred; the serial port name is used only when the alias is
            // null or empty.
            var hardwareAlias = base.GetHardwareAliasValue(content);
            // If the binding is missing, serialPort stays null, and a null alias can be returned.
            content.TryGetValue(DiscoverySymbols.SerialPortBinding, out string serialPort);
            return string.IsNullOrEmpty(hardwareAlias) ? serialPort : hardwareAlias;
        }
    }
}
