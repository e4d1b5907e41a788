using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Describes how to adorn a content's display name.
    /// </summary>
    public class HardwareAliasDisplayService
    {
        /// <summary>
        /// Gets the main hardware label for the hardware alias presenter.
        /// Note: The resulting label is displayed in both the graph and config pane.
        /// </summary>
        /// <param name="content">The content from which to get the label</param>
        /// <returns>The main hardware label</returns>
        public static string GetHardwareAliasLabel(ISystemModelContent content)
        {
            // Services are tried in query order and the first non-empty label wins; with none, the
            // result is an empty string, never null.
            return content.QueryService<HardwareAliasDisplayService>()
                .Select(x => x.GetHardwareAliasLabelCore(content))
                .FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? string.Empty;
        }

        protected virtual string GetHardwareAliasLabelCore(ISystemModelContent content)
        {
            if (!content.IsSystemController())
            {
                // Every non-controller content gets the generic device name label unless a service
                // earlier in the query order supplies another.
                return LocalizedStrings.SystemDiagramCommands_DeviceName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the <see cref="SystemDocumentCommandHardwareNameDisplayType"/> for the
        /// hardware alias presenter.
        /// </summary>
        /// <param name="content">The content from which to get the hardware alias display setting.</param>
        /// <param name="displayType">The <see cref="SystemDocumentCommandHardwareNameDisplayType"/>.</param>
        /// <param name="commandParameter"> This hardware alias command parameter.</param>
        public static void GetHardwareAliasDisplaySettings(
            ISystemModelContent content,
            out SystemDocumentCommandHardwareNameDisplayType displayType,
            out ChoiceCommandParameter commandParameter)
        {
            // A fresh settings object starts with the default display type and a null choice
            // parameter.
            var settings = new HardwareAliasDisplaySettings();

            // Get the settnings, but allow last caller in chain to control settings.
            //    - If core method does not set an out setting, then these are initialized as null for any downstream caller.
            //    - If core method wants to override what any others have provided, it can do so.
            foreach (var service in content.QueryService<HardwareAliasDisplayService>().Reverse())
            {
                service.GetHardwareAliasDisplaySettingsCore(content, settings);
            }

            displayType = settings.DisplayType;
            commandParameter = settings.ChoiceCommandParameter;
        }

        /// <summary>
        /// Gets the hardware alias display setting for the hardware alias presenter.
        /// </summary>
        /// <param name="content">The content from which to get the hardware alias display setting.</param>
        /// <param name="settings"> Settings object to be returned.</param>
        protected virtual void GetHardwareAliasDisplaySettingsCore(
            ISystemModelContent content, 
            HardwareAliasDisplaySettings settings)
        {
            //The system properties view needs to mimic the presenters that would be created.
            if (content.IsHardwareAliasReadOnly())
            {
                // Read-only aliases are shown as a read-only text box, matching the presenters the
                // system properties view mimics.
                settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.ReadOnlyTextBox;
            }
            else
            {
                settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.WritableTextBox;
            }
        }

        /// <summary>
        /// Internal class for gettings display setting values.
        /// Useful so settings can be determined by either first or last entity to return results from method.
        /// </summary>
        protected class HardwareAliasDisplaySettings
        {
            /// <summary>
            /// Gets and sets the Display Type.
            /// </summary>
            public SystemDocumentCommandHardwareNameDisplayType DisplayType { get; set; }

            /// <summary>
            /// Gets and sets the ChoiceCommandParameter.
            /// </summary>
            public ChoiceCommandParameter ChoiceCommandParameter { get; set; }
        }
    }
}
