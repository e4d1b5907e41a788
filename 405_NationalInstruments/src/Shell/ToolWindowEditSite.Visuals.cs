using System;
using System.Runtime.CompilerServices;
using System.Windows;
using NationalInstruments.Controls.Dock;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>Finding the site of a tool window from its visual, and showing, hiding and pinning the window.</summary>
    public partial class ToolWindowEditSite
    {
        // The site of each tool window's root visual (kept beside the visual rather than in a dependency property, so
        // the site stays usable where no visual system runs).
        private static readonly ConditionalWeakTable<DependencyObject, ToolWindowEditSite> _sites =
            new ConditionalWeakTable<DependencyObject, ToolWindowEditSite>();

        private bool _pinned = true;

        /// <summary>Gets or sets whether the tool window stays shown (an unpinned window hides when the user works
        /// elsewhere, <see cref="HideIfNotPinned"/>), as the group the window is docked in holds it; setting it shows or hides the window.</summary>
        public bool Pinned
        {
            get { return WindowGroup.GetGroup(RootVisual.Visual)?.Pinned ?? _pinned; }
            set
            {
                _pinned = value;
                var group = WindowGroup.GetGroup(RootVisual.Visual);
                if (group != null)
                {
                    group.Pinned = value;
                }
                if (value)
                {
                    Show();
                }
                else
                {
                    Hide();
                }
            }
        }

        /// <summary>Gets the site of a tool window's visual, or null when the visual is no open tool window's.</summary>
        /// <param name="visual">The tool window's root visual.</param>
        /// <returns>The site, or null.</returns>
        public static ToolWindowEditSite GetEditSite(DependencyObject visual)
        {
            ToolWindowEditSite site = null;
            return visual != null && _sites.TryGetValue(visual, out site) ? site : null;
        }

        /// <summary>Gets the site of a tool window's visual, or null.</summary>
        /// <param name="visual">The tool window's root visual.</param>
        /// <returns>The site, or null.</returns>
        public static ToolWindowEditSite GetEditSite(PlatformVisual visual)
        {
            return GetEditSite(visual.Visual);
        }

        /// <summary>Gets the site of the tool window of an id open in an edit site, or null when it is not open.</summary>
        /// <param name="editSite">The edit site.</param>
        /// <param name="toolWindowId">The tool window's id.</param>
        /// <returns>The site, or null.</returns>
        public static ToolWindowEditSite GetEditSite(DocumentEditSite editSite, string toolWindowId)
        {
            return editSite == null ? null : GetEditSite(editSite.FindToolWindow(toolWindowId));
        }

        /// <summary>Gets the site of the tool window of an id open in an edit site, or null.</summary>
        /// <param name="editSite">The edit site.</param>
        /// <param name="toolWindowId">The tool window's id.</param>
        /// <returns>The site, or null.</returns>
        public static ToolWindowEditSite GetEditSite(DocumentEditSite editSite, Guid toolWindowId)
        {
            return GetEditSite(editSite, toolWindowId.ToString());
        }

        /// <summary>Records the site of a tool window's root visual.</summary>
        /// <param name="visual">The root visual.</param>
        /// <param name="site">The site.</param>
        internal static void SetEditSite(PlatformVisual visual, ToolWindowEditSite site)
        {
            if (visual.Visual != null)
            {
                _sites.Remove(visual.Visual);
                _sites.Add(visual.Visual, site);
            }
        }

        /// <summary>Shows the tool window (and makes it visible again after <see cref="Hide"/>).</summary>
        public void Show()
        {
            if (RootVisual.AsUIElement != null)
            {
                RootVisual.AsUIElement.Visibility = Visibility.Visible;
            }
            EditSite?.ShowToolWindow(Id, true);
        }

        /// <summary>Hides the tool window; it stays open in its edit site.</summary>
        public void Hide()
        {
            if (RootVisual.AsUIElement != null)
            {
                RootVisual.AsUIElement.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>Hides the tool window unless it is pinned.</summary>
        public void HideIfNotPinned()
        {
            if (!Pinned)
            {
                Hide();
            }
        }

        /// <summary>Marks the edit site of the tool window busy until the result is disposed
        /// (<see cref="DocumentEditSite.SetBusy"/>).</summary>
        /// <returns>The handle that ends the busy state, or null when the window stands in no edit site.</returns>
        public IDisposable SetBusy()
        {
            return EditSite?.SetBusy();
        }
    }

    /// <summary>Finding the open tool windows of an edit site.</summary>
    public partial class DocumentEditSite
    {
        /// <summary>Gets the visual of the open tool window of an id, or the null visual when it is not open.</summary>
        /// <param name="id">The tool window's id.</param>
        /// <returns>The tool window's root visual, or <see cref="PlatformVisual.NullVisual"/>.</returns>
        public PlatformVisual FindToolWindow(string id)
        {
            PlatformVisual visual;
            return id != null && _toolWindows.TryGetValue(id, out visual) ? visual : default(PlatformVisual);
        }

        /// <summary>Gets the visual of the open tool window of an id, or the null visual.</summary>
        /// <param name="id">The tool window's id.</param>
        /// <returns>The tool window's root visual, or <see cref="PlatformVisual.NullVisual"/>.</returns>
        public PlatformVisual FindToolWindow(Guid id)
        {
            return FindToolWindow(id.ToString());
        }
    }
}
