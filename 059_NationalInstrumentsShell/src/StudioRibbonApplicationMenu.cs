using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Interop;
using Divelements.SandDock;
using Divelements.SandRibbon;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Represents the Application Menu built in XAML.
    /// </summary>
    public partial class StudioRibbonApplicationMenu : ApplicationPopup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StudioRibbonApplicationMenu"/> class.
        /// </summary>
        public StudioRibbonApplicationMenu()
        {
            // The theme style is set before the XAML loads so that it is in place when
            // InitializeComponent builds the named items.
            InitThemeStyle();
            Loaded += StudioRibbonApplicationMenu_Loaded;
            InitializeComponent();

            _openMenuItem.Command = ShellCommands.Open;
            _saveAllMenuItem.Command = ShellCommands.SaveAll;
            _saveMenuItem.Command = DocumentCommands.SaveDocument;
            _saveAsMenuItem.Command = DocumentCommands.SaveAs;
            _saveProjectAsMenuItem.Command = ShellCommands.SaveProjectAs;
            _newProjectMenuItem.Command = ShellCommands.NewProject;
            _closeProjectMenuItem.Command = ShellCommands.CloseProject;
            _manageProjectMenuItem.Command = ShellCommands.ManageProjects;
            _preferencesMenuItem.Command = ShellCommands.Options;
            _exportMenuItem.Command = DocumentCommands.ExportDocument;
            _importProjectMenuItem.Command = ShellCommands.ImportProject;
            _importProjectMenuItem.Text = NationalInstruments.Shell.Resources.StudioRibbonApplicationMenu.ThisComputer;
        }

        /// <summary>
        /// Applies the supplied style to the component.
        /// </summary>
        private void InitThemeStyle()
        {
            Style = ThemeHelpers.GetThemeStyle(typeof(ApplicationPopup));
        }

        private void StudioRibbonApplicationMenu_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // DocumentManager stays null until an edit site is found, so a Loaded event without
            // one leaves the menu to fill on a later Loaded; once it is set, later Loaded events
            // add nothing again.
            if (DocumentManager == null)
            {
                var editSite = DocumentEditSite.GetEditSite(this);
                if (editSite != null)
                {
                    // The cast assumes the exported IDocumentManager is the concrete
                    // DocumentManager and throws if it is not.
                    DocumentManager = (DocumentManager)editSite.Host.CompositionContainer.GetExportedValue<NationalInstruments.SourceModel.Shell.IDocumentManager>();

                    // Add new document ribbon command entries
                    foreach (DocumentManager.CreateNewRibbonCommand createNewCommand in DocumentManager.CreateNewCommands.Reverse())
                    {
                        PlatformApplicationMenuItem newCommandMenuItem = new PlatformApplicationMenuItem();
                        newCommandMenuItem.Command = createNewCommand;
                        _newMenuRoot.Items.Insert(1, newCommandMenuItem);
                    }

                    // Add open project ribbon command entries
                    foreach (DocumentManager.OpenProjectCommand openProjectCommand in DocumentManager.OpenProjectCommands.Reverse())
                    {
                        PlatformApplicationMenuItem openCommandMenuItem = new PlatformApplicationMenuItem();
                        openCommandMenuItem.Command = openProjectCommand;
                        _openProjectRoot.Items.Insert(1, openCommandMenuItem);
                    }
                    
                    // If the app is already installed, we don't have to give the option to install
                    if (!BrowserInteropHelper.IsBrowserHosted)
                    {
                        // The install item lives in the Options submenu, so it must be removed
                        // from that popup and not from the top level.
                        _optionsMenu.Popup.Items.Remove(_installMenuItem);
                    }

                    // If the application is running in the browser, remove the exit menu item because it doesn't work
                    if (BrowserInteropHelper.IsBrowserHosted)
                    {
                        Items.Remove(_exitMenuItem);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Activate event of the MenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Divelements.SandRibbon.ActivateEventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "OK to fail and go on")]
        private void MenuItem_Activate(object sender, ActivateEventArgs e)
        {
            Divelements.SandRibbon.MenuItem menuItem = sender as Divelements.SandRibbon.MenuItem;

            // Only the install and exit items are wired to this handler in the XAML, and they are
            // matched by their display text, so renaming or localizing those texts silently stops
            // them from acting.
            switch (menuItem.Text)
            {
                case "Import":
                    // We always want to allow the user to load something
                    ShellCommands.ImportDocument.Execute(null, null);
                    break;
                case "Export":
                    DocumentCommands.ExportDocument.Execute(null, null);
                    break;
                case "Open Project":
                    ShellCommands.OpenProject.Execute(null, null);
                    break;
                case "Export Project":
                    ShellCommands.ExportProject.Execute(null, null);
                    break;
                case "Install Locally...":
                    // Any state other than NotInstalled, including an install still in progress,
                    // only shows the message.
                    if (BrowserInteropHelper.IsBrowserHosted)
                    {
                        // If we can install, install (opening the deployment the page runs from installs it)
                        System.Diagnostics.Process.Start(BrowserInteropHelper.Source.ToString());
                    }
                    else
                    {
                        // We'll be a jerk and not let the user install again
                        NIMessageBox.Show("The Application is already installed");
                    }
                    break;
                case "Exit":
                    // No one will be able to call this method in browser unless the developer changes it.
                    try
                    {
                        // Any exception from closing the window is swallowed, so Exit can fail
                        // without notice.
                        Application.Current.MainWindow.Close();
                    }
                    catch (Exception)
                    {
                        // We should never get here
                    }
                    break;
                default:
                    break;
            }
        }

        private DocumentManager DocumentManager
        {
            get { return GetValue(DocumentManagerProperty) as DocumentManager; }
            set { SetValue(DocumentManagerProperty, value); }
        }

        /// <summary>
        /// The backing dependency property for DocumentManager.
        /// </summary>
        public static readonly DependencyProperty DocumentManagerProperty =
            DependencyProperty.Register(
            "DocumentManager",
            typeof(DocumentManager),
            typeof(StudioRibbonApplicationMenu),
            null);
    }
}
