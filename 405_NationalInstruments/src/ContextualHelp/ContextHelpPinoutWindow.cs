using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using LocalizedStrings = NationalInstruments.PlatformFramework.Resources.LocalizedStrings;

namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part): the pinout window of the context help, which 341's hardware configuration pane
    // (its documentation group) and 371's module pinout command open on a device. It shows the device's pinout page: the
    // page of more help (HelpCommonHelpers.GetMoreHelpLink) of the device's help id qualified by "Pinout", as
    // HelpCommonHelpers.GetSpecificationsLink qualifies the specifications page. The device's help comes with the command
    // parameter, as its IContextHelpInfoService.

    /// <summary>A window that shows the pinout page of a device's help.</summary>
    public class ContextHelpPinoutWindow : Window
    {
        /// <summary>Opens the pinout window of the help attached to the command parameter.</summary>
        public static readonly ICommandEx PinoutCommand = new ShellRelayCommand(LaunchPinoutWindowHelper, (parameter, host, site) => CanLaunchPinoutWindowHelper(parameter, host))
        {
            UniqueId = "NI.ContextHelp:PinoutCommand",
            LabelTitle = LocalizedStrings.ContextHelp_PinoutCommandLabel,
        };

        /// <summary>Initializes a new window on a pinout page.</summary>
        /// <param name="link">The address of the pinout page.</param>
        public ContextHelpPinoutWindow(string link)
        {
            Title = LocalizedStrings.ContextHelpPinoutWindow_Label;
            var browser = new WebBrowser();
            Content = browser;
            browser.Navigate(new Uri(link));
        }

        /// <summary>Adds the pinout command, on the help of the selected item, to the configuration pane's documentation group.</summary>
        /// <param name="context">The command content being built.</param>
        /// <param name="contextHelpInfo">The item's <see cref="IContextHelpInfoService"/>; nothing is added for none.</param>
        public static void AddCommandContentToDocumentationGroup(ICommandPresentationContext context, object contextHelpInfo)
        {
            if (!(contextHelpInfo is IContextHelpInfoService info))
            {
                return;
            }
            var parameter = new BaseCommandParameter();
            parameter.AttachService(info);
            using (context.AddGroup(ConfigurationPaneCommands.DocumentationGroupCommand, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
            {
                context.Add(PinoutCommand.SetParameter(parameter));
            }
        }

        /// <summary>Gets whether the help attached to the command parameter has a pinout page.</summary>
        /// <param name="parameter">The command parameter, with the device's <see cref="IContextHelpInfoService"/> attached.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>Whether the pinout window can be opened.</returns>
        public static bool CanLaunchPinoutWindowHelper(ICommandParameter parameter, ICompositionHost host)
        {
            return GetPinoutLink(parameter, host) != null;
        }

        /// <summary>Opens the pinout window on the pinout page of the help attached to the command parameter.</summary>
        /// <param name="parameter">The command parameter, with the device's <see cref="IContextHelpInfoService"/> attached.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The edit site.</param>
        public static void LaunchPinoutWindowHelper(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var link = GetPinoutLink(parameter, host);
            if (link != null)
            {
                new ContextHelpPinoutWindow(link).Show();
            }
        }

        private static string GetPinoutLink(ICommandParameter parameter, ICompositionHost host)
        {
            var helpId = parameter?.QueryService<IContextHelpInfoService>().FirstOrDefault()?.GetHelpId();
            return string.IsNullOrEmpty(helpId) ? null : HelpCommonHelpers.GetMoreHelpLink(helpId + ":Pinout", host);
        }
    }
}
