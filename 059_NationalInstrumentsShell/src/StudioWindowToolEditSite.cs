/*
 * Lets a tool window plugin show, hide and pin its dockable wrapper and reach the main
 * StudioWindow. The wrapper is held only weakly, so every member reads its target first and treats
 * a collected wrapper as absent. In that case Show does nothing, Pinned reads false and writes are
 * dropped, and Hide moves focus to the main window.
 */
using System;
using System.Windows;
using NationalInstruments.SourceModel.Shell;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace NationalInstruments.Shell
{
    #region StudioWindowToolEditSite

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class StudioWindowToolEditSite : ToolWindowEditSite
    {
        /// <summary>
        /// Weak so that this site does not keep the dockable wrapper alive after it is discarded.
        /// </summary>
        private WeakReference _dockableWindowParent;
        private StudioWindow _rootWindow;

        internal StudioWindowToolEditSite(PluginToolWindowWrapper owner, StudioWindow root)
        {
            _dockableWindowParent = new WeakReference(owner);
            _rootWindow = root;
        }

        public override void Show()
        {
            var toolWindow = _dockableWindowParent.Target as PluginToolWindowWrapper;
            if (toolWindow != null)
                toolWindow.Open();
        }

        public override void Hide()
        {
            var toolWindow = _dockableWindowParent.Target as PluginToolWindowWrapper;
            if (toolWindow != null)
            {
                // Hide if not pinned
                if (!Pinned)
                {
                    // A pinned wrapper stays open, so Hide on a pinned window does nothing.
                    toolWindow.Close();
                }
            }
            else
            {
                // no tool window, but hide just sets focus to main window
                _rootWindow.Focus();
            }
        }

        public override void HideIfNotPinned()
        {
            if (!Pinned)
            {
                // Hide already skips pinned wrappers; with no wrapper, Pinned reads false, so this
                // also ends with focus on the root window.
                Hide();
            }
        }

        public override bool Pinned
        {
            get
            {
                var toolWindow = _dockableWindowParent.Target as PluginToolWindowWrapper;
                // False when the wrapper has been collected.
                return toolWindow != null && toolWindow.Pinned;
            }
            set
            {
                var toolWindow = _dockableWindowParent.Target as PluginToolWindowWrapper;
                if (toolWindow != null)
                {
                    toolWindow.Pinned = value;
                }
            }
        }

        public override FrameworkElement RootVisual
        {
            // Always the main window, never the tool window itself.
            get { return _rootWindow; }
        }
    }
    #endregion
}
