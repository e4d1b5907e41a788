using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A discriminated union-ish class that has two instances: one for overridable methods that have corresponding
    /// methods that MUST be overridden, and one for overridable methods with no corresponding methods to override.
    /// </summary>
    public sealed class TypeDefinitionOverridableMethodGroup
    {
        /// <summary>
        /// The constructor is private so the two static instances are the only ones, which lets
        /// callers compare groups by reference.
        /// </summary>
        private TypeDefinitionOverridableMethodGroup() { }

        /// <summary>
        /// The singleton instance for the "override required" group.
        /// </summary>
        public static TypeDefinitionOverridableMethodGroup OverrideRequired
        {
            get
            {
                return _overrideRequired;
            }
        }

        // see comment for OverrideRequired for explanation.
        static readonly TypeDefinitionOverridableMethodGroup _overrideRequired = new TypeDefinitionOverridableMethodGroup
        {
            SortIndex = OverrideRequiredIndex,
            _displayName = LocalizedStrings.TypeDefinitionAddOverrideDialog_OverrideRequired
        };

        /// <summary>
        /// The singleton for the "override NOT required" group.
        /// </summary>
        public static TypeDefinitionOverridableMethodGroup OverrideNotRequired
        {
            get
            {
                return _overrideNotRequired;
            }
        }

        // see comment for OverrideRequired for explanation.
        static readonly TypeDefinitionOverridableMethodGroup _overrideNotRequired = new TypeDefinitionOverridableMethodGroup
        {
            SortIndex = OverrideNotRequiredIndex,
            _displayName = LocalizedStrings.TypeDefinitionAddOverrideDialog_OverrideNotRequired
        };

        /// <summary>
        /// There are two groups, and this number defines how they should be ordered.
        /// </summary>
        public int SortIndex { get; private set; }

        /// <summary>
        /// Required methods get the lower index so they sort ahead of the optional ones; keep the
        /// two values distinct or the order becomes undefined.
        /// </summary>
        private const int OverrideRequiredIndex = 0;
        private const int OverrideNotRequiredIndex = 1;

        /// <summary>
        /// Set only through the object initializers of the two static instances, so ToString never
        /// returns a value assigned anywhere else.
        /// </summary>
        private string _displayName;
        /// <summary>
        /// Returns the translated resource message for this group.
        /// </summary>
        /// <returns>The display name of this group.</returns>
        public override string ToString()
        {
            return _displayName;
        }
    }
}
