using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Windows;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using Resources = NationalInstruments.Shell.Resources;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Major Commands used by the railed shell for TELRAVIK Studio. 
    /// </summary>
    public static class ShellCommands
    {
        /// <summary>
        /// Performs a save action on all documents currently loaded into the host.
        /// </summary>
        public static readonly RibbonCommand SaveAll = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.SaveAll,
                                                                                      typeof(ShellCommands), 
                                                                                      "Images/SaveAll_32x32.png",
                                                                                      "Images/SaveAll_16x16.png");

        /// <summary>
        /// Opens a project.
        /// </summary>
        public static readonly RibbonCommand OpenProject = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ProjectOpen,
            typeof(ShellCommands), "Images/bp_openproject_32x32.png", "Images/bp_openproject_32x32.png");

        /// <summary>
        /// Creates a new project in the host.
        /// </summary>
        public static readonly RibbonCommand NewProject = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ProjectNew,
            typeof(ShellCommands), "Images/NewProject_32x32.png", "Images/NewProject_16x16.png");

        /// <summary>
        /// Closes the currently open project.
        /// </summary>
        public static readonly RibbonCommand CloseProject = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ProjectClose,
            typeof(ShellCommands), "Images/CloseProject_32x32.png", "Images/CloseProject_16x16.png");

        /// <summary>
        /// Performs a save action on the currently open project.
        /// </summary>
        public static readonly RibbonCommand SaveProject = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ProjectSave,
            typeof(ShellCommands), "Images/bp_saveproject_32x32.png", "Images/bp_saveproject_32x32.png");

        /// <summary>
        /// Performs a save as action on the currently open project.
        /// </summary>
        public static readonly RibbonCommand SaveProjectAs = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ProjectSaveAs,
            typeof(ShellCommands), "Images/SaveProjectAs_32x32.png", "Images/SaveProjectAs_16x16.png");

        /// <summary>
        /// Saves all the documents that are currently visible in the workspace.
        /// </summary>
        public static readonly RibbonCommand SaveItemsInProject = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ProjectSaveItems,
            typeof(ShellCommands), null, null);

        /// <summary>
        /// Creates a new project from a local zip file.
        /// </summary>
        public static readonly RibbonCommand ImportProject = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ProjectImportFromZip,
            typeof(ShellCommands), "Images/FileStorage_32x32.png", "Images/FileStorage_16x16.png");

        /// <summary>
        /// Exports the currently open project.
        /// </summary>
        public static readonly RibbonCommand ExportProject = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ProjectExport,
            typeof(ShellCommands), "Images/bp_exportproject_32x32.png", "Images/bp_exportproject_16x16.png");

        /// <summary>
        /// Opens the ManageProjects dialog.
        /// </summary>
        public static readonly RibbonCommand ManageProjects =
                            DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ProjectsManage,
                            typeof(ShellCommands), "Images/ManageProjects_32x32.png", "Images/ManageProjects_16x16.png");

        /// <summary>
        /// Adds a project reference to the currently open project.
        /// </summary>
        public static readonly RibbonCommand AddProjectReference = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.AddProjectReference,
            typeof(ShellCommands), "Images/bp_addreference_32x32.png", "Images/bp_addreference_32x32.png");

        /// <summary>
        /// Shows the options page.
        /// </summary>
        /// <remarks>
        /// This command is suited for conspicuous buttons or buttons that are included by default in the title bar of a 
        /// pane or tabbed document window.
        /// </remarks>
        public static readonly RibbonCommand Options = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.Options,
            typeof(ShellCommands), 
            "Images/Options_32x32.png",
            "Images/Options.png");

        /// <summary>
        /// Closes the active document(s).
        /// </summary>
        public static readonly RibbonCommand Close = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.Close,
                                                                                    typeof(ShellCommands), 
                                                                                    "Images/bp_close_32x32.png",
                                                                                       "Images/Close_16x16.png");

        /// <summary>
        /// Closes all loaded documents.
        /// </summary>
        public static readonly RibbonCommand CloseAll = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.CloseAll,
                                                                                       typeof(ShellCommands), 
                                                                                       "Images/bp_close_32x32.png",
                                                                                       "Images/CloseAll_16x16.png");

        /// <summary>
        /// Closes all loaded documents except the current one.
        /// </summary>
        public static readonly RibbonCommand CloseAllButCurrent = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.CloseAllButCurrent,
                                                                                                  typeof(ShellCommands), 
                                                                                                  "Images/bp_close_32x32.png",
                                                                                                  "Images/CloseAllButCurrent_16x16.png");

        /// <summary>
        /// Displays the Open dialog that lets the user pick one or more files to open. 
        /// </summary>
        /// <remarks>
        /// This ribbon command is suited for buttons in the DocumentManagerMenu.
        /// </remarks>
        public static readonly RibbonCommand Open = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.Open,
            typeof(ShellCommands), 
            "Images/OpenDocument_32x32.png",
            "Images/openFile.png");

        /// <summary>
        /// Exits the application by closing the main window.
        /// </summary>
        /// <remarks>
        /// This ribbon command is suited for buttons in the DocumentManagerMenu.
        /// </remarks>
        public static readonly RibbonCommand Exit = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.Exit,
                                                                                    typeof(ShellCommands),
                                                                                    "Images/exit32x32.png",
                                                                                    "Images/exit16x16.png");

        /// <summary>
        /// Displays the Import dialog that lets the user pick a valid file to
        /// open in a new tab. 
        /// </summary>
        /// <remarks>
        /// This ribbon command is suited for buttons in the DocumentManagerMenu.
        /// </remarks>
        public static readonly RibbonCommand ImportDocument = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ImportDocument,
                                                                                              typeof(ShellCommands),
                                                                                              "Images/openFile.png",
                                                                                              "Images/openFile.png");

        /// <summary>
        /// Resets the workspace back to it's original state by deleting 
        /// any saved Favorites, Settings, Most Recently Used, and Recent Projects.
        /// </summary>
        /// <remarks>
        /// Mainly useful to the developer
        /// </remarks>
        public static readonly RibbonCommand ResetWorkspace = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.ResetWorkspace, typeof(ShellCommands),
            "Images/ResetWorkspace_32x32.png", "Images/ResetWorkspace_32x32.png");

        /// <summary>
        /// Displays the contents of the Help menu. This command is considered
        /// obsolete and it may be removed in a later release of Workspace.
        /// </summary>
        /// <remarks>
        /// Due to dynamic resizing issues with Ribbon controls of
        /// type RibbonKeysAndLegend, the Help menu has been placed on the Ribbon
        /// but is currently excluded from any command bar or other logical parent.
        /// </remarks>
        public static readonly RibbonCommand Help = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.Help,
                                                                                    typeof(ShellCommands), null, null);
        /// <summary>
        /// Floats the active document that saves docked location and opens at the
        /// last position if it was floating previously.
        /// </summary>
        /// <remarks>
        /// This ribbon command is suited for buttons in the DocumentManagerMenu.
        /// </remarks>
        public static readonly RibbonCommand FloatActiveEditor = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.Float,
            typeof(ShellCommands), "Images/bp_float_16x16.png", "Images/bp_float_16x16.png");

        /// <summary>
        /// Splits the window into a second horizontal tab bar if it is divided
        /// into a vertical tab bar. Splits it into a second vertical tab bar if it
        /// is divided into a horizontal tab bar.
        /// </summary>
        /// <remarks>
        /// This ribbon command is suited for buttons in the DocumentManagerMenu.
        /// </remarks>
        public static readonly RibbonCommand SplitTab = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.Split,
            typeof(ShellCommands), "Images/NewHorizontalTabGroup_32x32.png", "Images/NewHorizontalTabGroup_16x16.png");

        /// <summary>
        /// Sets focus to the selected document in the no-tab interface. This command
        /// is mostly designed for developer use. 
        /// </summary>
        /// <remarks>
        /// This ribbon command is suited for buttons in the TitleBarMenu flyout.
        /// </remarks>
        public static readonly RibbonCommand SwitchToDocument = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.SwitchTo,
                                                                                                typeof(ShellCommands), null, null);

        /// <summary>
        /// Create a new document in the workspace. 
        /// </summary>
        public static readonly RibbonCommand NewDocument = DocumentCommands.CreateRibbonCommand(Resources.ShellCommands.New,
            typeof(ShellCommands), "Images/NewDocument_32x32.png", "Images/NewDocument_32x32.png");
    }
}
