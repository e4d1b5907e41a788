using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// <see langword="Kind"/> for a target Trigger Out Port.
    /// </summary>
    [ExportKind(typeof(TriggerOutputKind))]
    public class TriggerOutputKind : PortKind
    {
        /// <summary>
        /// The name of this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"Port.TriggerOut", SystemModelConstants.SystemModelXmlNamespace);
    }

    /// <summary>
    /// <see langword="Kind"/> for a target Trigger Source Port.
    /// </summary>
    [ExportKind(typeof(TriggerInputKind))]
    public class TriggerInputKind : PortKind
    {
        /// <summary>
        /// The name of this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"Port.TriggerInput", SystemModelConstants.SystemModelXmlNamespace);
    }

    /// <summary>
    /// <see langword="Kind"/> for a target Trigger Source Port.
    /// </summary>
    [ExportKind(typeof(TriggerInputAndOutputIntTristateKind))]
    public class TriggerInputAndOutputIntTristateKind : DigitalInputAndOutputIntTristatePortKind
    {
        /// <summary>
        /// The name of this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"Port.TriggerInputAndOutputIntTristate", SystemModelConstants.SystemModelXmlNamespace);
    }

    /// <summary>
    /// The base class for IO Ports.  This should not be a target IO port.
    /// </summary>
    [ExportKind(typeof(IOPortKind))]
    public class IOPortKind : PortKind
    {
        /// <summary>
        /// The name of this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"Port.Io", SystemModelConstants.SystemModelXmlNamespace);
    }
    /// <summary>
    /// <see langword="Kind"/> for a Live Target Analog Input Port.
    /// </summary>
    [ExportKind(typeof(AnalogInputPortKind))]
    public class AnalogInputPortKind : IOPortKind
    {
        /// <summary>
        /// The name of this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"Port.AnalogInput", SystemModelConstants.SystemModelXmlNamespace);
    }

    /// <summary>
    /// <see langword="Kind"/> for a Live Target Analog Output Port.
    /// </summary>
    [ExportKind(typeof(AnalogOutputPortKind))]
    public class AnalogOutputPortKind : IOPortKind
    {
        /// <summary>
        /// The name of this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"Port.AnalogOutput", SystemModelConstants.SystemModelXmlNamespace);
    }

    /// <summary>
    /// <see langword="Kind"/> for a Live Target Digital Input Port.
    /// </summary>
    [ExportKind(typeof(DigitalInputPortKind))]
    public class DigitalInputPortKind : IOPortKind
    {
        /// <summary>
        /// The name of this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"Port.DigitalInput", SystemModelConstants.SystemModelXmlNamespace);
    }

    /// <summary>
    /// <see langword="Kind"/> for a Live Target Digital Output Port.
    /// </summary>
    [ExportKind(typeof(DigitalOutputPortKind))]
    public class DigitalOutputPortKind : IOPortKind
    {
        /// <summary>
        /// The name of this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"Port.DigitalOutput", SystemModelConstants.SystemModelXmlNamespace);
    }
    /// <summary>
    /// <see langword="Kind"/> for a Live Target Digital Output With Read-back Port.
    /// </summary>
    [ExportKind(typeof(DigitalOutputWithReadBackPortKind))]
    public class DigitalOutputWithReadBackPortKind : IOPortKind
    {
        /// <summary>
        /// The name of this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"Port.DigitalOutputWithReadBack", SystemModelConstants.SystemModelXmlNamespace);
    }

    /// <summary>
    /// <see langword="Kind"/> for a Live Target Io Port.
    /// </summary>
    [ExportKind(typeof(DigitalInputAndOutputIntTristatePortKind))]
    public class DigitalInputAndOutputIntTristatePortKind : IOPortKind
    {
        /// <summary>
        /// The name of this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"Port.DigitalInputAndOutputIntTristate", SystemModelConstants.SystemModelXmlNamespace);
    }

    /// <summary>
    /// Registers symbol-contract validation once per process for the System Model namespace; Shared
    /// keeps a single builder instance in the MEF container.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(SystemModelConstants.SystemModelXmlNamespace)]

    internal class ResourceValidationServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Called by the process service host; it registers for IOPortKind, so the service is tied
        /// to that kind and not to PortKind.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The validator checks only the default alias name symbol, so each I/O port must
            // satisfy the contract for its alias.
            helper.RegisterService<ValidationService, IOPortKind>(
                new SymbolContractValidationService(new DynamicPropertySymbol[] { Symbols.DefaultAliasName }));
        }
    }

    /// <summary>
    /// Kind checks shared by the port services, so direction and analog tests stay the same across
    /// views.
    /// </summary>
    public static class SystemModelCommonUtilities
    {
        /// <summary>
        /// Determines whether the port is an input port.
        /// </summary>
        /// <param name="port">The port to check.</param>
        /// <returns>true if it is an input port, false if not.</returns>
        public static bool IsInput(IPort port)
        {
            // Only the analog and digital input kinds count here; trigger inputs, digital output
            // with read-back and the tristate kinds return false.
            return port.IsKind<SystemModel.AnalogInputPortKind>() || port.IsKind<SystemModel.DigitalInputPortKind>();
        }

        /// <summary>
        /// True for the trigger tristate kind and the plain digital tristate kind, which the
        /// direction text shows as Input/Output.
        /// </summary>
        public static bool IsInputAndOutput(IPort port)
        {
            // Both tristate kinds are listed, so the result does not depend on whether IsKind
            // matches derived kinds.
            return port.IsKind<TriggerInputAndOutputIntTristateKind>() || port.IsKind<DigitalInputAndOutputIntTristatePortKind>();
        }

        /// <summary>
        /// Determines whether the port is an analog port.
        /// </summary>
        /// <param name="port">The port to check.</param>
        /// <returns>true if it is an analog port, false if not.</returns>
        public static bool IsAnalog(IPort port)
        {
            // Everything that is not analog input or output is treated as digital by the card icon
            // choice.
            return port.IsKind<AnalogInputPortKind>() || port.IsKind<AnalogOutputPortKind>();
        }
    }
}
