using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The base of a page of the user preferences dialog that a <see cref="UserPreferencesProvider"/> creates. Written
    /// new (declared in no part of this generation) with the members the pages of 334, 351, 361 and 373 override: a page
    /// commits its changes, may cancel them, resets its controls to the defaults and shows its visual.
    /// </summary>
    public abstract class UserPreferencesPage : IUserPreferencesPage
    {
        /// <inheritdoc />
        public abstract UserPreferencesChangeResults CommitChanges();

        /// <inheritdoc />
        /// <remarks>A page that changes nothing before <see cref="CommitChanges"/> has nothing to undo.</remarks>
        public virtual void CancelChanges()
        {
        }

        /// <inheritdoc />
        /// <remarks>Resets through <see cref="NotifyResetDefaultValues"/>, which pages override when they tell what the
        /// reset needs of the application.</remarks>
        public virtual void NotifyResetDefaults()
        {
            NotifyResetDefaultValues();
        }

        /// <summary>
        /// Resets the page's controls to the default values.
        /// </summary>
        /// <returns>What the reset needs of the application.</returns>
        public virtual UserPreferencesChangeResults NotifyResetDefaultValues()
        {
            return UserPreferencesChangeResults.None;
        }

        /// <inheritdoc />
        public abstract PlatformVisual Visual { get; }
    }
}
