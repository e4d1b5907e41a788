using System;
using System.Windows;
using NationalInstruments.Core;
using ToolTip = System.Windows.Controls.ToolTip;
using ToolTipService = System.Windows.Controls.ToolTipService;

namespace NationalInstruments.ContextualHelp
{
    /// <summary>
    /// Utility class to set and remove the info tips on different user controls called in different files 
    /// </summary>
    public static class InfoTipFramework
    {
        #region Public Methods
        /// <summary>
        /// Sets the info tip on the UI element.
        /// </summary>
        /// <param name="element">The UI element you set the info tip on.</param>
        /// <param name="title">The title of the info tip.</param>
        /// <param name="getFullHelpId">The function which returns help ID of the info tip needed to set.</param>
        public static void SetupInfoTip(PlatformVisual element, string title, Func<string> getFullHelpId)
        {
            // The two-argument title overload defaults to ConditionallyHide, so callers that pass
            // no behavior get that hiding rule for missing help content.
            SetupInfoTip(element, title, getFullHelpId, InfoTipBehavior.ConditionallyHide);
        }

        /// <summary>
        /// Sets the info tip on the UI element.
        /// </summary>
        /// <param name="element">The UI element you set the info tip on.</param>
        /// <param name="title">The title of the info tip.</param>
        /// <param name="getFullHelpId">The function which returns help ID of the info tip needed to set.</param>
        /// <param name="behavior">The behavior for hiding the opened info tips if the help content is not found.</param>
        public static void SetupInfoTip(PlatformVisual element, string title, Func<string> getFullHelpId, InfoTipBehavior behavior)
        {
            SetupInfoTip(element, new InfoTipProvider(title, null, getFullHelpId, behavior));
        }

        /// <summary>
        /// Sets the info tip on the UI element.
        /// </summary>
        /// <param name="element">The UI element you set the info tip on.</param>
        /// <param name="getFullHelpId">The function which returns help ID of the info tip needed to set.</param>
        public static void SetupInfoTip(PlatformVisual element, Func<string> getFullHelpId)
        {
            SetupInfoTip(element, null, getFullHelpId);
        }

        /// <summary>
        /// Sets the info tip on the UI element.
        /// </summary>
        /// <param name="element">The UI element you set the info tip on.</param>
        /// <param name="getFullHelpId">The function which returns help ID of the info tip needed to set.</param>
        /// <param name="behavior">The behavior for hiding the opened info tips if the help content is not found.</param>
        public static void SetupInfoTip(PlatformVisual element, Func<string> getFullHelpId, InfoTipBehavior behavior)
        {
            SetupInfoTip(element, null, getFullHelpId, behavior);
        }

        /// <summary>
        /// Sets the info tip on the UI element.
        /// </summary>
        /// <param name="element">The UI element you set the info tip on.</param>
        /// <param name="title">The title of the info tip.</param>
        /// <param name="helpId">The help ID of the info tip needed to set.</param>
        public static void SetupInfoTip(PlatformVisual element, string title, string helpId)
        {
            // The help ID is captured once here; later changes to the caller's variable are not
            // seen because the string is copied into the closure.
            SetupInfoTip(element, title, () => helpId);
        }

        /// <summary>
        /// Sets the info tip on the UI element.
        /// </summary>
        /// <param name="element">The UI element you set the info tip on.</param>
        /// <param name="title">The title of the info tip.</param>
        /// <param name="helpId">The help ID of the info tip needed to set.</param>
        /// <param name="behavior">The behavior for hiding the opened info tips if the help content is not found.</param>
        public static void SetupInfoTip(PlatformVisual element, string title, string helpId, InfoTipBehavior behavior)
        {
            SetupInfoTip(element, title, () => helpId, behavior);
        }

        /// <summary>
        /// Sets the info tip on the UI element.
        /// </summary>
        /// <param name="element">The UI element you set the info tip on.</param>
        /// <param name="provider">The instence providing all info you want to give to the info tip.</param>
        public static void SetupInfoTip(PlatformVisual element, InfoTipProvider provider)
        {
            FrameworkElement elementFrameworkElement = element.AsFrameworkElement;

            // Disable default tooltips to prevent showing the same tooltips twice
            if (TextBlockToolTipIfClippedBehavior.GetAutoToolTip(elementFrameworkElement))
            {
                TextBlockToolTipIfClippedBehavior.SetAutoToolTip(elementFrameworkElement, false);
            }

            // Any existing ToolTip on the element is replaced, so a tooltip set earlier is lost;
            // GetFullHelpIdForVisual relies on this ToolTip instance.
            elementFrameworkElement.ToolTip = new ToolTip { Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom };
            // Disabled controls still show the info tip, so help stays reachable for commands that
            // are currently unavailable.
            ToolTipService.SetShowOnDisabled(elementFrameworkElement, true);

            // ConfigureInfoTip must run after the ToolTip is assigned, since it works on the
            // element whose ToolTip was just set.
            InfoTipProvider.ConfigureInfoTip(elementFrameworkElement, provider, null);
        }

        /// <summary>
        /// Removes the info tip from the UI element.
        /// </summary>
        /// <param name="element">The UI element you remove the info tip from.</param>
        public static void RemoveInfoTip(this PlatformVisual element)
        {
            FrameworkElement elementFrameworkElement = element.AsFrameworkElement;
            // If the element has no ToolTip, or one that is not a ToolTip control, null is passed
            // to Cleanup.
            InfoTipProvider.Cleanup(elementFrameworkElement.ToolTip as ToolTip);
        }

        /// <summary>
        /// Gets the full Help ID from a command.
        /// </summary>
        /// <param name="command">The command to get help ID from.</param>
        /// <returns>The full help ID of the command given.</returns>
        public static string GetFullHelpIdFromCommand(System.Windows.Input.ICommand command)
        {
            // Only ICommandEx commands carry a help ID; any other command, or null, yields an
            // empty string rather than throwing.
            var commandEx = command as ICommandEx;

            if (commandEx != null)
            {
                return commandEx.UniqueId;
            }

            return String.Empty;
        }

        /// <summary>
        /// Gets the full help ID from the visual.
        /// </summary>
        /// <param name="visual">The visual to get the help ID from.</param>
        /// <returns>The full help ID of the visual given.</returns>
        public static string GetFullHelpIdForVisual(FrameworkElement visual)
        {
            ToolTip toolTipControl = visual.ToolTip as ToolTip;

            if (toolTipControl != null)
            {
                // The help ID is read from the ToolTip's DataContext, so this only finds IDs on
                // tooltips that hold an InfoTipProvider there.
                InfoTipProvider infoProvider = toolTipControl.DataContext as InfoTipProvider;

                if (infoProvider != null)
                {
                    return infoProvider.HelpId;
                }
            }

            // An empty string, never null, means the visual has no info tip or a different kind of
            // tooltip.
            return String.Empty;
        }
        #endregion
    }
}
