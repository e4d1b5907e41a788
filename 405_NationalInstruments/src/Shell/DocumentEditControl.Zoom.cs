using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new: the edit control's zoom steps and zoom to fit, its context menu content and the end of its
    // designer's interactive operations, which part 318's panel edit control overrides and calls; the save (on cleanup)
    // and restore (on initialization) of its zoom and scroll offset, which 318's visual definition edit control overrides.
    public partial class DocumentEditControl
    {
        /// <summary>The smallest zoom of the edit control's window.</summary>
        public const double MinimumWindowZoom = 0.1;

        /// <summary>The largest zoom of the edit control's window.</summary>
        public const double MaximumWindowZoom = 10;

        /// <summary>Zooms in one step (by a tenth), up to <see cref="MaximumWindowZoom"/>.</summary>
        public void ZoomIn()
        {
            WindowZoom = Math.Min(WindowZoom * 1.1, MaximumWindowZoom);
        }

        /// <summary>Zooms out one step (by a tenth), down to <see cref="MinimumWindowZoom"/>.</summary>
        public void ZoomOut()
        {
            WindowZoom = Math.Max(WindowZoom * 0.9, MinimumWindowZoom);
        }

        /// <summary>
        /// Zooms the edit control's window so that its designer's content fits into the edit control: content larger
        /// than the edit control (with a margin of 32) is zoomed out to fit, smaller content is shown at 100%. Nothing
        /// changes when zoom or zoom to fit is off or there is no designer's panel.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        public virtual void ZoomToFit(ICommandParameter parameter)
        {
            var panel = Designer?.EditPanel.AsUIElement;
            if (!ZoomEnabled || !ZoomFitEnabled || panel == null)
            {
                return;
            }
            Rect bounds = VisualTreeHelper.GetDescendantBounds(panel);
            if (bounds.IsEmpty)
            {
                bounds = new Rect(panel.DesiredSize);
            }
            WindowZoom = GetZoomToFit(new Size(ActualWidth, ActualHeight), bounds.Size);
        }

        /// <summary>Gets the zoom at which the designer's content fits into the edit control (see <see cref="ZoomToFit"/>);
        /// the present zoom when there is no designer's panel.</summary>
        public virtual double AutoZoomScale
        {
            get
            {
                var panel = Designer?.EditPanel.AsUIElement;
                if (panel == null)
                {
                    return WindowZoom;
                }
                Rect bounds = VisualTreeHelper.GetDescendantBounds(panel);
                return GetZoomToFit(new Size(ActualWidth, ActualHeight), bounds.IsEmpty ? panel.DesiredSize : bounds.Size);
            }
        }

        /// <summary>Gets the zoom at which content of a size fits into a view of a size.</summary>
        /// <param name="viewSize">The size of the view.</param>
        /// <param name="contentSize">The size of the content.</param>
        /// <returns>1 when the content fits, else the smaller ratio of view to content (with a margin of 32), at least
        /// <see cref="MinimumWindowZoom"/>.</returns>
        public static double GetZoomToFit(Size viewSize, Size contentSize)
        {
            double zoom = 1.0;
            if (contentSize.Width > viewSize.Width || contentSize.Height > viewSize.Height)
            {
                zoom = Math.Min(viewSize.Width / (contentSize.Width + 64), viewSize.Height / (contentSize.Height + 64));
            }
            return Math.Max(MinimumWindowZoom, zoom);
        }

        /// <summary>Adds the edit control's content of a context menu; derived edit controls add theirs after the base's,
        /// which adds none.</summary>
        /// <param name="context">The context of the menu.</param>
        /// <param name="sourceVisual">The visual the menu was opened on.</param>
        public virtual void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
        }

        /// <summary>Keeps the zoom (and, in derived edit controls, the scroll offset) of the edit control in its root
        /// element's user setting, in a transaction of the user settings, when the element's envoy keeps user settings.</summary>
        private void SaveScrollAndZoom()
        {
            var root = EditorInfo.RootElement;
            var settings = root?.GetUserSettingsManager() as UserSettingsManagerService;
            if (settings?.TransactionManager == null)
            {
                return;
            }
            using (var transaction = settings.TransactionManager.BeginTransaction("Save scroll and zoom", TransactionPurpose.NonUser))
            {
                var cache = settings.GetUserSetting(root, ScrollAndZoomSettingCache.ElementName) as ScrollAndZoomSettingCache;
                if (cache == null)
                {
                    cache = new ScrollAndZoomSettingCache(root);
                    settings.SetUserSetting(cache);
                }
                PlatformSaveScrollAndZoom(cache, EditorInfo.UniqueId);
                transaction.Commit();
            }
        }

        /// <summary>Restores the zoom and scroll offset the edit control's editor was left at; with none kept (or
        /// when the restore asks for it) the edit control takes its unset action.</summary>
        private void RestoreScrollAndZoom()
        {
            var cache = EditorInfo.RootElement?.GetUserSetting(ScrollAndZoomSettingCache.ElementName) as ScrollAndZoomSettingCache;
            if (cache == null || !cache.HasSetting(EditorInfo.UniqueId) || !PlatformRestoreScrollAndZoom(cache, EditorInfo.UniqueId))
            {
                PlatformUnsetScrollAndZoomAction();
            }
        }

        /// <summary>Keeps the edit control's zoom and scroll offset for an editor; by default the zoom.</summary>
        /// <param name="scrollAndZoomSetting">The setting that keeps them.</param>
        /// <param name="editorName">The editor.</param>
        protected virtual void PlatformSaveScrollAndZoom(ScrollAndZoomSettingCache scrollAndZoomSetting, string editorName)
        {
            scrollAndZoomSetting.SetZoomForSetting(editorName, WindowZoom);
        }

        /// <summary>Restores the edit control's zoom and scroll offset for an editor; by default the zoom.</summary>
        /// <param name="scrollAndZoomSetting">The setting that keeps them.</param>
        /// <param name="editorName">The editor.</param>
        /// <returns>Whether they were restored (else the unset action is taken).</returns>
        protected virtual bool PlatformRestoreScrollAndZoom(ScrollAndZoomSettingCache scrollAndZoomSetting, string editorName)
        {
            WindowZoom = scrollAndZoomSetting.GetZoomForSetting(editorName);
            return true;
        }

        /// <summary>Sets the edit control's view when no zoom and scroll offset are kept for its editor; by default
        /// nothing changes.</summary>
        protected virtual void PlatformUnsetScrollAndZoomAction()
        {
        }

        /// <summary>Ends an interactive operation of a kind on the view models of the edit control's designer.</summary>
        /// <param name="kind">The kind of the operation.</param>
        public void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            Designer?.ViewModel?.EndInteractiveOperation(kind);
        }
    }
}
