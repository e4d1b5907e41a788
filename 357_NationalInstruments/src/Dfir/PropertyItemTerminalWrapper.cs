using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using System;
using System.Globalization;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper class that wraps a property item to give it properties that need to be exposed on
    /// a <see cref="Terminal"/>.
    /// </summary>
    public sealed class PropertyItemTerminalWrapper
    {
        /// <summary>
        /// The <see cref="PropertyNode"/> to which the <see cref="Terminal"/> belongs.
        /// </summary>
        private readonly IPropertyNode _ownerBacking;
        /// <summary>
        /// The <see cref="Terminal"/>, which should be one of the <see cref="PropertyNode"/>'s terminals.
        /// </summary>
        private readonly Terminal _terminalBacking;

        /// <summary>
        /// Initializes an instance of a <see cref="PropertyItemTerminalWrapper"/>.
        /// </summary>
        /// <param name="owner">The <see cref="PropertyNode"/> to which the <see cref="Terminal"/> belongs.</param>
        /// <param name="property">The <see cref="PropertyItem"/> associated with the <see cref="Terminal"/>.</param>
        /// <param name="terminal">The <see cref="Terminal"/> corresponding to the provided <see cref="PropertyItem"/>.</param>
        /// <param name="action">The action of the <see cref="PropertyItem"/>.</param>
        public PropertyItemTerminalWrapper(IPropertyNode owner, PropertyItem property, Terminal terminal, NIFieldAccessPolicies action)
        {
            // The path is checked because the default PropertyItem has a null Path, and later code
            // reads Property.Path.
            Verifier.VerifyArgumentIsNotNull(owner, nameof(owner));
            Verifier.VerifyArgumentIsNotNull(property.Path, "property.PropertyPath");
            Verifier.VerifyArgumentIsNotNull(terminal, nameof(terminal));

            _ownerBacking = owner;
            Property = property;
            _terminalBacking = terminal;
            Action = action;
        }

        /// <summary>
        /// Makes a wrapper with the same property and action for another node; the terminal must be
        /// one that already belongs to ownerNode.
        /// </summary>
        internal static PropertyItemTerminalWrapper Copy(IPropertyNode ownerNode, PropertyItemTerminalWrapper itemToCopy, Terminal existingTerminal)
        {
            return new PropertyItemTerminalWrapper(ownerNode, itemToCopy.Property, existingTerminal, itemToCopy.Action);
        }

        /// <summary>
        /// Gets the <see cref="PropertyNode"/> to which the <see cref="Terminal"/> belongs.
        /// </summary>
        public IPropertyNode Owner => _ownerBacking;

        /// <summary>
        /// Gets a reference to the provided <see cref="Terminal"/>.
        /// </summary>
        public Terminal Terminal => _terminalBacking;

        /// <summary>
        /// Gets or sets the <see cref="PropertyItem"/> associated with the <see cref="Terminal"/>.
        /// </summary>
        public PropertyItem Property { get; set; }

        /// <summary>
        /// Gets or sets the access performed by this item.
        /// </summary>
        public NIFieldAccessPolicies Action { get; set; }

        /// <summary>
        /// Returns a string with the terminal direction, the terminal data type and the property.
        /// </summary>
        /// <returns>A <see cref="String"/> that represents the <see cref="PropertyItemTerminalWrapper"/>.</returns>
        public override string ToString()
        {
            // Invariant culture keeps the text stable across locales.
            return string.Format(CultureInfo.InvariantCulture, "[{0} - {1} - {2}]", Terminal.Direction, Terminal.DataType, Property);
        }

        /// <summary>
        /// Determines whether the specified <see cref="PropertyItemTerminalWrapper"/> is functionally equivalent to this <see cref="PropertyItemTerminalWrapper"/>.
        /// </summary>
        public bool IsFunctionallyEquivalentTo(PropertyItemTerminalWrapper other)
        {
            // Owner and terminal identity are ignored, so wrappers on different nodes compare
            // equal when action, direction and property match.
            return other != null &&
                Action == other.Action &&
                Terminal.Direction == other.Terminal.Direction &&
                Property == other.Property;
        }
    }
}
