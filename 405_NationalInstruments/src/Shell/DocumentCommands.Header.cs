using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;

namespace NationalInstruments.Shell
{
    // Written new: the commands of a document's configuration-pane header (its name, its type) and its undo, which the
    // component and distribution editors place (259, 390).
    public static partial class DocumentCommands
    {
        /// <summary>Shows the name of the document (the parameter's <see cref="Document"/>, else the active one) in a
        /// text box; an edit renames its project item.</summary>
        public static readonly ICommandEx EditDocumentNameCommand = new ShellRelayCommand(ExecuteEditDocumentName, CanEditDocumentName)
        {
            UniqueId = "Document.EditDocumentName",
            LabelTitle = "Name"
        };

        /// <summary>Shows the type of the document (read only).</summary>
        public static readonly ICommandEx DocumentTypeCommand = new ShellRelayCommand(null, CanShowDocumentType)
        {
            UniqueId = "Document.DocumentType",
            LabelTitle = "Type"
        };

        /// <summary>The group of the document's header in the configuration pane.</summary>
        public static readonly ICommandEx DocumentHeaderCommand = new ShellRelayCommand
        {
            UniqueId = "Document.DocumentHeader"
        };

        /// <summary>Edits the document's icon; routed to the editors that bind it.</summary>
        public static readonly ICommandEx EditIconCommand = new ShellRoutedCommand
        {
            UniqueId = "Document.EditIcon",
            LabelTitle = "Edit Icon"
        };

        /// <summary>Shows the document in one of its localized languages; routed to the editors that bind it (351's VI document).</summary>
        public static readonly ICommandEx PreviewLocalizedDocumentCommand = new ShellRoutedCommand
        {
            UniqueId = "Document.PreviewLocalizedDocument",
            LabelTitle = "Preview Language"
        };

        /// <summary>Makes a code snippet of the selection; routed to the editors that bind it (351's VI document).</summary>
        public static readonly ICommandEx CreateCodeSnippetCommand = new ShellRoutedCommand
        {
            UniqueId = "Document.CreateCodeSnippet",
            LabelTitle = "Create Code Snippet"
        };

        /// <summary>Edits the icon template of the document's type; routed to the editors that bind it.</summary>
        public static readonly ICommandEx EditIconTemplateCommand = new ShellRoutedCommand
        {
            UniqueId = "Document.EditIconTemplate",
            LabelTitle = "Edit Icon Template"
        };

        /// <summary>Toggles whether the document's window title follows its file name; routed to the editors that bind it
        /// (a subtype whose pane shows its own file name removes it, 260).</summary>
        public static readonly ICommandEx ToggleMatchFileNameAndTitleCommand = new ShellRoutedCommand
        {
            UniqueId = "Document.ToggleMatchFileNameAndTitle",
            LabelTitle = "Match File Name and Title"
        };

        /// <summary>Changes the document's window title; routed to the editors that bind it.</summary>
        public static readonly ICommandEx ChangeDocumentTitleCommand = new ShellRoutedCommand
        {
            UniqueId = "Document.ChangeDocumentTitle",
            LabelTitle = "Title"
        };

        /// <summary>Undoes the last edit of the document (the parameter's, else the active one).</summary>
        public static readonly ICommandEx Undo = new ShellRelayCommand(ExecuteUndo, CanExecuteUndo)
        {
            UniqueId = "Document.Undo",
            LabelTitle = "Undo"
        };

        /// <summary>Redoes the last edit undone in the document (the parameter's, else the active one).</summary>
        public static readonly ICommandEx Redo = new ShellRelayCommand(ExecuteRedo, CanExecuteRedo)
        {
            UniqueId = "Document.Redo",
            LabelTitle = "Redo"
        };

        private static Document GetDocument(ICommandParameter parameter, DocumentEditSite site)
        {
            return parameter?.Parameter as Document ?? site?.ActiveDocument;
        }

        private static bool CanEditDocumentName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var document = GetDocument(parameter, site);
            if (document?.Envoy == null)
            {
                return false;
            }
            TextCommandParameter.SetText(parameter, document.Title);
            return !document.IsLocked;
        }

        private static void ExecuteEditDocumentName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var document = GetDocument(parameter, site);
            var name = TextCommandParameter.GetText(parameter);
            if (document?.Envoy == null || string.IsNullOrWhiteSpace(name) || name == document.Title)
            {
                return;
            }
            var item = document.Envoy.GetProjectItemViewModel(site);
            if (item != null)
            {
                AsyncHelpers.IgnoreAwait(item.RenameAsync(name.Trim()));
            }
        }

        private static bool CanShowDocumentType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var document = GetDocument(parameter, site);
            TextCommandParameter.SetText(parameter, document?.DocumentTypeName ?? string.Empty);
            return false;
        }

        private static bool CanExecuteUndo(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return GetDocument(parameter, site)?.CanUndo() == true;
        }

        private static void ExecuteUndo(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            GetDocument(parameter, site)?.Undo();
        }

        private static bool CanExecuteRedo(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return GetDocument(parameter, site)?.CanRedo() == true;
        }

        private static void ExecuteRedo(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            GetDocument(parameter, site)?.Redo();
        }
    }
}
