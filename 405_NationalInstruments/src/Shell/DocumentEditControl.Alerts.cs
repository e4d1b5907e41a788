using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Shell
{
    // Written new: the edit control's alerts, zoom and printing, as 288's data viewer view uses them (its out-of-date
    // notice, its zoom and its Print).

    /// <summary>The kind of an edit control's alert.</summary>
    public enum AlertCategory
    {
        /// <summary>A notice of the state of what the edit control shows.</summary>
        Status,

        /// <summary>A warning.</summary>
        Warning,

        /// <summary>An error.</summary>
        Error,
        // The name 390's alerts use for a status alert.
        Informational = Status,
    }

    /// <summary>Whether the user may close an alert.</summary>
    public enum AlertCloseBehavior
    {
        /// <summary>The alert's own setting decides.</summary>
        Default,

        /// <summary>The alert can't be closed by the user; its owner removes it.</summary>
        IgnoreClosable,

        /// <summary>The user may close the alert, for the rest of the session (341's system diagram alerts).</summary>
        ClosedForSession,

        /// <summary>The alert stays until the root target's run completes; its owner removes it (325's alerts).</summary>
        HideWhenRootTargetRunsToCompletion,
        // The names 259/390's alerts use: closable by the user as the alert decides, or kept until its owner removes it.
        UserCanClose = Default,
        UserMustClose = Default,
        AllowUserOverrides = Default,
        Fixed = IgnoreClosable,
        // 341's live system alerts: closed by the user.
        Disposable = Default,
        // Named by 371's lowpass filter alert (next free value, number not in the tree): hidden on the next change of the document.
        HideOnModified = 4,
    }

    /// <summary>An alert shown over an edit control.</summary>
    public class EditControlAlert
    {
        /// <summary>Gets or sets the alert's image.</summary>
        public ImageSource Image { get; set; }

        /// <summary>Gets or sets the alert's kind.</summary>
        public AlertCategory Category { get; set; }

        /// <summary>Gets or sets the alert's message.</summary>
        public string Message { get; set; }

        /// <summary>Gets or sets the id by which the alert's owner finds it.</summary>
        public Guid AlertId { get; set; }

        /// <summary>Gets or sets the id under which the alert is counted in the usage data.</summary>
        public string AlertCategoryId { get; set; }

        /// <summary>Gets or sets whether the user may close the alert.</summary>
        public AlertCloseBehavior CloseBehavior { get; set; }

        /// <summary>Gets or sets whether a clear of all alerts removes this one too.</summary>
        public bool CanAlwaysClear { get; set; }

        /// <summary>Gets or sets more text about the alert (shown when the pointer rests on it), or null.</summary>
        public string Details { get; set; }

        /// <summary>Gets or sets the alert's priority: a greater one is shown first.</summary>
        public double Priority { get; set; }

        /// <summary>Gets or sets whether the alert shows a close button.</summary>
        public bool ShowCloseButton { get; set; }

        /// <summary>Gets or sets the commands the alert offers.</summary>
        public IList<NationalInstruments.Core.ICommandEx> Commands { get; set; } = new NationalInstruments.Core.ICommandEx[0];
    }

    /// <summary>The edit control's alerts, zoom and printing.</summary>
    public partial class DocumentEditControl
    {
        private double _windowZoom = 1.0;

        /// <summary>Identifies the dependency property a binding sets the edit control's <see cref="WindowZoom"/> through
        /// (212's compare document binds each side's zoom to it).</summary>
        public static readonly DependencyProperty WindowZoomProperty = DependencyProperty.Register(
            nameof(WindowZoom), typeof(double), typeof(DocumentEditControl), new PropertyMetadata(1.0, (d, e) => ((DocumentEditControl)d).WindowZoom = (double)e.NewValue));

        /// <summary>Gets the alerts shown over the edit control, oldest first.</summary>
        public ObservableCollection<EditControlAlert> Alerts { get; } = new ObservableCollection<EditControlAlert>();

        /// <summary>Gets or sets the zoom of the edit control's window (1 is 100%); a change calls
        /// <see cref="OnWindowZoomChanged"/>.</summary>
        public double WindowZoom
        {
            get
            {
                return _windowZoom;
            }

            set
            {
                if (_windowZoom != value)
                {
                    _windowZoom = value;
                    OnWindowZoomChanged();
                }
            }
        }

        /// <summary>Gets the zoom levels (in percent) the edit control offers in a zoom control; by default none.</summary>
        public virtual System.Collections.ObjectModel.ReadOnlyCollection<int> ZoomStops => new System.Collections.ObjectModel.ReadOnlyCollection<int>(new int[0]);

        /// <summary>Adds an alert over the edit control.</summary>
        public void AddAlert(ImageSource image, AlertCategory category, string message, Guid alertId = default(Guid), string alertCategoryId = null,
            AlertCloseBehavior alertCloseBehavior = AlertCloseBehavior.Default, bool canAlwaysClear = false)
        {
            Alerts.Add(new EditControlAlert
            {
                Image = image,
                Category = category,
                Message = message,
                AlertId = alertId,
                AlertCategoryId = alertCategoryId,
                CloseBehavior = alertCloseBehavior,
                CanAlwaysClear = canAlwaysClear,
            });
        }

        /// <summary>Gets whether an alert of an id is shown.</summary>
        public bool HasAlert(Guid alertId)
        {
            return Alerts.Any(alert => alert.AlertId == alertId);
        }

        /// <summary>Removes the alerts of an id.</summary>
        public void RemoveAlert(Guid alertId)
        {
            foreach (var alert in Alerts.Where(alert => alert.AlertId == alertId).ToList())
            {
                Alerts.Remove(alert);
            }
        }

        /// <summary>Prints a visual: the user picks the printer, and the part of the visual in the bounds is printed.</summary>
        /// <param name="visual">The visual.</param>
        /// <param name="bounds">The bounds to print, in the visual's coordinates.</param>
        protected void PrintVisual(FrameworkElement visual, Rect bounds)
        {
            var dialog = new PrintDialog();
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            var drawing = new DrawingVisual();
            using (var context = drawing.RenderOpen())
            {
                context.DrawRectangle(new VisualBrush(visual) { Viewbox = bounds, ViewboxUnits = BrushMappingMode.Absolute }, null, new Rect(bounds.Size));
            }
            dialog.PrintVisual(drawing, EditorInfo?.Name ?? string.Empty);
        }
    }
}
