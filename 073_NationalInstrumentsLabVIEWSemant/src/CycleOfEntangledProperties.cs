using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.Naming;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// A DataItemConflict object identifies the conflict as being that the property is involved in a cycle
    /// of properties with incompatible types.
    /// </summary>
    public class CycleOfEntangledProperties : DataItemBindingsConflictUserMessage
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controlName">The name of the control involved in the conflict.</param>
        /// <param name="propertyName">The name of the entangled property involved in the conflict.</param>
        public CycleOfEntangledProperties(QualifiedName controlName, string propertyName)
            : base(0, controlName, propertyName)
        {
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Uses the inherited PropertyName and ControlName; there is no type to report because
            // the conflict is the cycle itself.
            return "The property, " + PropertyName + ", of control, " + ControlName + ", is involved in a cycle of related properties with incompatible types.";
        }
    }
}
