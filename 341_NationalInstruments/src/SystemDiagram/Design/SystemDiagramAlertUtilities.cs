using NationalInstruments.Core;
using System;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Utilities for working with the System Designer alerts.
    /// </summary>
    internal static class SystemDiagramAlertUtilities
    {
        /// <summary>
        /// The id for the discovery alert.
        /// </summary>
        private static readonly Guid _discoveryAlertId = new Guid("{B0AC620D-1DDB-4F86-86AF-5DA2651A853F}");

        /// <summary>
        /// The id for the countdown alert.
        /// </summary>
        private static readonly Guid _calibrationAlertId = new Guid("{C7358D7D-F637-4C75-B48F-4D24DA5D1B51}");

        /// <summary>
        /// Priority of an high priority alert.
        /// </summary>
        public const double HighPriority = 1d;

        /// <summary>
        /// Priority of an operation progress alert. Slightly below high priority.
        /// </summary>
        public const double OperationProgressPriority = 0.75d;

        /// <summary>
        /// Priority of a discovery alert. Slightly below operation progress alerts
        /// </summary>
        public const double DiscoveryPriority = 0.5d;

        /// <summary>
        /// Priority of a calibration countdown alert. Slightly below discovery alerts
        /// </summary>
        public const double CalibrationCountdownPriority = 0.25d;

        /// <summary>
        /// Adds a discovery UI alert.
        /// </summary>
        /// <param name="document">Document to add the alert to.</param>
        /// <param name="message">Info message to display with the alert.</param>
        /// <param name="category">Alert category for the alert.</param>
        /// <param name="alertCommands">Commands to display in the alert.</param>
        public static void AddDiscoveryAlert(this DefinitionDocument document, string message, AlertCategory category, params ICommandEx[] alertCommands)
        {
            // Every discovery alert uses one fixed ID, so a document holds at most one and
            // RemoveDiscoveryAlert needs no extra key.
            document.AddAlert(category.GetIcon(),
                                message,
                                null,
                                DiscoveryPriority,
                                _discoveryAlertId,
                                string.Empty,
                                category,
                                AlertCloseBehavior.ClosedForSession,
                                true,
                                alertCommands);
        }

        /// <summary>
        /// Removes a discovery UI alert.
        /// </summary>
        /// <param name="document">Document to remove the alert from.</param>
        public static void RemoveDiscoveryAlert(this DefinitionDocument document)
        {
            document.RemoveAlert(_discoveryAlertId);
        }

        /// <summary>
        /// Add an operation progress alert.
        /// </summary>
        /// <param name="document">Document to add the alert to.</param>
        /// <param name="systemId">The id of the system the alert is for.</param>
        /// <param name="message">Message to display in the alert.</param>
        /// <param name="tooltip">Tooltip to get on the alert.</param>
        public static Guid AddOperationProgressAlert(this DefinitionDocument document, string systemId, string message, string tooltip)
        {
            // An empty ID is passed on; the returned ID is what later goes to
            // RemoveOperationProgressAlert.
            return AddOperationProgressAlertCore(document, systemId, message, tooltip, Guid.Empty);
        }

        /// <summary>
        /// Add an operation progress alert.
        /// </summary>
        /// <param name="document">Document to add the alert to.</param>
        /// <param name="systemId">The id of the system the alert is for.</param>
        /// <param name="message">Message to display in the alert.</param>
        /// <param name="tooltip">Tooltip to get on the alert.</param>
        /// <param name="id">Id of the alert to add.</param>
        public static void AddOperationProgressAlert(this DefinitionDocument document, string systemId, string message, string tooltip, Guid id)
        {
            AddOperationProgressAlertCore(document, systemId, message, tooltip, id);
        }

        /// <summary>
        /// Removes an operation progress alert.
        /// </summary>
        /// <param name="document">Document to remove the alert from.</param>
        /// <param name="systemId">The id of the system the alert is for.</param>
        /// <param name="id">Id of the alert to remove.</param>
        public static void RemoveOperationProgressAlert(this DefinitionDocument document, string systemId, Guid id)
        {
            var alertManager = document.QueryService<FilteredAlertManager>().FirstOrDefault();
            if (alertManager != null)
            {
                alertManager.RemoveAlert(systemId, id);
            }
        }

        /// <summary>
        /// Without a filtered alert manager nothing is added and Guid.Empty comes back.
        /// </summary>
        private static Guid AddOperationProgressAlertCore(this DefinitionDocument document, string systemId, string message, string tooltip, Guid id)
        {
            var alertManager = document.QueryService<FilteredAlertManager>().FirstOrDefault();
            if (alertManager != null)
            {
                return alertManager.AddAlert(systemId,
                                            DocumentAlertIcons.Info,
                                            message,
                                            tooltip,
                                            OperationProgressPriority,
                                            id,
                                            string.Empty,
                                            AlertCategory.Status,
                                            AlertCloseBehavior.ClosedForSession,
                                            true);
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Sets the calibration countdown alert.
        /// </summary>
        /// <param name="document">Document to remove the alert from.</param>
        /// <param name="systemId">The id of the system the alert is for.</param>
        /// <param name="message">Message to display in the alert.</param>
        public static void SetCalibrationCountdownAlert(this DefinitionDocument document, string systemId, string message)
        {
            // The old alert is cleared first, so adding a new one replaces the earlier message for
            // that system instead of stacking up.
            document.ClearCalibrationCountdownAlert(systemId);
            var alertManager = document.QueryService<FilteredAlertManager>().FirstOrDefault();
            if (alertManager != null)
            {
                // The message also serves as the tooltip.
                alertManager.AddAlert(systemId, DocumentAlertIcons.Info, message, message,
                    CalibrationCountdownPriority,
                    _calibrationAlertId,
                    string.Empty,
                    AlertCategory.Status,
                    AlertCloseBehavior.ClosedForSession,
                    true);
            }
        }

        /// <summary>
        /// Clears the calibration countdown alert.
        /// </summary>
        /// <param name="document">Document from which to clear the alert.</param>
        /// <param name="systemId">The id of the system the alert is for.</param>
        public static void ClearCalibrationCountdownAlert(this DefinitionDocument document, string systemId)
        {
            var alertManager = document.QueryService<FilteredAlertManager>().FirstOrDefault();
            if (alertManager != null)
            {
                alertManager.RemoveAlert(systemId, _calibrationAlertId);
            }
        }

        /// <summary>
        /// Checks whether the document has a calibration countdown alert.
        /// </summary>
        /// <param name="document">Document to check.</param>
        /// <param name="systemId">The id of the system the alert is for.</param>
        /// <returns>Returns true if the document has the calibration countdown alert.</returns>
        public static bool HasCalibrationCountdownAlert(this DefinitionDocument document, string systemId)
        {
            var alertManager = document.QueryService<FilteredAlertManager>().FirstOrDefault();
            return alertManager != null && alertManager.HasAlert(systemId, _calibrationAlertId);
        }

        /// <summary>
        /// Checks whether the document has a calibration countdown alert for the current system.
        /// </summary>
        /// <param name="document">Document to check.</param>
        /// <returns>Returns true if the document has the calibration countdown alert.</returns>
        public static bool HasCalibrationCountdownAlertOnCurrentSystem(this DefinitionDocument document)
        {
            // This checks the document's own alerts rather than the filtered manager, so no system
            // ID is used.
            return document.HasAlert(_calibrationAlertId);
        }
    }
}
