using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// The sections of the selection's configuration dialog: each group's content is built under the group's keyword
    /// (and a tab's name), and read back by the same keyword and tab.
    /// </summary>
    public static class SelectionContextDialogSections
    {
        /// <summary>The content keyword of each group.</summary>
        public static readonly IReadOnlyDictionary<SelectionContextDialogGroupIdentifier, string> KeywordsByGroupId =
            Enum.GetValues(typeof(SelectionContextDialogGroupIdentifier)).Cast<SelectionContextDialogGroupIdentifier>()
                .ToDictionary(id => id, id => "SelectionContextDialog." + id);

        /// <summary>Builds the content of group <paramref name="groupId"/> on tab <paramref name="tabName"/> (all tabs by default).</summary>
        public static IDisposable AddContentBuilder(this ICommandPresentationContext context, SelectionContextDialogGroupIdentifier groupId, string tabName = CommandContextHelpers.AllTabs) =>
            CommandContextHelpers.AddContentBuilder(context, KeywordsByGroupId[groupId], tabName);

        /// <summary>The content of group <paramref name="groupId"/> on tab <paramref name="tabName"/>, with the content of all tabs.</summary>
        public static RootCommandContent GetContent(CommandVisualFactoryContext context, SelectionContextDialogGroupIdentifier groupId, string tabName) =>
            context.GetContent(KeywordsByGroupId[groupId], tabName);
    }
}

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// The sections of a configuration popup: its main content, shown on all its tabs.
    /// </summary>
    public static class ConfigurationPopupSections
    {
        public const string MainContentKeyword = "ConfigurationPopup.Main";

        public static IDisposable AddAllTabsMainContentBuilder(this ICommandPresentationContext context) =>
            CommandContextHelpers.AddContentBuilder(context, MainContentKeyword, CommandContextHelpers.AllTabs);
    }
}

namespace NationalInstruments.Core
{
    using NationalInstruments.CBSCommon.Controls.Factories;

    /// <summary>
    /// Adds a choice command to the configuration pane as a combo box that shows the command's errors.
    /// </summary>
    public static class EnumCommandPresentationExtensions
    {
        public static void AddEnumCommand(this ICommandPresentationContext context, ICommandEx command) =>
            context.Add(command, ErrorComboBoxFactory.ForConfigurationPane);

        /// <summary>With its label, or without (<paramref name="createLabel"/> false).</summary>
        public static void AddEnumCommand(this ICommandPresentationContext context, ICommandEx command, bool createLabel) =>
            context.Add(command, createLabel ? ErrorComboBoxFactory.ForConfigurationPane : new ErrorComboBoxFactory(new NationalInstruments.Design.ChoiceComboBoxFactory(), false) { IsForConfigurationPane = true });

        /// <summary>In the visual <paramref name="visualFactory"/> creates.</summary>
        public static void AddEnumCommand(this ICommandPresentationContext context, ICommandEx command, ICommandVisualFactory visualFactory) =>
            context.Add(command, visualFactory);
    }
}
