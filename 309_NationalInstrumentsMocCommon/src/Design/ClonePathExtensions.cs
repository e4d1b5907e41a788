using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Extension methods for working with clonepaths inside the Design Editors.
    /// </summary>
    public static class ClonePathExtensions
    {
        /// <summary>
        /// Load the envoy and then edit the VI located at the specified clone path.
        /// </summary>
        public static async Task<DocumentEditControl> LoadAndEditAsync(this Envoy envoy, ClonePath clonePath, Type desiredEditorType, bool activate)
        {
            // The handle returned by LoadAsync is kept only while the editor is bound and opened,
            // and is disposed when this block exits, including when Edit returns null.
            using (await envoy.LoadAsync())
            {
                return Edit(envoy, clonePath, desiredEditorType, activate);
            }
        }

        /// <summary>
        /// Edit the vi at the specified clone path.
        /// </summary>
        public static DocumentEditControl Edit(this Envoy envoy, ClonePath clonePath, Type desiredEditorType)
        {
            return Edit(envoy, clonePath, desiredEditorType, activate: true);
        }

        /// <summary>
        /// Edit the vi at the specified clone path without activating the editor.
        /// </summary>
        public static DocumentEditControl EditInBackground(this Envoy envoy, ClonePath clonePath, Type desiredEditorType)
        {
            return Edit(envoy, clonePath, desiredEditorType, activate: false);
        }

        /// <summary>
        /// Edit the vi at the specified clone path.
        /// </summary>
        private static DocumentEditControl Edit(this Envoy envoy, ClonePath clonePath, Type desiredEditorType, bool activate)
        {
            // The document manager must come from the envoy's own host so that the document binds
            // into that host's editor set.
            var documentManager = envoy.Host.GetSharedExportedValue<IDocumentManager>();
            var document = documentManager.BindDocument(envoy);
            // A null document is logged and returned as null, and no editor is created or
            // activated.
            if (document == null)
            {
                Log.ReportError(unchecked((uint)-978650807), $"Unable to procure document for {envoy}");
                return null;
            }

            // This is computed once, before the predicate exists, so every candidate the document
            // manager tests is compared against the same target editor.
            var editorToMatch = GetDocumentEditControlForClonePath(clonePath, desiredEditorType, document);

            Predicate<DocumentEditControl> matchPredicate = control =>
            {
                // A candidate that is not a clone editor, or that edits another clone path, fails
                // at once and the checks below never run.
                var matchesRequestedClonePath = control is ICloneDocumentEditControl cloneEditor && cloneEditor.ClonePath == clonePath;
                ObservableCollection<DocumentEditControl> editors = document.Editors;
                if (matchesRequestedClonePath && editors.Count > 0)
                {
                    // This branch is taken only when the editor to match is of the desired type (if any)
                    // and belongs to the document's editors.
                    var containsEditor = editors.Contains(editorToMatch);
                    if (editorToMatch != null && containsEditor &&
                        (desiredEditorType == null ||
                         editorToMatch.GetType() == desiredEditorType))
                    {
                        // The candidate matches if it is the editor to match, or if a sibling editor of the desired type edits the same ClonePath.
                        var parent = PlatformVisual.CastToVisual(control).Parent;
                        // A null or empty parent visual skips the sibling search, so such a
                        // control matches only by being the editor to match.
                        matchesRequestedClonePath = editorToMatch == control || (!parent.IsEmpty && VisualTreeWalker.FindVisualChild<DocumentEditControl>(parent, c =>
                        {
                            return IsMatchingSiblingDocumentEditControl(c, clonePath, desiredEditorType);
                        }) != null);
                    }
                    else
                    {
                        // Otherwise the control must be of the desired type (if any) and belong to the document's editors.
                        matchesRequestedClonePath = (desiredEditorType == null || control.GetType() == desiredEditorType) && editors.Contains(control);
                    }
                }

                return matchesRequestedClonePath;
            };

            // ContainsClonePath with the predicate lets an existing tab be reused, and the clone
            // path is passed as creation info for when a new editor has to be made.
            var editInfo = new EditDocumentInfo
            {
                ActivateExistingMode = ActivateExistingMode.ContainsClonePath,
                FocusMode = activate ? ActivationFocusMode.Activate : ActivationFocusMode.Inherit,
                CreationInfo = clonePath,
                EditorType = desiredEditorType,
                MatchPredicate = matchPredicate
            };

            var editorControl  = documentManager.EditDocument(document, editInfo);
            return editorControl;
        }

        /// <summary>
        /// Check to see if controls are siblings of the same type and editing the same ClonePath. They are more of cousins, but crucial for matching the correct editor control.
        /// </summary>
        private static bool IsMatchingSiblingDocumentEditControl(DocumentEditControl control, ClonePath clonePath, Type desiredEditorType)
        {
            // The type must be equal exactly, so a subclass of the desired editor type does not
            // count as a match.
            return control is ICloneDocumentEditControl cloneEditor && desiredEditorType == control.GetType() && clonePath == cloneEditor.ClonePath;
        }

        /// <summary>
        /// Determine which editor should be visible depending on the desiredEditorType. If not desiredEditorType return the original editorToMatch.
        /// If SplitEditor is desired, try to determine that once the SplitEditControl is loaded.
        /// </summary>
        private static DocumentEditControl GetDocumentEditControlForClonePath(ClonePath clonePath, Type desiredEditorType, Document document)
        {
            // For the master, the last active editor is the default unless a split editor
            // overrides it below.
            DocumentEditControl editorToMatch = document.LastActiveEditor;

            if (!clonePath.IsUsingMaster())
            {
                ObservableCollection<DocumentEditControl> editors = document.Editors;
                // If we aren't matching master, find an editor editing the same ClonePath.
                DocumentEditControl candidateEditorToMatch = editors.FirstOrDefault(editor => editor.GetClonePath() == clonePath);

                if (desiredEditorType != null)
                {
                    // Prefer an editor of the desiredEditorType, which may be a sibling control inside the SplitEditControl.
                    var siblingEditor = editors.FirstOrDefault(editor => editor.GetClonePath() == clonePath && editor.GetType() == desiredEditorType);
                    if (siblingEditor != null)
                    {
                        candidateEditorToMatch = siblingEditor;
                    }
                }

                // This replaces the last active editor even when nothing matched, so the result
                // can be null for a clone path that is not open yet.
                editorToMatch = candidateEditorToMatch;
            }
            else if (document.EditSite?.EditControl is SplitEditControl splitEditControl && // There is a case where we need to handle having a SplitEditControl after the UI has loaded. Check to see if we should match the first or second viewmodel here.
                     splitEditControl.ViewModel is SplitEditControlViewModel splitEditControlViewModel)
            {
                // When the second pane's editor type differs from the desired type, including when
                // no type is given, the first pane is used.
                if (splitEditControlViewModel.SecondViewModel.EditControl.EditorInfo.EditorType == desiredEditorType)
                {
                    editorToMatch = splitEditControlViewModel.SecondViewModel.EditControl;
                }
                else
                {
                    editorToMatch = splitEditControlViewModel.FirstViewModel.EditControl;
                }
            }

            return editorToMatch;
        }

        /// <summary>
        /// Is the editing by reference to the Master.
        /// </summary>
        /// <param name="editor">The editor.</param>
        /// <returns><c>true</c> if the editor is an editor of the Master; otherwise, <c>false</c>.</returns>
        public static bool IsMasterEditor(this DocumentEditControl editor)
        {
            // Editors that are not clone editors always count as master editors.
            var isMaster = true;
            if (editor is ICloneDocumentEditControl subEditor)
            {
                isMaster = subEditor.ClonePath.IsUsingMaster();
            }

            return isMaster;
        }

        /// <summary>
        /// Gets the clone path of the subdiagram being edited by the specified editor
        /// </summary>
        /// <param name="editor">The editor to get the clone path of.</param>
        /// <returns>The clone path of the subdiagram being edited by the specified editor, or <c>null</c> if the editor is not an instance of <see cref="ICloneDocumentEditControl"/></returns>
        public static ClonePath GetClonePath(this DocumentEditControl editor)
        {
            ClonePath result = null;

            if (editor is ICloneDocumentEditControl subEditor)
            {
                result = subEditor.ClonePath;
            }

            return result;
        }

        /// <summary>
        /// Returns true if the specified editor is editing the specified clone path
        /// </summary>
        /// <param name="editor">The editor to check.</param>
        /// <param name="clonePathToMatch">The clone path to match.</param>
        /// <returns>True if the specified editor is editing the specified clone path.</returns>
        public static bool EditsClonePath(this DocumentEditControl editor, ClonePath clonePathToMatch)
        {
            // The type test keeps a null path from matching a non-clone editor, whose GetClonePath
            // also returns null.
            return editor is ICloneDocumentEditControl && editor.GetClonePath() == clonePathToMatch;
        }
    }
}
