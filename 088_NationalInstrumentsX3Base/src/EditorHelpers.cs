using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.Base
{
    /// <summary>  
    /// This is a collection of helper methods to support working with Open dialog editors.
    /// </summary>
    [Export]
    public class EditorHelpers
    {
        /// <summary>
        /// Gets or sets a value indicating whether the document manager which has control of opening/closing/editing the Document.
        /// </summary>
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        /// <summary>
        /// Gets or sets the UserInterface
        /// </summary>
        [Import]
        public IUserInterface UserInterface { get; set; }

        /// <summary>
        /// Open the program document in an editor by name.
        /// </summary>
        /// <param name="programName">The program name of the file to open in the editor</param>
        public void OpenDocumentInEditor(string programName)
        {
            // find project item based on fileName
            IEnumerable<SourceFileReference> matchingEvProjPrograms = from projectItem in DocumentManager.ActiveProject.GetDescendantsDepthFirst().OfType<SourceFileReference>()
                                                                        where projectItem.Name.ToString() == programName
                                                                        select projectItem;

            // When several items share the name, the first one in depth-first order wins. No match
            // does nothing, with no error.
            SourceFileReference desiredProject = (from p in matchingEvProjPrograms
                                                    select p).FirstOrDefault();

                // open document and update back to UI
                if (null != desiredProject)
                {
                    // Loading is asynchronous. A load error is dropped silently, and an item that
                    // reports it is not loaded is not opened.
                    desiredProject.BeginGetSourceFile(null, (s, exception) =>
                    {
                        if (null == exception)
                        {
                            if (desiredProject.ReferencedFileLoaded)
                            {
                                // Editing has to happen on the UI thread, because this callback
                                // may arrive on another thread.
                                var document = DocumentManager.BindDocument(desiredProject);
                                if (null != document)
                                {
                                    // edit the document on the UI thread
                                    UserInterface.ActiveRootVisual.Dispatcher.BeginInvoke(() =>
                                    {
                                        DocumentManager.EditDocument(document, true);
                                    });
                                }
                            }
                        }
                    });
                }
        }

        /// <summary>
        /// Attempts to synchronously perform an action when project.LoadsPending is false, such as Program.VisualModel is available.
        /// </summary>
        /// <param name="project">The project</param>
        /// <param name="noLoadsPendingAction">The action to perform when project.LoadsPending is false</param>
        /// <param name="projectClosedAction">The action to perform when the project is closed</param>
        public static void PerformActionWhenNoLoadsPending(Project project, Action noLoadsPendingAction, Action projectClosedAction)
        {
            // A closed project runs only projectClosedAction, which may be null, and never the
            // main action.
            if (project.IsClosed)
            {
                if (projectClosedAction != null)
                {
                    projectClosedAction();
                }
            }
            else
            {
                if (project.LoadsPending)
                {
                    // Subscribe to this event on the project to know when it can be edited.
                    PropertyChangedEventHandler propertyChangedCallback = null;
                    // The handler removes itself at the first LoadsPending change, whatever its
                    // new value, then re-runs this check. If loads are still pending, it
                    // subscribes again.
                    propertyChangedCallback = delegate(object sender2, PropertyChangedEventArgs e2)
                    {
                        if (e2.PropertyName == "LoadsPending")
                        {
                            project.PropertyChanged -= propertyChangedCallback;

                            // The recheck is dispatched so it runs on the UI thread after the
                            // property-change notification has finished, and not inside it.
                            Application.Current.Dispatcher.BeginInvoke(() =>
                            {
                                PerformActionWhenNoLoadsPending(project, noLoadsPendingAction, projectClosedAction);
                            });
                        }
                    };
                    project.PropertyChanged += propertyChangedCallback;
                }
                else
                {                    
                    // When nothing is pending, the action runs at once on the caller's thread, so
                    // the action can run either right away or later.
                    noLoadsPendingAction();
                }
            }
        }

        /// <summary>
        /// Attempts to synchronously perform an action when project.LoadsPending is false, such as Program.VisualModel is available.
        /// </summary>
        /// <param name="project">The project</param>
        /// <param name="action">The action to perform when project.LoadsPending is false</param>
        public static void PerformActionWhenNoLoadsPending(Project project, Action action)
        {
            PerformActionWhenNoLoadsPending(project, action, null);
        }
    }
}
