using System.Diagnostics.CodeAnalysis;

namespace System.Windows
{
    /// <summary>
    /// Options for framework property metadata.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "parallel Microsoft name.")]
    public enum FrameworkPropertyMetadataOptions
    {
        /// <summary>
        /// No options are set.
        /// </summary>
        None = 0,

        /// <summary>
        /// Specifies that the value is inheritable
        /// </summary>
        Inherits = 1,
    }
}
