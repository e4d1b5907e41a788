using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This to be used a boolean command that represents a toggle (two states (checked or unchecked))
    /// 
    /// The MenuDescriptor must contain a Checkable type, this ensures that support for radiobutton and grouping
    /// is always accompanied by a checkbox.
    /// </summary>
    public sealed class CheckableCommandBuilder : ValueCommandBuilder<bool, CheckableCommandBuilder>
    {
        /// <summary>
        /// Gets the UI type string for a checkbox
        /// </summary>
        protected override string UIType => "checkBox";

        /// <inheritdoc/>
        protected override CheckableCommandBuilder AsDerived()
        {
            // Lets the generic builder's fluent methods return this concrete type.
            return this;
        }

        /// <inheritdoc/>
        protected override System.Type ExpectedCommandParameterType => typeof(NationalInstruments.Core.CheckableCommandParameter);
    }
}
