using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Custom user preference pages that can be exported via MEF.
    /// </summary>
    public interface IUserPreferencesPage
    {
        /// <summary>
        /// Commits any changes made by the user via the user preferences visual page. 
        /// Implementations should be identical to a standard visual set property.
        /// </summary>
        /// <returns>Describes additional user preferences actions that may need to be taken by the user.</returns>
        UserPreferencesChangeResults CommitChanges();

        /// <summary>
        /// Cancels any changed made by the user via the user preferences visual page.
        /// Implementation should be identical to a standard visual undo transaction.
        /// </summary>
        void CancelChanges();

        /// <summary>
        /// Notifies the visual page to reset the visual back to defaults.
        /// </summary>
        void NotifyResetDefaults();

        /// <summary>
        /// The visual of this user preferences page.
        /// </summary>
        PlatformVisual Visual { get; }
    }
}
