/*
 * Defines two shell commands for the frequency graph: a group entry and a checkbox that switches
 * the active frequency graph between linear amplitude and decibel display. The checkbox's
 * can-execute handler copies the current display mode into the checkbox state. Its execute handler
 * writes the checkbox state back as a display mode. Both handlers reach the view model through the
 * same chain: from the edit site's control, to its current view, to the graph panel, to the active
 * graph's data context.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides static commands for the Frequency graph plugin.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class FrequencyGraphCommands
    {
        /// <summary>
        /// Gets a <see cref="ICommandEx"/> that sets the amplitude axis display mode to a radix-20 logarithmic scale or time-domain value (Amplitude).
        /// </summary>
        public static readonly ICommandEx FrequencyGraphAxisModeCommand;

        /// <summary>
        /// Gets a <see cref="ICommandEx"/> that groups the frequency graph commands.
        /// </summary>
        public static readonly ICommandEx FrequencyGraphGroupCommand;

        /// <summary>
        /// Runs once when the class is first used, so both commands are single shared instances.
        /// </summary>
        static FrequencyGraphCommands()
        {
            // Execution goes to SetFrequencyAxisMode, and CanSetFrequencyGraphAxisMode is queried
            // for enablement and checkbox state.
            FrequencyGraphAxisModeCommand = new ShellRelayCommand(SetFrequencyAxisMode, CanSetFrequencyGraphAxisMode)
            {
                UniqueId = "NI.DataViewerDocumentCommands:FrequencyGraphAxisModeCommand",
                LabelTitle = Resources.LocalizedStrings.FrequencyGraphCommands_YAxisModeCommandName,
                UIType = "checkBox",
                Weight = 10
            };

            // Has no execute or can-execute handlers; it only supplies the label and weight for
            // the group that holds the axis-mode command.
            FrequencyGraphGroupCommand = new ShellRelayCommand()
            {
                UniqueId = "NI.DataViewerDocumentCommands:FrequencyGraphGroupCommand",
                LabelTitle = Resources.LocalizedStrings.FrequencyGraphCommands_FrequencyGraphGroupCommandName,
                Weight = 10
            };
        }

        /// <summary>
        /// Each step of the chain uses a type test, so any other editor, view, panel or graph
        /// leaves the display mode untouched.
        /// </summary>
        private static void SetFrequencyAxisMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewer = site.EditControl as DataViewerView;
            if (viewer != null)
            {
                if (viewer.CurrentView is FrameworkElement contentElement)
                {
                    if (contentElement.DataContext is IGraphPanelViewModel graphPanel)
                    {
                        // ActiveGraph must be a FrameworkElement, because this direct cast throws
                        // rather than skipping.
                        var graph = (FrameworkElement)graphPanel.ActiveGraph;
                        if (graph.DataContext is FrequencyGraphViewModel posteriorDistributionGraphNewModel)
                        {
                            if (parameter is CheckableCommandParameter radioParameter)
                            {
                                // A null IsChecked counts as unchecked and selects linear
                                // Amplitude. Assigning DisplayMode makes the view model recompute
                                // the spectrum.
                                if (radioParameter.IsChecked == true)
                                {
                                    posteriorDistributionGraphNewModel.DisplayMode = FrequencyGraphDisplayMode.AmplitudeDecibels;
                                }
                                else
                                {
                                    posteriorDistributionGraphNewModel.DisplayMode = FrequencyGraphDisplayMode.Amplitude;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Also keeps the checkbox in sync by setting IsChecked from the current mode. It returns
        /// true in every case, so the command stays enabled even when no frequency graph is active.
        /// </summary>
        private static bool CanSetFrequencyGraphAxisMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is CheckableCommandParameter radioParameter)
            {
                if (site.EditControl is DataViewerView viewer)
                {
                    if (viewer.CurrentView is FrameworkElement contentElement)
                    {
                        if (contentElement.DataContext is IGraphPanelViewModel graphPanel)
                        {
                            var graph = (FrameworkElement)graphPanel.ActiveGraph;
                            if (graph.DataContext is FrequencyGraphViewModel posteriorDistributionGraphNewModel)
                            {
                                radioParameter.IsChecked = posteriorDistributionGraphNewModel.DisplayMode == FrequencyGraphDisplayMode.AmplitudeDecibels;
                            }
                        }
                    }
                }
            }

            return true;
        }
    }
}
