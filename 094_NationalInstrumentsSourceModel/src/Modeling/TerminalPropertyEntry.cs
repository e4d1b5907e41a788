/*
 * Exposes one Terminal as a property-grid entry in the "Node Configuration" category that is
 * always browsable, never read-only and has no custom value editor. Its name and display name both
 * come from the terminal's identifier, and its type comes from the terminal's data type only when
 * that type is compiled.
 */
using System;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// <see cref="PropertyEntry"/> for NodeConfiguration properties.
    /// </summary>
    public sealed class TerminalPropertyEntry : PropertyEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalPropertyEntry"/> class.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        public TerminalPropertyEntry(Terminal terminal)
        {
            // The terminal should be non-null, since every getter below reads its members.
            Terminal = terminal;
        }

        /// <summary>
        /// Gets the terminal.
        /// </summary>      
        public Terminal Terminal { get; private set; }

        /// <inheritdoc />
        public override string PropertyName
        {
            get { return Terminal.Identifier; }
        }

        /// <inheritdoc />
        public override string DisplayName
        {
            // The display name is the same identifier as PropertyName, with no formatting applied.
            get { return Terminal.Identifier; }
        }

        /// <inheritdoc />
        public override Type PropertyType
        {
            // Returns null for a data type that is not compiled, so consumers must allow for an
            // unknown property type.
            get { return Terminal.DataType.IsCompiled ? Terminal.DataType.CompiledType : null; }
        }

        /// <inheritdoc />
        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override string CategoryName
        {
            get
            {
                return "Node Configuration";
            }
        }

        /// <inheritdoc />
        public override EditorBrowsableState Browsable
        {
            get
            {
                return EditorBrowsableState.Always;
            }
        }

        /// <inheritdoc />
        public override PropertyValueEditor PropertyValueEditor
        {
            get
            {
                // Null supplies no custom editor for this entry.
                return null;
            }
        }
    }
}
