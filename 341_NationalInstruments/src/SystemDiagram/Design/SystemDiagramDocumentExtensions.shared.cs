using System;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    internal static class SystemDiagramDocumentExtensions
    {
        /// <summary>
        /// Fixed identifier shared by the generic overloads, so at most one generic banner exists
        /// and clearing removes it.
        /// </summary>
        private static readonly Guid _bannerAlertId = new Guid("{072D46FD-AC88-4D32-BF7C-517DD4AF3CB7}");

        /// <summary>
        /// Show a generic warning alert for the System Diagram
        /// </summary>
        public static Guid ShowSystemDiagramWarningAlert(this Document document, String message, String tooltip)
        {
            return ShowSystemDiagramWarningAlert(document, _bannerAlertId, message, tooltip);
        }
        
        /// <summary>
        /// Show a system diagram warning alert
        /// </summary>
        public static Guid ShowSystemDiagramWarningAlert(this Document document, Guid alertId, String message, String tooltip)
        {
            // The alert cannot be closed by the user; it stays until removed by ID.
            return document.AddWarningAlert(
                message: message,
                tooltip: tooltip,
                alertId: alertId,
                alertImage: String.Empty,
                closeBehavior: NationalInstruments.Shell.AlertCloseBehavior.IgnoreClosable);
        }
        
        /// <summary>
        /// Clear a generic warning alert for the System Diagram
        /// </summary>
        public static void ClearSystemDiagramWarningAlert(this Document document)
        {
            ClearSystemDiagramWarningAlert(document, _bannerAlertId);
        }
        
        /// <summary>
        /// Clear a system diagram warning alert
        /// </summary>
        public static void ClearSystemDiagramWarningAlert(this Document document, Guid alertId)
        {
            // Removal is keyed only by the ID, so passing the ID returned from showing the alert
            // clears that alert.
            document.RemoveAlert(alertId);
        }
    }
}
