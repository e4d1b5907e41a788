using System;
using System.Diagnostics.CodeAnalysis;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Restricts the way isolated storage can be accessed and the resources associated with it.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames",
            Justification = @"Needs to exactly match the SL 3 one.")]
    [Flags]
    public enum IsolatedStorageScope
    {
        /// <summary>Controls minimum isolation level of the store.</summary>
        None = 0,

        /// <summary>Gives each user their own isolated store.</summary>
        User = 1,

        /// <summary>Gives each Silverlight site, of each user, it's own isolated store.</summary>
        Domain = 2,

        /// <summary>Gives each Silverlight application, of each site, of each user, it's own isolated store.</summary>
        Assembly = 4,

        /// <summary>Gets the current scope for this isolated storage object.</summary>
        Application = 32
    }
}
