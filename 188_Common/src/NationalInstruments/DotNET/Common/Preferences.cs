/*
 * Stores three per-user boolean options as registry values under Paths.PrefsPathKey in
 * HKEY_CURRENT_USER and exposes them as static properties. Each static getter returns true when
 * its value is absent, so a user with no saved settings gets all three options enabled; the
 * setters write straight to the registry. Display copies the three values when constructed and
 * lets a property browser edit the copies, showing localized names from LocalizedResources. Those
 * edits reach the registry only when Persist is called. GetDisplay returns a fresh snapshot on
 * every call.
 */
using System.ComponentModel;
using Microsoft.Win32;

using NationalInstruments.VSDesigner;
using NationalInstruments.VSDesigner.Attributes;
using NationalInstruments.VSDesigner.ErrorHandling;
using NationalInstruments.VSDesigner.Config2.MStudio.Registry;
using NationalInstruments.Interfaces;
using NationalInstruments.VSDesigner.Utilities;

namespace NationalInstruments.DotNET.Common
{
    /// <summary>
    /// Display properties.
    /// </summary>
    public class Preferences
    {
        /// <summary>
        /// Only the static members and the nested Display are meant to be used, so the outer class
        /// cannot be instantiated.
        /// </summary>
        private Preferences()
        {
        }

        /// <summary>
        /// Registry value name, decoded once when the class is first used; the other two RegKey
        /// fields follow the same pattern.
        /// </summary>
        private static string ShowCodeGenerationTipDialogRegKey = StringDecoder.Decode("\u001E5.\u0014\u001F\u000E\t25-\u00195>?\u001D?4?(;.354\u000E3*\u001E3;65=");
        /// <summary>
        /// Gets or sets whether the explanatory code generation tip is displayed.
        /// </summary>
        public static bool ShowCodeGenerationTipDialog
        {
            get
            {
                // A missing value means true, which matches DefaultValue(true) on
                // Display.ShowCodeGenerationTipDialog; checking existence first keeps that default
                // independent of what GetBoolValue does for a missing value.
                if (!RegistryUtil.ValueExists(Registry.CurrentUser, Paths.PrefsPathKey, Preferences.ShowCodeGenerationTipDialogRegKey))
                    return true;

                return RegistryUtil.GetBoolValue(Registry.CurrentUser, Paths.PrefsPathKey, Preferences.ShowCodeGenerationTipDialogRegKey);
            }
            set
            {
                // Writes immediately with no in-memory cache, so the next get reads the registry
                // again.
                RegistryUtil.SetBoolValue(Registry.CurrentUser, Paths.PrefsPathKey, Preferences.ShowCodeGenerationTipDialogRegKey, value);
            }
        }

        private static string AutomaticallyUpdateProjectsRegKey = StringDecoder.Decode("\u001B/.57;.39;66#\u000F*>;.?\n(50?9.)");
        /// <summary>
        /// Gets or sets whether projects are updated automatically.
        /// </summary>
        public static bool AutomaticallyUpdateProjects
        {
            get
            {
                // Same rule as above: an absent value yields true, in line with the
                // DefaultValue(true) on the matching Display property.
                if (!RegistryUtil.ValueExists(Registry.CurrentUser, Paths.PrefsPathKey, Preferences.AutomaticallyUpdateProjectsRegKey))
                    return true;

                return RegistryUtil.GetBoolValue(Registry.CurrentUser, Paths.PrefsPathKey, Preferences.AutomaticallyUpdateProjectsRegKey);
            }
            set
            {
                RegistryUtil.SetBoolValue(Registry.CurrentUser, Paths.PrefsPathKey, Preferences.AutomaticallyUpdateProjectsRegKey, value);
            }
        }

        private static string AddDependentReferencesRegKey = StringDecoder.Decode("\u001B>>\u001E?*?4>?4.\u0008?<?(?49?)");
        /// <summary>
        /// Gets or sets whether dependent references are added.
        /// </summary>
        public static bool AddDependentReferences
        {
            get
            {
                // Absent value yields true here as well, so all three options start enabled for a
                // user with nothing saved.
                if (!RegistryUtil.ValueExists(Registry.CurrentUser, Paths.PrefsPathKey, Preferences.AddDependentReferencesRegKey))
                    return true;

                return RegistryUtil.GetBoolValue(Registry.CurrentUser, Paths.PrefsPathKey, Preferences.AddDependentReferencesRegKey);
            }
            set
            {
                RegistryUtil.SetBoolValue(Registry.CurrentUser, Paths.PrefsPathKey, Preferences.AddDependentReferencesRegKey, value);
            }
        }

        /// <summary>
        /// Gets a Display instance.
        /// </summary>
        public static Display GetDisplay()
        {
            // Each call reads all three registry values anew; two Display objects do not see each
            // other's edits until one is persisted and a new Display is created.
            return new Display();
        }

        /// <summary>
        /// Display properties.
        /// </summary>
        public class Display : PropertyBrowserFriendlyObject, IPersist
        {
            /// <summary>
            /// Edited copies of the registry values; between construction and Persist they may
            /// differ from what is stored.
            /// </summary>
            private bool mShowCodeGenerationTipDialog;
            private bool mAutomaticallyUpdateProjects;
            private bool mAddDependentReferences;

            /// <summary>
            /// Initializes a new instance of the <see cref="Display"/> class.
            /// </summary>
            public Display()
            {
                // Snapshot taken here; registry changes made after construction are not reflected
                // in this instance.
                mShowCodeGenerationTipDialog = Preferences.ShowCodeGenerationTipDialog;
                mAutomaticallyUpdateProjects = Preferences.AutomaticallyUpdateProjects;
                mAddDependentReferences = Preferences.AddDependentReferences;
            }

            /// <summary>
            /// Gets or sets whether the explanatory code generation tip is displayed.
            /// </summary>
            [LocalizableCategory("Category", typeof(LocalizedResources.Strings.Preferences)),
            LocalizableFriendlyPropertyName("ShowCodeGenerationTipDialogFriendlyName", typeof(LocalizedResources.Strings.Preferences)),
            LocalizableDescription("ShowCodeGenerationTipDialogDescription", typeof(LocalizedResources.Strings.Preferences)),
            Browsable(true),
            DefaultValue(true)]
            public bool ShowCodeGenerationTipDialog
            {
                // Getting or setting touches only the field; the registry stays unchanged until
                // Persist.
                get { return mShowCodeGenerationTipDialog; }
                set { mShowCodeGenerationTipDialog = value; }
            }

            /// <summary>
            /// Gets or sets whether projects are updated automatically.
            /// </summary>
            [Browsable(true),
            DefaultValue(true),
            LocalizableDescription("AutomaticallyUpdateProjectsDescription", typeof(LocalizedResources.Strings.Preferences)),
            LocalizableCategory("Category", typeof(LocalizedResources.Strings.Preferences)),
            LocalizableFriendlyPropertyName("AutomaticallyUpdateProjectsFriendlyName", typeof(LocalizedResources.Strings.Preferences))]
            public bool AutomaticallyUpdateProjects
            {
                get { return mAutomaticallyUpdateProjects; }
                set { mAutomaticallyUpdateProjects = value; }
            }

            /// <summary>
            /// Gets or sets whether dependent references are added.
            /// </summary>
            [Browsable(true),
            DefaultValue(true),
            LocalizableDescription("AddDependentReferencesDescription", typeof(LocalizedResources.Strings.Preferences)),
            LocalizableFriendlyPropertyName("AddDependentReferencesFriendlyName", typeof(LocalizedResources.Strings.Preferences)),
            LocalizableCategory("Category", typeof(LocalizedResources.Strings.Preferences))]
            public bool AddDependentReferences
            {
                get { return mAddDependentReferences; }
                set { mAddDependentReferences = value; }
            }

            /// <summary>
            /// Set the display name for this option.
            /// </summary>
            public override string ToString()
            {
                // Returns the localized group text as the display name, so a missing Group
                // resource makes ToString throw MStudioException.
                return LocalizedResources.Strings.Preferences.Group;
            }

            /// <summary>
            /// Persists this instance.
            /// </summary>
            public void Persist()
            {
                // Writes all three values, changed or not, as three separate registry writes; if
                // one fails, the writes before it remain saved.
                Preferences.ShowCodeGenerationTipDialog = mShowCodeGenerationTipDialog;
                Preferences.AutomaticallyUpdateProjects = mAutomaticallyUpdateProjects;
                Preferences.AddDependentReferences = mAddDependentReferences;
            }
        }
    }
}
