using NationalInstruments.Core;
using NationalInstruments.MocCommon.Execution;

namespace NationalInstruments.VI.SourceModel
{
    using NationalInstruments.Composition;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// Provides accessors for the AutomaticErrorHandlingUserSetting of a project.
    /// </summary>
    public static class AutomaticErrorHandlingExtensions
    {
         /// <summary>
         /// Preference key for the product-wide default; both the getter and the setter must use
         /// the same key.
         /// </summary>
         private const string NewProjectPreferenceName = "AutomaticErrorHandlingIsEnabledByDefault";

        /// <summary>
        /// Disables automatic error handling for the given project in memory.
        /// Does not save to XML!
        /// </summary>
        public static void DisableAutomaticErrorHandling(this Project project)
        {
            var setting =
                (AutomaticErrorHandlingProjectSetting)
                project.GetUserSetting(AutomaticErrorHandlingProjectSetting.ElementName);

            // Without an existing setting, one is created and registered on the project before the
            // value is changed.
            if (setting == null)
            {
                // The setting has never been instantiated so instantiate it from product default first.
                setting = project.CreateAutomaticErrorHandlingUserSetting();
            }

            setting.AutomaticErrorHandlingEnabled = false;
        }

        /// <summary>
        /// Enables automatic error handling for the given project in memory.
        /// Does not save to XML!
        /// </summary>
        public static void EnableAutomaticErrorHandling(this Project project)
        {
            var setting =
                (AutomaticErrorHandlingProjectSetting)
                project.GetUserSetting(AutomaticErrorHandlingProjectSetting.ElementName);

            if (setting == null)
            {
                // The setting has never been instantiated so instantiate it from product default first.
                setting = project.CreateAutomaticErrorHandlingUserSetting();
            }

            setting.AutomaticErrorHandlingEnabled = true;
        }

        /// <summary>
        /// Creates the automatic error handling user setting from the product preference and sets it in the given Project.
        /// </summary>
        public static AutomaticErrorHandlingProjectSetting CreateAutomaticErrorHandlingUserSetting(this Project project)
        {
            AutomaticErrorHandlingProjectSetting setting = new AutomaticErrorHandlingProjectSetting(project);

            project.SetUserSetting(setting);

            return setting;
        }

        /// <summary>
        /// Gets whether or not automatic error handling should be enabled for the user given their project setting. If
        /// the project setting has not been created, it will return the product setting.
        /// </summary>
        public static bool IsAutomaticErrorHandlingEnabled(this Project project)
        {
            var setting =
                (AutomaticErrorHandlingProjectSetting)
                project.GetUserSetting(AutomaticErrorHandlingProjectSetting.ElementName);

            // A project that has no setting yet falls back to the product preference, and nothing
            // is created as a side effect.
            return setting?.AutomaticErrorHandlingEnabled ??
                project.Host.GetAutomaticErrorHandlingProductSetting();
        }

        /// <summary>
        /// Gets the product setting for automatic error handling option.
        /// </summary>
        public static bool GetAutomaticErrorHandlingProductSetting(this ICompositionHost host)
        {
            var preferenceName = NewProjectPreferenceName;

            // The host default is used only when the stored preference has no value.
            bool defaultAutomaticErrorHandlingSetting = host.GetAutomaticErrorHandlingProductDefault();
            return
                PreferencesHelper.GetPreference(typeof(AutomaticErrorHandlingExtensions), preferenceName, defaultAutomaticErrorHandlingSetting);
        }

        /// <summary>
        /// Sets the product setting for automatic error handling option.
        /// </summary>
        /// <param name="value">True to set default to enabled, false to set default to disabled.</param>
        public static void SetAutomaticErrorHandlingProductSetting(this bool value)
        {
            var preferenceName = NewProjectPreferenceName;

            // Changes the product-wide default only; existing project settings keep their own
            // values.
            PreferencesHelper.SetPreference(typeof(AutomaticErrorHandlingExtensions), preferenceName, value);
        }
    }
}
