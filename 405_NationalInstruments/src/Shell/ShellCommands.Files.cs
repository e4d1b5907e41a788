using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the shell's file, project and help commands that the feature
    // sets place, compare and hide (212's compare feature set, 246's product feature sets, 322's project group, 329, 267, 361).
    // Those over an operation the document manager holds (save, close, print) run it; the others are routed to the window
    // or feature set that binds them, as the document commands are.
    public static partial class ShellCommands
    {
        /// <summary>Saves every changed document.</summary>
        public static readonly ICommandEx SaveAll = new ShellRelayCommand((parameter, host, site) => AsyncHelpers.IgnoreAwait(GetDocumentManager(host).SaveAllAsync()), HasDocumentManager)
        {
            UniqueId = "NI.Shell:SaveAll",
            LabelTitle = LocalizedStrings.ShellCommands_SaveAll
        };

        /// <summary>Saves every changed document without asking.</summary>
        public static readonly ICommandEx ForceSaveAll = new ShellRelayCommand((parameter, host, site) => AsyncHelpers.IgnoreAwait(GetDocumentManager(host).SaveAllAsync(silent: true)), HasDocumentManager)
        {
            UniqueId = "NI.Shell:ForceSaveAll",
            LabelTitle = LocalizedStrings.ShellCommands_SaveAll
        };

        /// <summary>Saves the active project.</summary>
        public static readonly ICommandEx SaveProject = new ShellRelayCommand((parameter, host, site) => AsyncHelpers.IgnoreAwait(GetDocumentManager(host).SaveProjectAsync()), HasActiveProject)
        {
            UniqueId = "NI.Shell:SaveProject",
            LabelTitle = LocalizedStrings.ShellCommands_SaveProject
        };

        /// <summary>Closes the active project and its documents.</summary>
        public static readonly ICommandEx CloseProject = new ShellRelayCommand((parameter, host, site) => AsyncHelpers.IgnoreAwait(GetDocumentManager(host).CloseProjectAsync()), HasActiveProject)
        {
            UniqueId = "NI.Shell:CloseProject",
            LabelTitle = LocalizedStrings.ShellCommands_CloseProject
        };

        /// <summary>Closes the active document.</summary>
        public static readonly ICommandEx CloseActiveDocumentWindow = new ShellRelayCommand(
            (parameter, host, site) => GetDocumentManager(host).CloseDocument(GetDocumentManager(host).ActiveDocument),
            (parameter, host, site) => GetDocumentManager(host)?.ActiveDocument != null)
        {
            UniqueId = "NI.Shell:CloseActiveDocumentWindow",
            LabelTitle = LocalizedStrings.ShellCommands_Close
        };

        /// <summary>Prints what the active document's edit control shows.</summary>
        public static readonly ICommandEx Print = new ShellRelayCommand(
            (parameter, host, site) => GetDocumentManager(host).ActiveDocument.ActiveEditControl.Print(),
            (parameter, host, site) => GetDocumentManager(host)?.ActiveDocument?.ActiveEditControl?.CanPrint == true)
        {
            UniqueId = "NI.Shell:Print",
            LabelTitle = LocalizedStrings.ShellCommands_Print
        };

        /// <summary>Creates a new project (the File menu's New Project); routed to the window that binds it.</summary>
        public static readonly ICommandEx NewProject = new ShellRoutedCommand { UniqueId = "NI.Shell:NewProject", LabelTitle = LocalizedStrings.ShellCommands_NewProject, MenuParent = MenuPathCommands.FileNewMenu };

        /// <summary>Creates a new document (the parent of the File menu's New items); routed to the window that binds it.</summary>
        public static readonly ICommandEx NewDocument = new ShellRoutedCommand { UniqueId = "NI.Shell:NewDocument", LabelTitle = LocalizedStrings.ShellCommands_New };

        /// <summary>The group of the commands that add a new file (the tool bar's New drop-down; 329's communications product
        /// fills it and binds Ctrl+N to it).</summary>
        public static readonly ICommandEx AddNewFileGroupCommand = new ShellRelayCommand { UniqueId = "NI.Shell:AddNewFileGroup", LabelTitle = LocalizedStrings.ShellCommands_New };

        /// <summary>Opens the product's community page (a Help menu item the application's feature set executes: 329's
        /// communications product); routed to the window that binds it.</summary>
        public static readonly ICommandEx Community = new ShellRoutedCommand { UniqueId = "NI.Shell:Community", LabelTitle = "Community", MenuParent = MenuPathCommands.HelpMenu };

        /// <summary>Opens a file; routed to the window that binds it.</summary>
        public static readonly ICommandEx Open = new ShellRoutedCommand { UniqueId = "NI.Shell:Open", LabelTitle = LocalizedStrings.ShellCommands_Open };

        /// <summary>Opens a project; routed to the window that binds it.</summary>
        public static readonly ICommandEx OpenProject = new ShellRoutedCommand { UniqueId = "NI.Shell:OpenProject", LabelTitle = LocalizedStrings.ShellCommands_OpenProject };

        /// <summary>Opens a recent project (the parent of the recent projects' items); routed to the window that binds it.</summary>
        public static readonly ICommandEx OpenRecent = new ShellRoutedCommand { UniqueId = "NI.Shell:OpenRecent", LabelTitle = LocalizedStrings.ShellCommands_OpenRecent };

        /// <summary>Saves the active project under a new name; routed to the window that binds it.</summary>
        public static readonly ICommandEx SaveProjectAs = new ShellRoutedCommand { UniqueId = "NI.Shell:SaveProjectAs", LabelTitle = LocalizedStrings.ShellCommands_SaveProjectAs };

        /// <summary>Renames the active project; routed to the window that binds it.</summary>
        public static readonly ICommandEx RenameProject = new ShellRoutedCommand { UniqueId = "NI.Shell:RenameProject", LabelTitle = LocalizedStrings.ShellCommands_RenameProject };

        /// <summary>Renames the document of a tab; routed to the window that binds it.</summary>
        public static readonly ICommandEx DocumentTabRename = new ShellRoutedCommand { UniqueId = "NI.Shell:DocumentTabRename", LabelTitle = LocalizedStrings.ShellCommands_Rename };

        /// <summary>Adds an existing file to the active project; routed to the window that binds it.</summary>
        public static readonly ICommandEx AddFileToProject = new ShellRoutedCommand { UniqueId = "NI.Shell:AddFileToProject", LabelTitle = LocalizedStrings.ShellCommands_AddFileToProject };

        /// <summary>Shows the launcher; routed to the window that binds it.</summary>
        public static readonly ICommandEx ShowLauncherCommand = new ShellRoutedCommand { UniqueId = "NI.Shell:ShowLauncher", LabelTitle = LocalizedStrings.CommandContentManager_ShowLauncherCommandName };

        /// <summary>Shows the examples (a Help menu item); routed to the window that binds it.</summary>
        public static readonly ICommandEx ShowExamplesCommand = new ShellRoutedCommand { UniqueId = "NI.Shell:ShowExamples", LabelTitle = LocalizedStrings.ShellCommands_ShowExamples, MenuParent = MenuPathCommands.HelpMenu };

        /// <summary>Shows the lessons (a Help menu item); routed to the window that binds it.</summary>
        public static readonly ICommandEx ShowLessonsCommand = new ShellRoutedCommand { UniqueId = "NI.Shell:ShowLessons", LabelTitle = LocalizedStrings.ShellCommands_ShowLessons, MenuParent = MenuPathCommands.HelpMenu };

        /// <summary>Shows the user preferences, at the page whose type is the parameter (267's editor preferences, 361's
        /// data export page); routed to the window that binds it.</summary>
        public static readonly ICommandEx Options = new ShellRoutedCommand { UniqueId = "NI.Shell:Options", LabelTitle = LocalizedStrings.ShellCommands_Options };

        private static IDocumentManager GetDocumentManager(ICompositionHost host)
        {
            return host?.GetSharedExportedValue<IDocumentManager>();
        }

        private static bool HasDocumentManager(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return GetDocumentManager(host) != null;
        }

        private static bool HasActiveProject(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return GetDocumentManager(host)?.ActiveProject != null;
        }
    }

    /// <summary>The document's commands.</summary>
    public static partial class DocumentCommands
    {
        /// <summary>Saves the active document's file in place.</summary>
        public static readonly ICommandEx SaveDocument = new ShellRelayCommand(
            (parameter, host, site) => AsyncHelpers.IgnoreAwait(host.GetSharedExportedValue<IDocumentManager>().SaveDocumentAsync(host.GetSharedExportedValue<IDocumentManager>().ActiveDocument, null)),
            (parameter, host, site) => host?.GetSharedExportedValue<IDocumentManager>()?.ActiveDocument != null)
        {
            UniqueId = "NI.Shell:SaveDocument",
            LabelTitle = LocalizedStrings.ShellCommands_Save
        };

        /// <summary>Renames the item selected in the document (routed: the diagram control offering it binds it, with F2).</summary>
        public static readonly ShellRoutedCommand Rename = new ShellRoutedCommand
        {
            UniqueId = "Document.Rename",
            LabelTitle = "Rename"
        };
    }
}
