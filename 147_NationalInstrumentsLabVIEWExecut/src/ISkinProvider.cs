using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// Provides services that allow the skin to be customized
    /// </summary>
    public interface ISkinProvider
    {
        /// <summary>
        /// Provides the appropriate path to a control type's xaml skin resource given the default xaml skin resource path.
        /// </summary>
        /// <param name="t">Type to return the skin path.</param>
        /// <param name="forSilverlight">Whether to get the Silverlight or WPF version of the skin path.</param>
        /// <returns>Skin path for the application to use.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        string SkinPathFromType(Type t, bool forSilverlight);
    }
}
