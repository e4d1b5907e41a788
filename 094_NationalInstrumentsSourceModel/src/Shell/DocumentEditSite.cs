using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Provides a singleton service which can find and activate any document editor
    /// element in the system by the associated Element.
    /// This service is shared between WPF and Silverlight and is the interface
    /// between editors uses to get to other editors, navigate properties, and provide
    /// WPF and Silverlight specific versions of document type features. It encapsulates
    /// the entire state about the connected document editor for the environment so that
    /// editors can implement various conveniences like common open, close, save, etc.
    /// behaviors and common property tab panel support. The inheritable DependencyProperty
    /// DocumentEditSite.EditSiteProperty can be implemented on a very high level parent
    /// window (i.e. the user editor control in SL and the main project shell window in WPF)
    /// to specify the document edit site for all child controls and windows. The property
    /// defaults to the synchronized object containing it if not specified.
    /// </summary>
    public abstract class DocumentEditSite : IDisplayPopupWindow
    {
        /// <summary>
        /// The inheritable DependencyProperty used to specified DocumentEditSite for the application.
        /// </summary>
        public static readonly DependencyProperty EditSiteProperty = DependencyProperty.RegisterAttached("EditSite",
                                                                         typeof(DocumentEditSite),
                                                                         typeof(DocumentEditSite),
                                                                         new FrameworkPropertyMetadata(null,
                                                                             FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// The interface to the MEF condition host.
        /// </summary>
        public abstract ICompositionHost Host { get; }

        /// <summary>
        /// The user interface used by the environment. The service also hosts
        /// the user interface conveniences (i.e. main project shell control, ribbon, etc).
        /// </summary>
        public abstract IUserInterface UserInterface { get; }
        /// <summary>
        /// Returns the top level control hosting the document being edited. 
        /// </summary>
        public abstract DependencyObject DocumentEditor { get; }

        /// <summary>
        /// The UserControl hosting the document editor associated with the active document window.
        /// </summary>
        public abstract DocumentEditControl EditControl { get; }

        /// <summary>
        /// Opens the editor for the given object across the entire document (i.e. across all document open, windows, 
        /// diagram elements, etc.).
        /// </summary>
        /// <param name="editorType">The type of editor to open. Must find a matching type in the list of ActiveEditors. This type is
        /// usually NOT the exact expected editor type, it is the value of EditorInfo.GetType() used for a given instance of
        /// DocumentEditControl to create that editor instance. The types are typically subclasses that call the base
        /// class constructor when they are instantiated.</param>
        public abstract void SwitchToEditor(Type editorType);

        /// <summary>
        /// A list of DocumentEditControlInfo objects referencing DocumentType active within the environment.
        /// </summary>
        public abstract IEnumerable<IDocumentEditControlInfo> ActiveEditors { get; }

        /// <summary>
        /// Temporarily replaces the content within any document view window for
        /// the active document within the window with the given content element.
        /// Used by inline editors to provide in-place editor experiences. Must
        /// call CloseWindowContentOverlay when the edit has ended.
        /// </summary>
        /// <param name="overlay">The content to show in the windows content area.</param>
        public abstract void OverlayWindowContent(FrameworkElement overlay);

        /// <summary>
        /// Restores the content in the window overlaid with OverlayWindowContent
        /// </summary>
        public abstract void CloseWindowContentOverlay();

        /// <summary>
        /// Displays the given element as a modal overlay within the bounds of the parent application.
        /// This is a convenience method that mirrors the functionality of a BaseWindow.ShowDialog.
        /// </summary>
        /// <param name="content">The content element to display as a modal window.</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public abstract void ShowModalWindow(BaseWindow content);

        /// <summary>
        /// Closes a window opened by ShowModalWindow
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public abstract void CloseModalWindow(BaseWindow content);

        /// <summary>
        /// Fires when the application popup closes.
        /// </summary>
        public abstract event EventHandler<EventArgs> PopupClosed;

        /// <summary>
        /// Displays the given unparented element in an any overlay area defined in the containing frame of
        /// the control (i.e. within a frame control provided by this interface).
        /// </summary>
        /// <param name="popup">The content to show in the popup.</param>
        /// <param name="relativeTo">The element that the popup should be positioned relative to.</param>
        /// <param name="preferredPlacement">The placement to attempt to position the popup relative to based on the relativeTo element.</param>
        public abstract void OpenPopup(UIElement popup, UIElement relativeTo, Placement preferredPlacement);

        /// <summary>
        /// Closes the last popup shown by ShowPopup.
        /// </summary>
        public abstract void ClosePopup();

        /// <summary>
        /// Displays the given unparented element in an any overlay area defined in the containing frame of
        /// the control (i.e. within a frame control provided by this interface).
        /// </summary>
        /// <param name="popup">The content to show in the popup.</param>
        /// <param name="relativeTo">The element that the popup should be positioned relative to.</param>
        /// <param name="preferredPlacement">The placement to attempt to position the popup relative to based on the relativeTo element.</param>
        /// <returns>The popup overlay, previously returned as an internal concrete class. The return value is no longer used.</returns>
        public abstract PopupOverlay ShowPopup(UIElement popup, UIElement relativeTo, Placement preferredPlacement);

        /// <summary>
        /// Shows a tool window with the matching id, returns the UI for that window.
        /// </summary>
        /// <param name="toolWindowID">Type of tool window to show.</param>
        /// <param name="activate">True to also activate the matching tool window.</param>
        /// <returns>Returns the content for the tool window.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public abstract Control ShowToolWindow(Guid toolWindowID, bool activate);

        /// <summary>
        /// Refreshes the ribbon group of all the Tool Windows
        /// </summary>
        public abstract void RefreshToolWindowRibbonContextGroup();

        /// <summary>
        /// Signals that the application is busy.
        /// </summary>
        /// <returns>IDisposable that resets busy flag when disposed</returns>
        public abstract IDisposable SetBusy();

        /// <summary>
        /// Allows a model element to be linked to help
        /// </summary>
        /// <returns>The instance of the IProvideHelp implementation if available. Null otherwise.</returns>
        public abstract IProvideHelp HelpProvider { get; }

        /// <summary>
        /// Searches for the model element as the root of a document editor element in the active project.
        /// Matches are returned by either immediately invoking the <paramref name="findComplete"/> callback or
        /// asynchronously. This method will open a document editor in the process of finding the visual element.
        /// </summary>
        /// <param name="modelElement">The element search for.</param>
        /// <param name="select">Bring the element into view and select it.</param>
        /// <param name="clearSelectionFirst">Clear the selection first--it doesn't hurt to specify false. Will do nothing if <paramref name="select"/> is true.</param>
        /// <param name="highlight">Attempt to highlight the visual element even if it cannot be brought into view.</param>
        /// <param name="findComplete">Callback invoked when the search is complete. May be invoked asynchronously.</param>
        public void FindFrameworkElementForModelElement(Element modelElement, bool select, bool clearSelectionFirst,
            bool highlight, Action<FrameworkElement> findComplete)
        {
            // The document is looked up by the element's file in the active project, so an element
            // outside that project ends with findComplete(null).
            var documentManager = Host.GetExportedValue<IDocumentManager>();
            var document = DocumentExtensions.GetDocument(documentManager.ActiveProject, modelElement.File);
            if (document != null)
            {
                // The document is opened for editing first, so the search below runs against a
                // live editor rather than an unopened document.
                documentManager.EditDocument(document, true);
                // A document that can search itself takes priority over the active edit control
                // and may answer asynchronously.
                var searchablePresentation = document as ISearchablePresentation;
                // asynchronous completion
                if (searchablePresentation != null && searchablePresentation.EditsModelElement(modelElement))
                {
                    searchablePresentation.FindFrameworkElementForModelElement(modelElement, select,
                        clearSelectionFirst, highlight, findComplete);
                }
                else if (EditControl != null)
                {
                    // synchronous completion
                    if (EditControl.EditorInfo.EditsModelElement(modelElement))
                    {
                        // The active editor edits the element, so the search is handed to it
                        // directly.
                        EditControl.FindFrameworkElementForModelElement(modelElement, select, clearSelectionFirst,
                            highlight, findComplete);
                    }
                    else
                    {
                        // might be another editor in the document
                        var info = ActiveEditors.FirstOrDefault((data) => data.EditsModelElement(modelElement));
                        // No active editor matched, so the first other editor in ActiveEditors
                        // that claims the element is switched to.
                        if (info != null)
                        {
                            // The switch does not finish at once, so the search is retried on a
                            // later dispatcher pass instead of now.
                            SwitchToEditor(info.EditorType);
                            // This is gross, but dispatching couldn't work any other way-
                            // several layers of controls and controllers are involved.
                            ((System.Windows.Threading.Dispatcher)Host.Dispatcher).BeginInvoke(() =>
                                FindFrameworkElementForModelElement(modelElement, select, clearSelectionFirst, highlight,
                                    findComplete));
                        }
                        else if (findComplete != null)
                        {
                            // Every path ends in findComplete once, with null when no editor
                            // claims the element.
                            findComplete(null);
                        }
                    }
                }
                else
                {
                    // No edit control exists yet, likely because the editor just opened; the whole
                    // search is re-queued until one appears. If one never appears this retries on
                    // every dispatcher pass.
                    ((System.Windows.Threading.Dispatcher)Host.Dispatcher).BeginInvoke(() =>
                        FindFrameworkElementForModelElement(modelElement, select, clearSelectionFirst, highlight,
                            findComplete));
                }
            }
            else if (findComplete != null)
            {
                // No document holds the element's file, so the caller gets null right away.
                findComplete(null);
            }
        }

        #region Utility Functions

        /// <summary>
        /// Gets the global DocumentEditSite exposed with the EditSiteProperty in WPF
        /// or null if it is not set.
        /// </summary>
        /// <param name="element">The element to check.</param>
        public static DocumentEditSite GetEditSite(DependencyObject element)
        {
            // Returns null when no ancestor carries a DocumentEditSite or the value is another
            // type.
            return UIElementHelpers.GetPseudoInheritedValue(element, EditSiteProperty) as DocumentEditSite;
        }

        /// <summary>
        /// Indicates whether EditSite property should be used.
        /// </summary>
        /// <param name="element">The element to check.</param>
        public static bool DoNotUseMe(DependencyObject element)
        {
            // True when there is no edit site or its composition host has been disposed; callers
            // then skip the edit site.
            DocumentEditSite editSite = GetEditSite(element);
            if (editSite == null)
                return true;

            return editSite.Host.IsDisposed;
        }

        /// <summary>
        /// Sets the global DocumentEditSite for use in WPF and Silverlight.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="editSite">The synchronized object.</param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
        public static void SetEditSite(DependencyObject element, DocumentEditSite editSite)
        {
            // The edit site is also registered as the popup display host, so popups from this
            // element follow the edit site's window placement.
            element.SetValue(EditSiteProperty, editSite);
            // also set up IDisplayPopupWindow so that the popup dialog displays in the correct
            // place when using a multi-monitor configuration.
            BaseWindow.SetDisplaysPopupWindow(element,  editSite);
        }

        /// <summary>
        /// DocumentMousePosition Dependency Property
        /// </summary>
        public static readonly DependencyProperty DocumentMousePositionProperty =
            DependencyProperty.RegisterAttached("DocumentMousePosition",
                typeof(Point), typeof(DocumentEditSite),
                new FrameworkPropertyMetadata(new Point(),
                    FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Gets the last known mouse position relative to the document child area
        /// of the application window.
        /// Is updated in areas of the editor with DesignerImplementationLib as
        /// the mouse moves over them.
        /// </summary>
        public static Point GetDocumentMousePosition(DependencyObject source)
        {
            // The property is registered with Inherits, so an unset element gets an ancestor's
            // value or the default point (0, 0).
            return (Point) UIElementHelpers.GetInheritedValue(source, DocumentMousePositionProperty);
        }

        /// <summary>
        /// Sets the document mouse position.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="pos">The pos.</param>
        public static void SetDocumentMousePosition(DependencyObject source, Point pos)
        {
            // Setting the value does not raise plain property-changed notifications, so objects
            // that signal changes are told by name afterwards for data binding.
            source.SetValue(DocumentMousePositionProperty, pos);
            var signalChanged = source as ISignalPropertyChanged;
            // in case it's used for data binding
            // This could get really ugly if this dependency property was propagated
            // to every dependency object. Right now it is set at the highest level
            // of the app.
            if (signalChanged != null)
                signalChanged.NotifyPropertyChanged("DocumentMousePosition");
        }

        #endregion
    }

}
