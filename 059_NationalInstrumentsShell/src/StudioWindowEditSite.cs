/*
 * Adapts a StudioWindow to the DocumentEditSite contract, so a document editor can reach the
 * shell's composition host, popups, tool windows, overlays, busy state, help and modal dialogs.
 * Most members forward straight to the owning StudioWindow, so Owner must be set before they are
 * used. The editor it serves is the one given at construction, or the window's active editor when
 * none was given. Overlays opened through OpenPopup relay their close to PopupClosed subscribers.
 * Modal windows opened here report their opening and closing back to the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using Divelements.SandDock;
using Divelements.SandRibbon;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Core.Restricted;
using NationalInstruments.Core.Platform;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Shell
{
    #region StudioWindowEditSite

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class StudioWindowEditSite : DocumentEditSite
    {
        #region _owningEditor Field :
        /// <summary>
        /// Null means the site follows whichever editor the window has active at each access.
        /// </summary>
        private readonly DocumentEditor _owningEditor;
        #endregion
        #region PopupClosed Event :
        /// <summary>
        /// Backing delegate for the public PopupClosed event; it is raised only from
        /// OverlayPopupClosed.
        /// </summary>
        private event EventHandler<EventArgs> PopupClosedEvent;
        #endregion
        #region _defaultHelpProvider Field :
        /// <summary>
        /// Created lazily by HelpProvider and reused on every later read while the container
        /// exports no IProvideHelp.
        /// </summary>
        private DefaultHelpProvider _defaultHelpProvider;
        #endregion

        #region Owner Property :
        internal StudioWindow Owner { get; set; }
        #endregion

        #region StudioWindowEditSite Constructor :
        /// <summary>
        /// documentEditor may be null; DocumentEditor then falls back to the owner's active editor.
        /// </summary>
        internal StudioWindowEditSite(DocumentEditor documentEditor, StudioWindow owner)
        {
            Owner = owner;
            _owningEditor = documentEditor;
        }
        #endregion

        #region Host Property :

        public override ICompositionHost Host {
            get { return Owner.Host; }
        }
        #endregion
        #region UserInterface Property :

        public override NationalInstruments.SourceModel.Shell.IUserInterface UserInterface {
            // Resolved from the container on every read rather than cached; GetExportedValue
            // throws if there is not exactly one export.
            get { return Host.CompositionContainer.GetExportedValue<NationalInstruments.SourceModel.Shell.IUserInterface>(); }
        }
        #endregion
        #region DocumentEdit Property :

        public override DependencyObject DocumentEditor {
            get { return _owningEditor ?? Owner.ActiveEditor; }
        }
        #endregion
        #region EditControl Property :

        public override DocumentEditControl EditControl {
            // Casts back to DocumentEditor, so this needs a non-null editor with an active item,
            // or it throws.
            get { return ((DocumentEditor)DocumentEditor).ActiveItem.EditControl; }
        }
        #endregion
        #region SwitchToEditor Method :
        public override void SwitchToEditor(Type editorType)
        {
            // Acts on the window's active editor, which can differ from _owningEditor; does
            // nothing when no editor is active.
            var activeEditor = Owner.ActiveEditor;
            if (activeEditor == null)
                return;
            activeEditor.SwitchToEditor(editorType);
        }
        #endregion
        #region ActiveEditors Property :

        public override IEnumerable<IDocumentEditControlInfo> ActiveEditors {
            get { 
				// Returns null, not an empty sequence, when there is no owner or no active editor,
				// so callers must check for null.
				return Owner != null && Owner.ActiveEditor != null ? Owner.ActiveEditor.EditorInfos : null; 
			}
        }
        #endregion
        #region PopupClosed Event :

        public override event EventHandler<EventArgs> PopupClosed {
            add {
                PopupClosedEvent += value;
            }
            remove {
                PopupClosedEvent -= value;
            }
        }
        #endregion
        #region OpenPopup Method :

        public override void OpenPopup(UIElement popup, UIElement relativeTo, Placement preferredPlacement)
        {
            var overlay = ShowPopup(popup, relativeTo, preferredPlacement);
            // Only overlays opened through this method raise PopupClosed when they close; those
            // from ShowPopup alone do not.
            overlay.PopupClosed += OverlayPopupClosed;
        }
        #endregion
        #region OverlayPopupClosed Method :

        private void OverlayPopupClosed(object sender, EventArgs e)
        {
            // Copying the delegate first means a subscriber removed between the check and the call
            // cannot leave it null.
            var closedEvent = PopupClosedEvent;
            if (closedEvent != null)
                closedEvent(this, EventArgs.Empty);
        }
        #endregion
        #region ClosePopup Method :
        public override void ClosePopup()
        {
            Owner.ClosePopup();
        }
        #endregion
        #region ShowPopup Method :

        public override PopupOverlay ShowPopup(UIElement popup, UIElement relativeTo, Placement preferredPlacement)
        {
            return Owner.ShowPopup(popup, relativeTo, preferredPlacement);
        }
        #endregion
        #region ShowToolWindow Method :
        /// <summary>
        /// Show or activate ToolWindow with specified ID.
        /// </summary>
        /// <param name="toolWindowID">ID of the ToolWindow to be shown.</param>
        /// <param name="activate">True to activate the ToolWindow, False to only show it.</param>

        public override Control ShowToolWindow(Guid toolWindowID, bool activate)
        {
            return Owner.ShowToolWindow(toolWindowID, activate);
        }
        #endregion
        #region RefreshToolWindowRibbonContextGroup Method :

        public override void RefreshToolWindowRibbonContextGroup()
        {
            Owner.UpdateToolWindowRibbonGroup();
        }
        #endregion
        #region OverlayWindowContent Method :

        public override void OverlayWindowContent(FrameworkElement overlay)
        {
            Owner.OverlayWindowContent(overlay);
        }

        #endregion
        #region CloseWindowContentOverlay Method :

        public override void CloseWindowContentOverlay()
        {
            Owner.CloseWindowContentOverlay();
        }
        #endregion
        #region SetBusy Method
        
        public override IDisposable SetBusy()
        {
            return Owner.SetBusy();
        }

        #endregion
        #region HelpProvider Property :

        public override IProvideHelp HelpProvider {
            get { 
                // It's an error to request a service when no service is available. 
                var value = Host.CompositionContainer.GetExportedValueOrDefault<IProvideHelp>();
                // Falls back to one shared DefaultHelpProvider when no IProvideHelp is exported,
                // so this property never returns null.
                if (value == null) 
                {
                    if (_defaultHelpProvider == null)
                        _defaultHelpProvider = new DefaultHelpProvider();
                    return _defaultHelpProvider;
                } 
                return value;
            }
        }
        #endregion

        #region ShowModalDialog Method :
        public override void ShowModalWindow(BaseWindow content)
        {
            // Only a Grid parent is used for sizing; any other parent, or none, returns without
            // showing the dialog.
            var parent = (DependencyObject)VisualTreeWalker.GetParent(Owner) as Grid;
            if (parent == null)
                return;
            // On WPF the dialog is a window of its own: it closes itself (its Closing handlers may
            // veto), and its own size is kept.
            // Keeps a 60-pixel margin inside the parent but never goes below 100; e.g. a 700x400
            // parent allows at most 640x340.
            content.MaxHeight = Math.Max(parent.ActualHeight - 60, 100);
            content.MaxWidth = Math.Max(parent.ActualWidth - 60, 100);
            content.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Closed is hooked before ShowModal, so focus and the window's modal bookkeeping are
            // restored when the dialog ends.
            content.Closed += ModalWindowClosed;
            // Paired with the OnModalWindowClosed call in ModalWindowClosed.
            Owner.OnModalWindowOpened();
            content.ShowModal(Owner, null, null);
        }

        private void ModalWindowClosed(object sender, EventArgs e)
        {
            var window = (BaseWindow)sender;
            // Unhooking the handler lets the window be released after close.
            window.Closed -= ModalWindowClosed;
            // Focus returns to the shell window before it is told that the modal has closed.
            Owner.TakeFocus();
            Owner.OnModalWindowClosed();
        }
        #endregion
        #region CloseModalWindow Method :
        public override void CloseModalWindow(BaseWindow who)
        {
            who.Close();
        }
        #endregion
    }
    #endregion
}
