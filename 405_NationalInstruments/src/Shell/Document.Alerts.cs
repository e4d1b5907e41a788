using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the alerts of a document, which 235, 259, 295, 307, 325,
    // 341, 371 and 390 add, test and remove by id; a source file document shows them over each of its edit controls
    // (DocumentEditControl.Alerts).
    public partial class Document
    {
        private readonly List<EditControlAlert> _documentAlerts = new List<EditControlAlert>();

        /// <summary>Gets the alerts of the document, oldest first.</summary>
        public IEnumerable<EditControlAlert> DocumentAlerts => _documentAlerts.ToList();

        /// <summary>
        /// Adds an alert to the document, in place of the alert of the same id it shows (a new id is made for an empty one).
        /// </summary>
        /// <param name="image">The alert's image, or null.</param>
        /// <param name="message">The alert's message.</param>
        /// <param name="details">More text about the alert, or null.</param>
        /// <param name="priority">The alert's priority (a greater one is shown first).</param>
        /// <param name="alertId">The id by which the alert's owner finds it.</param>
        /// <param name="ceipId">The id under which the alert is counted in the usage data, or null.</param>
        /// <param name="category">The alert's kind.</param>
        /// <param name="closeBehavior">Whether the user may close the alert.</param>
        /// <param name="showCloseButton">Whether the alert shows a close button.</param>
        /// <param name="commands">The commands the alert offers.</param>
        /// <returns>The id of the alert.</returns>
        public Guid AddAlert(ImageSource image, string message, string details, double priority, Guid alertId, string ceipId,
            AlertCategory category, AlertCloseBehavior closeBehavior, bool showCloseButton, params ICommandEx[] commands)
        {
            var alert = new EditControlAlert
            {
                Image = image,
                Category = category,
                Message = message,
                Details = details,
                Priority = priority,
                AlertId = alertId == Guid.Empty ? Guid.NewGuid() : alertId,
                AlertCategoryId = ceipId,
                CloseBehavior = closeBehavior,
                ShowCloseButton = showCloseButton,
                Commands = commands ?? new ICommandEx[0],
            };
            RemoveAlert(alert.AlertId);
            _documentAlerts.Add(alert);
            OnAlertAdded(alert);
            return alert.AlertId;
        }

        /// <summary>
        /// Adds a warning alert to the document (see <see cref="AddAlert"/>).
        /// </summary>
        /// <param name="message">The alert's message.</param>
        /// <param name="tooltip">The text shown when the pointer rests on the alert, or null.</param>
        /// <param name="alertId">The id by which the alert's owner finds it; a new one is made for an empty id.</param>
        /// <param name="alertImage">The resource path of the alert's image, or empty for none.</param>
        /// <param name="closeBehavior">Whether the user may close the alert.</param>
        /// <returns>The id of the alert.</returns>
        public Guid AddWarningAlert(string message, string tooltip, Guid alertId, string alertImage, AlertCloseBehavior closeBehavior)
        {
            var image = string.IsNullOrEmpty(alertImage) ? null : new BitmapImage(new Uri(alertImage, UriKind.RelativeOrAbsolute));
            return AddAlert(image, message, tooltip, 0, alertId, null, AlertCategory.Warning, closeBehavior, closeBehavior != AlertCloseBehavior.IgnoreClosable);
        }

        /// <summary>
        /// Adds a warning alert with a priority, a close button and commands (371's filter change alert: its details and
        /// undo); see <see cref="AddAlert"/>.
        /// </summary>
        /// <param name="message">The alert's message.</param>
        /// <param name="tooltip">The text shown when the pointer rests on the alert, or null.</param>
        /// <param name="priority">The alert's priority (a greater one is shown first).</param>
        /// <param name="alertId">The id by which the alert's owner finds it; a new one is made for an empty id.</param>
        /// <param name="alertImage">The resource path of the alert's image, or null or empty for none.</param>
        /// <param name="closeBehavior">Whether the user may close the alert.</param>
        /// <param name="showCloseButton">Whether the alert shows a close button.</param>
        /// <param name="commands">The commands the alert offers.</param>
        /// <returns>The id of the alert.</returns>
        public Guid AddWarningAlert(string message, string tooltip, double priority, Guid alertId, string alertImage,
            AlertCloseBehavior closeBehavior, bool showCloseButton, params ICommandEx[] commands)
        {
            var image = string.IsNullOrEmpty(alertImage) ? null : new BitmapImage(new Uri(alertImage, UriKind.RelativeOrAbsolute));
            return AddAlert(image, message, tooltip, priority, alertId, null, AlertCategory.Warning, closeBehavior, showCloseButton, commands);
        }

        /// <summary>Gets whether the document shows an alert of an id.</summary>
        /// <param name="alertId">The alert's id.</param>
        /// <returns>True when it does.</returns>
        public bool HasAlert(Guid alertId)
        {
            return _documentAlerts.Any(alert => alert.AlertId == alertId);
        }

        /// <summary>Removes the document's alert of an id, if it shows one.</summary>
        /// <param name="alertId">The alert's id.</param>
        public void RemoveAlert(Guid alertId)
        {
            foreach (var alert in _documentAlerts.Where(alert => alert.AlertId == alertId).ToList())
            {
                _documentAlerts.Remove(alert);
                OnAlertRemoved(alert);
            }
        }

        /// <summary>Called when an alert was added to the document; nothing by default.</summary>
        /// <param name="alert">The alert.</param>
        protected virtual void OnAlertAdded(EditControlAlert alert)
        {
        }

        /// <summary>Called when an alert was removed from the document; nothing by default.</summary>
        /// <param name="alert">The alert.</param>
        protected virtual void OnAlertRemoved(EditControlAlert alert)
        {
        }
    }
}
