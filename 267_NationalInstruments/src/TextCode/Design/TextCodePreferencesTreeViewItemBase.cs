using System;
using NationalInstruments.TextCode.Text;
using NationalInstruments.Shell;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// Base for preference pages. Cancel and ResetToDefault do nothing and Commit reports no
    /// change, so a subclass overrides only what its page actually stores.
    /// </summary>
    public abstract class TextCodePreferencesTreeViewItemBase : ITextCodePreferencesTreeViewItem
    {
        /// <summary>
        /// Gets the content to display for this inherited item if it is selected
        /// </summary>
        public abstract Object PreferencesContent
        {
            get;
        }

        /// <summary>
        /// Reset the user interface to the settings stored in the user preferences controller
        /// </summary>
        public virtual void Cancel()
        {
        }

        /// <summary>
        /// Update the user preferences controllers settings object based on the user interface
        /// </summary>
        /// <returns>Returns the results of the committed changes</returns>
        public virtual UserPreferencesChangeResults Commit()
        {
            // None tells the caller that nothing was changed.
            return UserPreferencesChangeResults.None;
        }

        /// <summary>
        /// Reset all the properties in this item to their default values. The user may cancel or commit (or OK) after doing this.
        /// </summary>
        public virtual void ResetToDefault()
        {
        }
    }
}
