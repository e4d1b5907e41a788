using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Encapsulates the UDR name and class/tag class name and type for UDR-based events.
    /// </summary>
    public class UdrClassNameAndType
    {
        /// <summary>
        /// Name of the UDR class or tag class.
        /// </summary>
        public CompilableDefinitionName Name { get; }

        /// <summary>
        /// The type of the UDR class or tag class.
        /// </summary>
        public ValriTor Type { get; }

        /// <summary>
        /// Construct the names and type for the associated UDR.
        /// </summary>
        /// <param name="name">The name of the UDR class or tag class.</param>
        /// <param name="type">The type of the UDR class or tag class.</param>
        public UdrClassNameAndType(CompilableDefinitionName name, ValriTor type)
        {
            // Name and Type are set only here, so instances are immutable after construction.
            Name = name;
            Type = type;
        }
    }
}
