using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// Contains helper methods for dealing with GPIB symbols of their content.
    /// </summary>
    public static class GpibCommandHelpers
    {
        /// <summary>
        /// Read by AreBrasarex2UtilitiesInstalled; GetBrasarex2InstallPath repeats the same key as a
        /// literal, so a change to the key must be made in both places.
        /// </summary>
        private const string Brasarex2RegistryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\National Instruments\NI-488.2\CurrentVersion";

        /// <summary>
        /// Returns a list of choices that are a range of numeric values as displayed by the UI.
        /// This is useful when showing a choice list using ChoiceCommandParameterChoice.
        /// </summary>
        /// <param name="pattern">The choice pattern.</param>
        /// <returns>A list of numeric choices.</returns>
        internal static IEnumerable<ChoiceCommandParameterChoice> GenerateNumericRangeChoices(GpibSymbolLabelPattern pattern)
        {
            // Every case returns a materialized list, so the labels are built once per call and
            // each choice's value keeps the element type the setter casts back to (string, int or
            // uint).
            switch (pattern)
            {
                case GpibSymbolLabelPattern.GpibBoardNumber:
                    // Board choices carry the alias text itself ("GPIB0" to "GPIB99") as their
                    // value, not the number, matching the board limit of 100 that IsValidGpibAlias
                    // enforces.
                    return GenerateStringRangeChoicesHelper(Enumerable.Range(0, 100));
                case GpibSymbolLabelPattern.PrimaryAddress:
                    // Primary addresses run from 0 to 30 and keep int values, so the symbol
                    // written from this list must be typed as int.
                    return GenerateNumericRangeChoicesHelper(Enumerable.Range(0, 31), Convert.ToString);
                case GpibSymbolLabelPattern.SecondaryAddress:
                    // The range starts at -1 for "none"; 0 to 30 are shown through FormatSadLabel,
                    // so 5 reads "101 (SA5)".
                    return GenerateNumericRangeChoicesHelper(
                        Enumerable.Range(-1, 32),
                        val => (val == -1) ? Resources.LocalizedStrings.GpibSymbolValue_None : FormatSadLabel(val));
                case GpibSymbolLabelPattern.IoTimeout:
                    // Index 0 disables the timeout and 1 to 17 look up _gpibTimeLabelMap; widening
                    // the range past 17 makes the lookup throw KeyNotFoundException.
                    return GenerateNumericRangeChoicesHelper(
                        Enumerable.Range(0, 18).Select(Convert.ToUInt32),
                        val => (val == 0) ? Resources.LocalizedStrings.GpibSymbolValue_Disable : _gpibTimeLabelMap[val]);
                case GpibSymbolLabelPattern.Hs488CableLength:
                    // Sixteen entries, 0 disabled, 1 singular and 2 to 15 through the meters
                    // format, so 4 reads as that format with 4.
                    return GenerateNumericRangeChoicesHelper(
                        Enumerable.Range(0, 16).Select(Convert.ToUInt32),
                        val =>
                        {
                            switch (val)
                            {
                                case 0:
                                    return Resources.LocalizedStrings.GpibSymbolValue_Disable;
                                case 1:
                                    return Resources.LocalizedStrings.GpibSymbolValue_OneMeter;
                                default:
                                    return string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.GpibSymbolUnit_Meters, val);
                            }
                        });
                case GpibSymbolLabelPattern.ParallelPollDuration:
                    // Shares the time label table with IoTimeout but gives index 0 its own 2
                    // microsecond label rather than "disable"; the same 17 upper bound applies.
                    return GenerateNumericRangeChoicesHelper(
                        Enumerable.Range(0, 18).Select(Convert.ToUInt32),
                        val => (val == 0) ? Resources.LocalizedStrings.GpibSymbolParallelPollDurationValue_2usec : _gpibTimeLabelMap[val]);
                // The listed values are 1 to 3 only; 3 and anything above it fall to the 350 nsec
                // label in the default branch.
                case GpibSymbolLabelPattern.BusTiming:
                    // Have to call Enumerable.Range(1,3) due to the way the values are stored on the HW
                    // Has to be converted to uints since that's what the choice command expects.
                    return GenerateNumericRangeChoicesHelper(
                        Enumerable.Range(1, 3).Select(Convert.ToUInt32),
                        val =>
                        {
                            switch (val)
                            {
                                case 1:
                                    return Resources.LocalizedStrings.GpibSymbolBusTimingValue_2usec;
                                case 2:
                                    return Resources.LocalizedStrings.GpibSymbolValue_500nsec;
                                default:
                                    return Resources.LocalizedStrings.GpibSymbolValue_350nsec;
                            }
                        });
                default:
                    return new List<ChoiceCommandParameterChoice>();
            }
        }

        /// <summary>
        /// Keys must cover 1 to 17 with no gaps, because IoTimeout and ParallelPollDuration index
        /// it directly for every value in their ranges.
        /// </summary>
        private static readonly Dictionary<uint, string> _gpibTimeLabelMap =
            new Dictionary<uint, string>
            {
                { 1, Resources.LocalizedStrings.GpibSymbolValue_10usec },
                { 2, Resources.LocalizedStrings.GpibSymbolValue_30usec },
                { 3, Resources.LocalizedStrings.GpibSymbolValue_100usec },
                { 4, Resources.LocalizedStrings.GpibSymbolValue_300usec },
                { 5, Resources.LocalizedStrings.GpibSymbolValue_1msec },
                { 6, Resources.LocalizedStrings.GpibSymbolValue_3msec },
                { 7, Resources.LocalizedStrings.GpibSymbolValue_10msec },
                { 8, Resources.LocalizedStrings.GpibSymbolValue_30msec },
                { 9, Resources.LocalizedStrings.GpibSymbolValue_100msec },
                { 10, Resources.LocalizedStrings.GpibSymbolValue_300msec },
                { 11, Resources.LocalizedStrings.GpibSymbolValue_1sec },
                { 12, Resources.LocalizedStrings.GpibSymbolValue_3sec },
                { 13, Resources.LocalizedStrings.GpibSymbolValue_10sec },
                { 14, Resources.LocalizedStrings.GpibSymbolValue_30sec },
                { 15, Resources.LocalizedStrings.GpibSymbolValue_100sec },
                { 16, Resources.LocalizedStrings.GpibSymbolValue_300sec },
                { 17, Resources.LocalizedStrings.GpibSymbolValue_1000sec }
            };

        #region GPIB Settings Choice Generation

        /// <summary>
        /// Updates the parameter value to the appropriate value if needed and sets the tool tip.
        /// </summary>
        /// <typeparam name="T">The generic type of the system manager symbol passed in.</typeparam>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="viewModel">The view model that contains the discovery content.</param>
        /// <param name="commandDescription">The string that describes the purpose of the command that is to be configured.</param>
        /// <param name="gpibSymbol">The gpib symbol that specifies the value to set the parameter value to.</param>
        /// <param name="getChoices">Method to call to get the choice values to display in the dropdown.</param>
        /// <returns>True if the GPIB device was found in discovery and the gpibSymbol specified is defined on that content. False otherwise.</returns>
        internal static bool CanUpdatePropertyForChoiceCommand<T>(
            this ICommandParameter parameter,
            IProvideSystemDocumentContent viewModel,
            string commandDescription,
            DynamicPropertySymbol<T> gpibSymbol,
            Func<IEnumerable<ChoiceCommandParameterChoice>> getChoices)
        {
            // Only choice parameters can hold a chosen value here; any other parameter is reported
            // as not found without touching its tool tip.
            var choices = parameter as ChoiceCommandParameter;
            if (choices == null)
            {
                return false;
            }

            // Force the parameter to retrieve its choices.
            IEnumerable<ChoiceCommandParameterChoice> temp = choices.Choices ?? (choices.Choices = getChoices());

            // When the device is not found, the first generated choice is selected instead, so
            // getChoices must return at least one item or First throws.
            T symbolValue = default(T);
            bool found = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(viewModel?.SystemModelContent)?.TryGetValue(gpibSymbol, out symbolValue) ?? false;
            // The fallback cast from the first choice's value requires getChoices to produce
            // values of type T exactly, for example uint for the time lists; an int choice would
            // fail the unboxing cast.
            ChoiceCommandParameter.SetChosen(parameter, found ? symbolValue : (T)temp.First().Value);

            parameter.ConfigureCommandParameterToShowToolTip(commandDescription);

            return found;
        }

        /// <summary>
        /// Updates the GPIB symbol on the diagram content with the value in the parameter. This method is asynchronous.
        /// </summary>
        /// <typeparam name="T">The generic type of the system manager symbol passed in.</typeparam>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="viewModel">The view model that contains the diagram content.</param>
        /// <param name="gpibSymbol">The gpib symbol that specifies where to store the parameter value.</param>
        /// <returns>A task.</returns>
        internal static Task UpdatePropertyForChoiceCommandAsync<T>(
            this ICommandParameter parameter,
            IProvideSystemDocumentContent viewModel,
            DynamicPropertySymbol<T> gpibSymbol)
        {
            // The chosen value is unboxed to T, so the parameter's choices and the symbol must
            // agree on type, as in CanUpdatePropertyForChoiceCommand.
            return UpdatePropertyAsync(viewModel, gpibSymbol, () => (T)ChoiceCommandParameter.GetChosen(parameter));
        }

        #endregion

        #region Check Box Setting Choice Generation

        /// <summary>
        /// Updates the parameter value to the appropriate value if needed and sets the tool tip.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="viewModel">The view model that contains the discovery content.</param>
        /// <param name="commandDescription">The string that describes the purpose of the command that is to be configured.</param>
        /// <param name="gpibSymbol">The gpib symbol that specifies the value to set the parameter value to.</param>
        /// <returns>True if the GPIB device was found in discovery and the gpibSymbol specified is defined on that content. False otherwise.</returns>
        internal static bool CanUpdatePropertyForCheckBoxCommand(
            this ICommandParameter parameter,
            IProvideSystemDocumentContent viewModel,
            string commandDescription,
            DynamicPropertySymbol<bool> gpibSymbol)
        {
            // A device that was not found shows as unchecked, the same as a stored false.
            bool value = false;
            bool found = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(viewModel?.SystemModelContent)?.TryGetValue(gpibSymbol, out value) ?? false;
            // The tool tip is set whether or not the value was found.
            CheckableCommandParameter.SetChecked(parameter, found && value);

            parameter.ConfigureCommandParameterToShowToolTip(commandDescription);

            return found;
        }

        /// <summary>
        /// Updates the GPIB symbol on the diagram content with the value in the parameter. This method is asynchronous.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="viewModel">The view model that contains the diagram content.</param>
        /// <param name="gpibSymbol">The gpib symbol that specifies where to store the parameter value.</param>
        /// <returns>A task.</returns>
        internal static Task UpdatePropertyForCheckBoxCommandAsync(
            this ICommandParameter parameter,
            IProvideSystemDocumentContent viewModel,
            DynamicPropertySymbol<bool> gpibSymbol)
        {
            // A parameter that is not checkable writes false.
            return UpdatePropertyAsync(viewModel, gpibSymbol, () => (parameter as ICheckableCommandParameter)?.IsChecked ?? false);
        }

        #endregion

        /// <summary>
        /// Updates the GPIB symbol on the diagram content using the value selected by the valueSelector. This method is asynchronous.
        /// </summary>
        /// <typeparam name="T">The generic parameter type for the GPIB symbol.</typeparam>
        /// <param name="viewModel">The view model that contains the diagram content.</param>
        /// <param name="gpibSymbol">The GPIB symbol to update.</param>
        /// <param name="valueSelector">Conversion method from the command parameter to the value with which to update GpibSymbol's value.</param>
        /// <returns>Task representing the asynchronous operation.</returns>
        internal static Task UpdatePropertyAsync<T>(
            IProvideSystemDocumentContent viewModel,
            DynamicPropertySymbol<T> gpibSymbol,
            Func<T> valueSelector)
        {
            // Unlike the readers, there is no null guard: viewModel and the matching discovery
            // content must both exist, or this throws before any task is returned.
            return DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(viewModel.SystemModelContent)
                .SetValueOnContentAsync(gpibSymbol, valueSelector());
        }

        /// <summary>
        /// Updates the parameter the appropriate values.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="viewModel">The view model that contains the discovery content.</param>
        /// <param name="valueSelector">Conversion method from the discovery content to the text to set the parameter with.</param>
        /// <returns><c>True</c> if the operation was successful; <c>False</c> otherwise.</returns>
        internal static bool UpdateStaticTextField(
            this ICommandParameter parameter,
            IProvideSystemDocumentContent viewModel,
            Func<ISystemModelContent, string> valueSelector)
        {
            // When no discovery content matches, the text is left unchanged, yet the method still
            // reports success.
            ISystemModelContent content = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(viewModel?.SystemModelContent);
            if (content != null)
            {
                TextCommandParameter.SetText(parameter, valueSelector(content));
            }

            return true;
        }

        /// <summary>
        /// Launches the specified GPIB related application.
        /// </summary>
        /// <param name="appToLaunch">The application to launch.</param>
        /// <param name="viewModel">The view model that contains the diagram content.</param>
        internal static void LaunchGpibApplication(GpibApplicationToLaunch appToLaunch, IProvideSystemDocumentContent viewModel)
        {
            // Each branch either fills launchInfo and breaks to Process.Start, or returns early
            // without showing anything when content is missing.
            if (viewModel == null)
            {
                return;
            }

            try
            {
                ProcessStartInfo launchInfo = new ProcessStartInfo();
                switch (appToLaunch)
                {
                    case GpibApplicationToLaunch.InteractiveControl:
                        var content = FindMatchingSettableGpibDiscoveryContent(viewModel.SystemModelContent);
                        if (content == null)
                        {
                            return;
                        }
                        string alias;
                        // A board alias must be checked before it is spliced into the quoted ibic
                        // command line below.
                        if (!content.TryGetValue(DiscoverySymbols.HardwareAlias, out alias) || !alias.IsValidGpibAlias())
                        {
                            throw new InvalidOperationException(Resources.LocalizedStrings.GpibMessage_LaunchAppErrorMessage);
                        }

                        // Throws InvalidOperationException when the install path is not in the
                        // registry; the catch below turns it into the error dialog.
                        launchInfo.FileName = LongPath.Combine(GetBrasarex2InstallPath(), "bin", "ibic.exe");
                        launchInfo.Arguments = "-c \"ibfind " + alias + "\"";
                        break;
                    case GpibApplicationToLaunch.GpibAnalyzer:
                        launchInfo.FileName = LongPath.Combine(GetBrasarex2InstallPath(), "analyzer", "analyzer.exe");
                        break;
                    case GpibApplicationToLaunch.Enet1000WebConfig:
                        var parentContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(viewModel.SystemModelContent);
                        if (parentContent == null)
                        {
                            return;
                        }
                        string hostName;
                        // An empty or unparsable host name is reported through the error dialog
                        // instead of building a URL from it.
                        if (!parentContent.TryGetValue(SystemModel.GpibSymbols.EnetHostname, out hostName) || string.IsNullOrEmpty(hostName)
                            || Uri.CheckHostName(hostName) == UriHostNameType.Unknown)
                        {
                            throw new InvalidOperationException(Resources.LocalizedStrings.GpibMessage_LaunchAppErrorMessage);
                        }

                        if (hostName.EndsWith(".local", StringComparison.OrdinalIgnoreCase))
                        {
                            // IE by default opens server name without Internet Explorer. For the hostname that ends with ".local"
                            // IE is launched with link address specified, this way web page of the GPIB Enet Box is opened.
                            launchInfo.FileName = "IExplore.exe";
                            launchInfo.Arguments = "http://" + hostName;
                        }
                        else
                        {
                            // Passing a URL as the file name relies on the shell's default
                            // handling of http links to open a browser.
                            launchInfo.FileName = "http://" + hostName;
                        }
                        break;
                    default:
                        return;
                }

                // If the file is an HTTP link, it will automagically launch the default web browser.
                Process.Start(launchInfo);
            }
            catch (InvalidOperationException exception)
            {
                // Each expected launch failure shares the same dialog; any other exception type
                // propagates to the caller.
                DisplayApplicationLaunchErrorDialog(exception.Message);
            }
            catch (FileNotFoundException exception)
            {
                DisplayApplicationLaunchErrorDialog(exception.Message);
            }
            catch (Win32Exception exception)
            {
                DisplayApplicationLaunchErrorDialog(exception.Message);
            }
            catch (IOException exception)
            {
                DisplayApplicationLaunchErrorDialog(exception.Message);
            }
        }

        internal static bool AreBrasarex2UtilitiesInstalled()
        {
            try
            {
                // A missing key or value, or a value that is not an int, reads as null and counts
                // as not installed.
                int? value = Registry.GetValue(Brasarex2RegistryPath, "NI488UtilitiesInstalled", null) as int?;
                return value != null && value != 0;
            }
            catch (System.IO.IOException)
            {
                // This can occur if there's an issue with the disk when trying to check the registry key.
                return false;
            }
        }

        // returns true if the parameter had Gpib controller port in its source model content 
        // and it is at the end of its topology path (aka down stream)
        internal static bool HasGpibControllerPort(ISystemModelContent content)
        { 
            // Looks at this content and all its descendants, so a controller port nested below the
            // given node also counts.
            return content.SelfAndDescendantContent
                        .OfType<IProcess>()
                        .OfKind<GpibConnectorKind>()
                        .Any(ConnectorHelpers.IsConnectorDownstream);
        }

        /// <summary>
        /// Returns the discovery content of a settable GPIB device (GPIBnn or Enet/1000.n)
        /// </summary>
        /// <param name="diagramContent">The diagram content.</param>
        internal static ISystemModelContent FindMatchingSettableGpibDiscoveryContent(ISystemModelContent diagramContent)
        {
            if (diagramContent == null)
            {
                return null;
            }

            var content = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(diagramContent);
            if (content == null)
            {
                return null;
            }

            // Walks upward from the matching discovery node to the first node that has a discovery
            // address and an alias starting with "GPIB" (case-sensitive), or returns null.
            return content.SelfAndAncestorContent.FirstOrDefault(
                c => c.CheckValue<DiscoveryAddress>(DiscoverySymbols.DiscoveryAddress, x => x != null)
                    && c.CheckValue<string>(DiscoverySymbols.HardwareAlias, x => x.StartsWith("GPIB")));
        }

        /// <summary>
        /// Returns true if the discovery content of the diagram content is GPIB HW not genuine
        /// </summary>
        /// <param name="diagramContent">The diagram content.</param>
        internal static bool IsDiscoveryContentGpibHardwareNotGenuine(ISystemModelContent diagramContent)
        {
            var content = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(diagramContent);
            // A missing discovery match or an unset flag both count as genuine.
            return content?.CheckValueIsTrue(SystemModel.GpibSymbols.GpibHardwareNotGenuine) ?? false;
        }

        internal static bool IsDiscoveryContentDriverInstalled(ISystemModelContent discoveryContent)
        {
            var discoveryContentToCheck = discoveryContent;
            if (discoveryContent != null)
            {
                // A GPIB connector's driver state is held on its parent device, unless that parent
                // is a PXI embedded controller, in which case the connector itself is checked.
                bool isKindGpibConnector = discoveryContent.IsKind<GpibConnectorKind>();
                bool isParentPxiEmbeddedController = isKindGpibConnector && discoveryContent.Parent.IsKind<PxiEmbeddedControllerKind>();

                if (isKindGpibConnector && !isParentPxiEmbeddedController)
                {
                    discoveryContentToCheck = discoveryContent.Parent;
                }
            }

            if (discoveryContentToCheck == null)
            {
                return false;
            }

            // ENET/1000 devices are treated as having the driver regardless of the not-installed
            // flag.
            return discoveryContentToCheck.IsKind<GpibEnet1000DeviceKind>() || !DiagramDiscoveryUtilities.IsDiscoveryContentDriverNotInstalled(discoveryContentToCheck);
        }

        #region Utilities

        /// <summary>
        /// Configures the command parameter to show the specified tool tip message.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="toolTipMessage">The tool tip message.</param>
        internal static void ConfigureCommandParameterToShowToolTip(this ICommandParameter parameter, string toolTipMessage)
        {
            var element = parameter.AssociatedVisual as FrameworkElement;
            if (element != null)
            {
                InfoTipFramework.SetupInfoTip(element, new CustomInfoTipProvider(string.Empty, toolTipMessage));
                // Keeps the longer setting descriptions visible for 30 seconds rather than the
                // default duration.
                ToolTipService.SetShowDuration(element, 30000);
                ToolTipService.SetHasDropShadow(element, false);
            }
        }

        /// <summary>
        /// Gets the base install path for NI-488.2.
        /// </summary>
        /// <returns>The base install path for NI-488.2.</returns>
        private static string GetBrasarex2InstallPath()
        {
            var value = Registry.GetValue(
                @"HKEY_LOCAL_MACHINE\SOFTWARE\National Instruments\NI-488.2\CurrentVersion",
                "Path",
                null) as string;

            // A missing path becomes InvalidOperationException so that LaunchGpibApplication's
            // catch shows the cannot-locate message.
            if (value == null)
            {
                throw new InvalidOperationException(Resources.LocalizedStrings.GpibMessage_CannotLocateAppMessage);
            }

            return value;
        }

        /// <summary>
        /// Determines if a given string represents a valid system alias (GPIBnn).
        /// </summary>
        /// <param name="this">The alias to test.</param>
        /// <returns>
        /// True if the string represents an alias that is valid, False otherwise.
        /// </returns>
        private static bool IsValidGpibAlias(this string @this)
        {
            const string Gpib = "GPIB";

            // For example "gpib7" passes, while "GPIB100", "GPIB-1" and "GPIB" alone fail.
            uint boardNum = 100;
            return (@this.StartsWith(Gpib, StringComparison.OrdinalIgnoreCase) &&
                    uint.TryParse(@this.Substring(Gpib.Length), out boardNum) &&
                    boardNum < 100);
        }

        /// <summary>
        /// Displays an error dialog when launching an app from the GPIB configuration pane fails.
        /// </summary>
        /// <param name="message">The message.</param>
        private static void DisplayApplicationLaunchErrorDialog(string message)
        {
            var messageBox = new NIMessageBoxWindow(
                null,
                message,
                Resources.LocalizedStrings.GpibMessage_LaunchAppErrorCaption,
                NIMessageBoxButton.OK,
                null,
                null,
                null,
                Resources.LocalizedStrings.GpibMessage_CloseButton,
                NIMessageBoxImage.Error,
                null,
                NIMessageBoxResult.None,
                false);
            messageBox.ShowModal();
        }

        #region Choice List Generation Helpers

        /// <summary>
        /// Generates a set of choice values for a numeric range. Acts as a wrapper to the Enumerable.Range
        /// method.
        /// </summary>
        /// <typeparam name="T">Type of choice.</typeparam>
        /// <param name="choiceValues">Enumerable range.</param>
        /// <param name="valueToLabel">Conversion method from T to a string.</param>
        /// <returns>A IEnumerable set of choices for a ChoiceCommandParameter.</returns>
        private static IEnumerable<ChoiceCommandParameterChoice> GenerateNumericRangeChoicesHelper<T>(
            this IEnumerable<T> choiceValues,
            Func<T, string> valueToLabel)
        {
            return choiceValues.Select(val => new ChoiceCommandParameterChoice(val, PlatformImage.NullImage, valueToLabel(val))).ToList();
        }

        /// <summary>
        /// Generates a set of choice values for a numeric range. Acts as a wrapper to the Enumerable.Range
        /// method.
        /// </summary>
        /// <typeparam name="T">Type of choice.</typeparam>
        /// <param name="choiceValues">Enumerable range.</param>
        /// <returns>A IEnumerable set of choices for a ChoiceCommandParameter.</returns>
        private static IEnumerable<ChoiceCommandParameterChoice> GenerateStringRangeChoicesHelper<T>(
            this IEnumerable<T> choiceValues)
        {
            return choiceValues.Select(val => new ChoiceCommandParameterChoice(FormattableString.Invariant($"GPIB{val}"), PlatformImage.NullImage, FormattableString.Invariant($"GPIB{val}"))).ToList();
        }
        #endregion

        private static string FormatSadLabel(int value)
        {
            // Secondary address n is shown as the sent byte 96 + n with its SA index, so 0 gives
            // "96 (SA0)" and 30 gives "126 (SA30)".
            return FormattableString.Invariant($"{96 + value} (SA{value})");
        }

        #endregion
    }
}
