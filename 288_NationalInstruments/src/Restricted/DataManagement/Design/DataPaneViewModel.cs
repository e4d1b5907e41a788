using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
// 405 (the shell) declares a BusyDialog too; this part's own one is meant here.
using BusyDialog = NationalInstruments.DataManagement.Design.BusyDialog;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// The view model for the data pane.
    /// </summary>
    public class DataPaneViewModel : ToolWindowViewModelBase, IProvideCommandContent, IChainedService, IWeightedService, ICommandSourceLocator
    {
        #region Public Fields

        /// <summary>
        /// The command for expanding all the items in the data pane.
        /// </summary>
        public static readonly ShellRelayCommand ExpandCommand = new ShellRelayCommand(OnExpand, CanExpandCollapse)
        {
            UniqueId = "NI.DataCommands:Expand",
            LabelTitle =
                NationalInstruments.ProjectExplorer.ProjectExplorerCommands.ExpandAllCommandLabel
        };

        /// <summary>
        /// The command for collapsing all the items in the data pane.
        /// </summary>
        public static readonly ShellRelayCommand CollapseCommand
            = new ShellRelayCommand(OnCollapse, CanExpandCollapse)
            {
                UniqueId = "NI.DataCommands:Collapse",
                LabelTitle = PlatformFramework.Resources.LocalizedStrings.ProjectExplorerCommands_CollapseAll
            };

        /// <summary>
        /// The command for renaming an item in the data pane.
        /// </summary>
        public static readonly ShellRelayCommand RenameItemCommand = new ShellRelayCommand(OnRenameItem, CanRenameItem)
        {
            UniqueId = "NI.DataCommands:RenameItem",
            LabelTitle = PlatformFramework.Resources.LocalizedStrings.ProjectExplorerCommands_RenameItemCommand
        };

        /// <summary>
        /// The command for the dropdown when the user clicks delete
        /// </summary>
        public static readonly ShellRelayCommand DeleteButtonCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.DataCommands:DeleteDropdown",
            LargeImageSource =
                ResourceHelpers.LoadImage(typeof(NationalInstruments.ProjectExplorer.ProjectExplorerCommands),
                    InternalStringResources.DeleteCommandImage32),
            SmallImageSource =
                ResourceHelpers.LoadImage(typeof(NationalInstruments.ProjectExplorer.ProjectExplorerCommands),
                    InternalStringResources.DeleteCommandImage16),
            LabelTitle = PlatformFramework.Resources.LocalizedStrings.ProjectExplorerCommands_Delete
        };

        /// <summary>
        /// The command for deleting an item in the data pane.
        /// </summary>
        public static readonly ShellRelayCommand DeleteCommand = new ShellRelayCommand(OnDelete, CanDelete)
        {
            UniqueId = "NI.DataCommands:DeleteItem",
            LargeImageSource =
                ResourceHelpers.LoadImage(typeof(NationalInstruments.ProjectExplorer.ProjectExplorerCommands),
                    InternalStringResources.DeleteCommandImage32),
            SmallImageSource =
                ResourceHelpers.LoadImage(typeof(NationalInstruments.ProjectExplorer.ProjectExplorerCommands),
                    InternalStringResources.DeleteCommandImage16),
            LabelTitle = LocalizedStrings.DeleteData
        };

        /// <summary>
        /// The command for deleting an item in the data pane.
        /// </summary>
        public static readonly ShellRelayCommand DeleteContextMenuCommand = new ShellRelayCommand(OnDelete, CanDelete)
        {
            UniqueId = "NI.DataCommands:DeleteItem",
            LabelTitle = LocalizedStrings.DeleteData
        };

        /// <summary>
        /// The command for deleting all items in the data pane.
        /// </summary>
        public static readonly ShellRelayCommand DeleteAllCommand = new ShellRelayCommand(OnDeleteAll, CanDeleteAll)
        {
            UniqueId = "NI.DataCommands:DeleteAll",
            SmallImageSource =
                ResourceHelpers.LoadImage(typeof(DataPaneWindowType), InternalStringResources.DeleteAllCommandImage16),
            LabelTitle = LocalizedStrings.DeleteAll
        };

        /// <summary>
        /// The command for viewing an item in the data pane.
        /// </summary>
        public static readonly ShellRelayCommand ViewCommand = new ShellRelayCommand(OnView, CanView)
        {
            UniqueId = "NI.DataCommands:View",
            LabelTitle = LocalizedStrings.ViewData
        };

        /// <summary>
        /// The command for the menu button to allow access to the sort options.
        /// </summary>
        public static readonly ShellRelayCommand SortButtonCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.DataCommands:ButtonSortData",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(NationalInstruments.ProjectExplorer.ProjectExplorerCommands), InternalStringResources.SortCommandImage16),
            LabelTitle = LocalizedStrings.SortData
        };

        /// <summary>
        /// The command for handling the grouping headers.
        /// </summary>
        public static readonly ICommandEx GroupHeaderCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, HandleSortHeader)
        {
            UniqueId = "NI.DataCommands:GroupHeaderSortData",
            LabelTitle = LocalizedStrings.SortEntriesBy
        };

        /// <summary>
        /// The command for handling the regular sorting headers.
        /// </summary>
        public static readonly ICommandEx SortHeaderCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, HandleSortHeader)
        {
            UniqueId = "NI.DataCommands:HeaderSortData",
            LabelTitle = LocalizedStrings.SortEntriesBy
        };

        /// <summary>
        /// The command for sorting the data pane from A to Z.
        /// </summary>
        public static readonly ShellRelayCommand SortAToZCommand = new ShellRelayCommand(ChangeToAToZSorting, CanChangeSorting)
        {
            UniqueId = "NI.DataCommands:SortAToZ",
            LabelTitle = LocalizedStrings.PresentationConfiguration_AToZ
        };

        /// <summary>
        /// The command for sorting the data pane from Z to A.
        /// </summary>
        public static readonly ShellRelayCommand SortZToACommand = new ShellRelayCommand(ChangeToZToASorting, CanChangeSorting)
        {
            UniqueId = "NI.DataCommands:SortZToA",
            LabelTitle = LocalizedStrings.PresentationConfiguration_ZToA
        };

        /// <summary>
        /// The command for sorting the data pane from oldest to newest.
        /// </summary>
        public static readonly ShellRelayCommand SortOldToNewCommand = new ShellRelayCommand(ChangeToOldToNewSorting, CanChangeSorting)
        {
            UniqueId = "NI.DataCommands:SortOldToNew",
            LabelTitle = LocalizedStrings.PresentationConfiguration_TimeOldtoNew
        };

        /// <summary>
        /// The command for sorting the data pane from newest to oldest.
        /// </summary>
        public static readonly ShellRelayCommand SortNewToOldCommand = new ShellRelayCommand(ChangeToNewToOldSorting, CanChangeSorting)
        {
            UniqueId = "NI.DataCommands:SortNewToOld",
            LabelTitle = LocalizedStrings.PresentationConfiguration_TimeNewtoOld
        };

        /// <summary>
        /// The command for grouping data by its sources.
        /// </summary>
        public static readonly ShellRelayCommand GroupCommand = new ShellRelayCommand(ChangeGrouping, CanChangeGrouping)
        {
            UniqueId = "NI.DataCommands:GroupData",
            SmallImageSource =
                ResourceHelpers.LoadImage(typeof(DataPaneWindowType), InternalStringResources.GroupSourceImage16),
            LabelTitle = LocalizedStrings.GroupData,
            UIType = "toggle"
        };

        /// <summary>
        /// The command for grouping data by its sources.
        /// </summary>
        public static readonly ShellRelayCommand GroupContextMenuCommand = new ShellRelayCommand(ChangeGrouping, CanChangeGrouping)
        {
            UniqueId = "NI.DataCommands:GroupData",
            LabelTitle = LocalizedStrings.GroupData,
            UIType = "button"
        };

        /// <summary>
        /// The command for exporting data.
        /// </summary>
        public static readonly ShellRelayCommand ExportButtonCommand = new ShellRelayCommand(OnExportContextMenu, CanExportContextMenu)
        {
            UniqueId = "NI.DataCommands:ExportData",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/ExportData_16x16.png"),
            LabelTitle = LocalizedStrings.ExportData
        };

        /// <summary>
        /// The command for exporting data.
        /// </summary>
        public static readonly ShellRelayCommand ExportButtonContextMenuCommand = new ShellRelayCommand(OnExportContextMenu, CanExportContextMenu)
        {
            UniqueId = "NI.DataCommands:ExportData",
            LabelTitle = LocalizedStrings.ExportData
        };

        /// <summary>
        /// The command for Import data.
        /// </summary>
        public static readonly ShellRelayCommand ImportDataCommand = new ShellRelayCommand(OnImport, CanImport)
        {
            UniqueId = "NI.DataCommands:ImportData",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/ImportData_16x16.png"),
            LabelTitle = LocalizedStrings.ImportData
        };

        /// <summary>
        /// The command for importing data.
        /// </summary>
        public static readonly ShellRelayCommand ImportDataContextMenuCommand = new ShellRelayCommand(OnImport, CanImport)
        {
            UniqueId = "NI.DataCommands:ImportData",
            LabelTitle = LocalizedStrings.ImportData
        };

        #endregion

        #region Host/Document Manager

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>The host.</value>
        public ICompositionHost Host
        {
            get => _host;
            set
            {
                // Host may be set only once and never to null, because setting it reruns the
                // import initialisation.
                Log.Assert(446500173, (_host is null) && (value is not null),
                    "Host should not be set multiple times. Host should only be set to non-null.");
                _host = value;
                // The Host setter is the only place where the lazy handler lists and
                // PresentationConfiguration are created. Until Host is set, the import, export and
                // sorting paths have nothing to work with.
                OnImportsSatisfied();
            }
        }

        /// <summary>
        /// Gets the document manager.
        /// </summary>
        /// <value>The document manager.</value>
        public IDocumentManager DocumentManager
        {
            get
            {
                // Null until Host is assigned.
                return Host?.GetSharedExportedValue<IDocumentManager>();
            }
        }

        private ICompositionHost _host;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes an instance of <see cref="DataPaneViewModel"/>
        /// </summary>
        public DataPaneViewModel()
        {
            // The view is created lazily and bound back to this view model.
            CreateViewHandler = () =>
            {
                var view = new DataPaneView();
                view.Initialize(this);
                return view;
            };
        }
        #endregion Constructor

        private void OnImportsSatisfied()
        {
            // Requires Host to be set. The presentation settings are read from whichever project
            // is active at this moment.
            var project = Host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            PresentationConfiguration = PresentationConfigurationSetting.GetPresentationConfigurationUserSetting(project);

            // Exporters and importers are resolved only on first use and sorted by ascending
            // weight. That order sets both the order of entries in the file filter and which
            // handler wins when extensions overlap.
            _dataExporters = new Lazy<List<IExportData>>(
                () =>
                {
                    return Host.GetSharedExportedValues<IExportData>()
                        .OrderBy(exporter => exporter.Weight)
                        .ToList();
                });

            _dataImporters = new Lazy<List<IImportData>>(
                () =>
                {
                    return Host.GetSharedExportedValues<IImportData>()
                        .OrderBy(importer => importer.Weight)
                        .ToList();
                });

            // Resolves the default IO provider ahead of time on a scheduled activity, so the first
            // import or export does not pay that cost. This step is skipped in test code.
            if (!GlobalTestingState.IsInTestCode)
            {
                var activity = new BasicFuncActivity(ActivityResourceAffinities.None, AsyncTaskPriority.Normal, "Initialize provider",
                   () => true,
                    () =>
                    {
                        // The value is fetched only for the side effect of creating it.
                        var ioProvider = Host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
                        return true;
                    });
                // Not awaited, so initialisation does not block the setting of Host.
                AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<ScheduledActivityManager>().RunActivityAsync(activity), nameof(OnImportsSatisfied));
            }
        }
        #region Helper Properties

        /// <summary>
        /// Get the root item, whose children are the sources.
        /// </summary>
        public DataPaneRootItemViewModel Root
        {
            get;
            private set;
        }

        private bool RootIsListening
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the currently selected item.
        /// </summary>
        public DataPaneItemViewModel SelectedItem
        {
            get
            {
                // Reads the selection from the view, so this throws if the view has not been
                // created yet.
                return View.AsType<DataPaneView>().SelectedItem;
            }
        }

        /// <summary>
        /// Gets whether the selected item is a leaf, that is, it has no children.
        /// </summary>
        public bool IsSelectedItemLeafItem
        {
            get
            {
                // A leaf has no children. Null counts as "not a leaf".
                return SelectedItem != null && !SelectedItem.Children.Any();
            }
        }

        #endregion Helper Properties

        /// <summary>
        /// Recreates the root item.
        /// </summary>
        public void RebuildRoot()
        {
            // Stop listening to the old root, if it was listening.
            if (Root != null && RootIsListening)
            {
                // The old root must stop listening before it is replaced, or it would keep
                // reacting to project changes.
                Root.StopListening();
                RootIsListening = false;
            }

            // Don't create a new root if we don't have a project to listen to.
            if ((DocumentManager.ActiveProject).IsDefault)
            {
                // When no real project is open, the old root is kept but no longer listens.
                return; // the default project is a Null Implementation Result. No project is actually open
            }

            // Create a new root, and start listening to it if needed
            Root = new DataPaneRootItemViewModel(this, null);
            Root.StartListening();
            RootIsListening = true;
        }

       /// <summary>
       /// Gets the weight of this service.
       /// </summary>
       /// <typeparam name="T">service type which is left to chain to.</typeparam>
       /// <returns>double indicating service's weight</returns>
       public double GetWeight<T>() => 0.5;
       
       /// <summary>
       /// Gets whether this class handles the requested service.
       /// </summary>
       /// <typeparam name="T">service type which is left to chain to.</typeparam>
       /// <returns>boolean indicating whether or not this class handles the service</returns>
       public bool GetHandled<T>() => false;

        /// <inheritdoc/>
        public string EditingContext => GetType().FullName;

        /// <summary>
        /// Creates the command content for this data pane.
        /// </summary>
        public void CreateCommandContent(ICommandPresentationContext context)
        {
            using (ToolBarContentBuilderHelpers.AddToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    context.Add(new ShellCommandInstance(ImportDataCommand, this));
                    context.Add(new ShellCommandInstance(ExportButtonCommand, this));
                    context.Add(new ShellCommandInstance(DeleteCommand, this));
                    context.Add(new ShellCommandInstance(DeleteAllCommand, this));
                }

                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    context.Add(new ShellCommandInstance(GroupCommand, this));
                    // The sort commands appear as entries of the sort drop-down button rather than
                    // as separate toolbar buttons.
                    using (context.AddGroup(new ShellCommandInstance(SortButtonCommand, this), DropDownButtonLayoutFactory.ForToolBar)) {
                        context.Add(new ShellCommandInstance(SortOldToNewCommand, this));
                        context.Add(new ShellCommandInstance(SortNewToOldCommand, this));
                        context.Add(new ShellCommandInstance(SortAToZCommand, this));
                        context.Add(new ShellCommandInstance(SortZToACommand, this));
                    }
                }
            }
        }

        /// <summary>
        /// Finds the toolbar dropdown menu from surface commands
        /// </summary>
        /// <param name="command">Button command</param>
        /// <param name="editSite">document edit site</param>
        /// <param name="show">Boolean to show hide</param>
        public ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
        {
            // Only commands on this pane's toolbar are located here. Anything else returns null so
            // that other locators can try.
            if (ToolBarContext.Commands.Any(item => CommandHelpers.AreEqual(command, item)))
            {
                // Identifies the data pane tool window that is shown, or left hidden, according to
                // "show".
                var guid = new Guid("{5FF24AA0-3F64-4FDB-862B-D12100FB1E3D}");
                var dataPane = editSite.ShowToolWindow(guid, show).AsType<DataPaneView>();
                // The template is applied first so that the ToolBar part exists even if the pane
                // has not been rendered yet.
                dataPane.ApplyTemplate();
                return dataPane.ToolBar.ViewModel.FindCommandSource(command, show);
            }

            return null;
        }

        /// <summary>
        /// Gets or sets the user presentation configuration for this project.
        /// </summary>
        public PresentationConfigurationSetting PresentationConfiguration { get; internal set; }

        #region Toolbar/Menu Commands
        /// <summary>
        /// Callback method for the expand command's can execute behavior.
        /// </summary>
        /// <returns>True if this command can be executed; false otherwise.</returns>
        private static bool CanExpandCollapse(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();
            // Expand and collapse need a selected item with at least one child.
            return dataPane != null && dataPane.ViewModel != null && dataPane.ViewModel.SelectedItem != null && dataPane.ViewModel.SelectedItem.Children.Count > 0;
        }

        /// <summary>
        /// Callback method for the expand command's execute behavior.
        /// </summary>
        private static void OnExpand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();
            if (dataPane != null)
            {
                // Relies on CanExpandCollapse having checked that an item is selected.
                dataPane.ViewModel.SelectedItem.ExpandOrCollapseAll(true);
            }
        }

        /// <summary>
        /// Callback method for the collapse command's execute behavior.
        /// </summary>
        private static void OnCollapse(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();
            if (dataPane != null)
            {
                dataPane.ViewModel.SelectedItem.ExpandOrCollapseAll(false);
            }
        }

        /// <summary>
        /// Callback method for the rename item command's can execute behavior.
        /// </summary>
        /// <returns>True if this command can be executed; false otherwise.</returns>
        private static bool CanRenameItem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();
            return dataPane != null && dataPane.SelectedItem != null && dataPane.SelectedItem.CanRename;
        }

        /// <summary>
        /// Callback method for the rename item command's execute behavior.
        /// </summary>
        private static void OnRenameItem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();
            if (dataPane != null)
            {
                // Assumes the selected item has a realised tree view item, which CanRenameItem's
                // selection check goes toward.
                dataPane.GetTreeViewItemFromItem(dataPane.SelectedItem).DataPaneItemView.StartRename();
            }
        }

        /// <summary>
        /// Callback method for the delete command's can execute behavior.
        /// </summary>
        /// <returns>True if this command can be executed; false otherwise.</returns>
        private static bool CanDelete(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();
            return dataPane != null && dataPane.SelectedItem != null && dataPane.SelectedItem.CanDelete;
        }

        /// <summary>
        /// Callback method for the delete command's execute behavior.
        /// </summary>
        private static void OnDelete(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();

            if (dataPane?.SelectedItem != null)
            {
                var result = new NIMessageBox
                {
                    Owner = null,
                    MessageBoxText = LocalizedStrings.ConfirmItemDeletionMessage,
                    Caption = LocalizedStrings.DeleteItemConfirmationTitleText,
                    Button = NIMessageBoxButton.YesNo,
                    NoButtonText = LocalizedStrings.CancelButton,
                    YesButtonText = LocalizedStrings.DeleteButton,
                    Icon = NIMessageBoxImage.None,
                    DefaultResult = MessageBoxResult.No
                }.Show();
                // Any answer other than Yes, including closing the box, cancels the deletion.
                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
                DataPaneItemViewModel parent = dataPane.SelectedItem.Parent;
                DataPaneItemViewModel temp = null;
                DataPaneItemViewModel previous = dataPane.SelectedItem;

                // Picks the item to select once the deletion finishes. It prefers the next
                // sibling, then the previous sibling. If the item is an only child, it moves up
                // one level and tries the parent's siblings, up to the root.
                while (!(parent is null) && temp is null)
                {
                    // The children collection is locked so that IndexOf and the index lookups see
                    // the same list while another thread may be changing it.
                    lock (parent.Children)
                    {
                        if (parent.Children.Count > 1)
                        {
                            var index = parent.Children.IndexOf(previous);
                            // When the deleted item is last among several siblings, index + 1
                            // equals Count, so the search falls back to the previous sibling at
                            // index - 1.
                            if (index + 1 < parent.Children.Count)
                            {
                                temp = parent.Children[index + 1];
                                break;
                            }
                            if (index - 1 >= 0)
                            {
                                temp = parent.Children[index - 1];
                            }
                        }
                    }
                    // Moving up only happens when no sibling was found at this level. The ancestor
                    // then stands in for "previous" so that its own siblings are searched.
                    previous = parent;
                    parent = previous.Parent;
                }

                // The item is captured before the busy dialog runs, so the async delete still
                // targets it if the selection changes in the meantime.
                var itemToDelete = dataPane.SelectedItem;

                Func<Task<bool>> action = async () =>
                {
                    await itemToDelete.DeleteItemAsync();
                    return true;
                };
                var activity = CreateAsyncActivity(ActivityResourceAffinities.None, "Delete Single Data Item", action);
                string message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DeletingData_Message, itemToDelete.DisplayName);
                BusyDialog.ShowIndeterminateBusyDialog(site, activity, message, LocalizedStrings.DeletingData_Caption);

                // The selection is only moved when the envoy is detached after the dialog returns,
                // which shows the delete took effect. If no neighbour was found, the current
                // selection is reselected.
                if (itemToDelete.DataEnvoy != null && ElementStateExtensions.IsDetached(itemToDelete.DataEnvoy))
                {
                    var newSelection = dataPane.GetTreeViewItemFromItem(temp ?? dataPane.SelectedItem);
                    if (newSelection != null)
                    {
                        newSelection.IsSelected = true;
                        newSelection.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Callback method for the delete all command's can execute behavior.
        /// </summary>
        /// <returns>True if this command can be executed; false otherwise.</returns>
        private static bool CanDeleteAll(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();
            // Delete All needs at least one top-level child under the root.
            return dataPane != null && dataPane.ViewModel.AnyDataItems();
        }

        /// <summary>
        /// Callback method for the delete all command's execute behavior.
        /// </summary>
        private static void OnDeleteAll(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView window = parameter.QueryService<DataPaneView>().FirstOrDefault();
            if (window != null)
            {
                var result = new NIMessageBox
                {
                    Owner = null,
                    MessageBoxText = LocalizedStrings.ConfirmDeleteAllItemsMessage,
                    Caption = LocalizedStrings.DeleteAllConfirmationTitleText,
                    Button = NIMessageBoxButton.YesNo,
                    NoButtonText = LocalizedStrings.CancelButton,
                    YesButtonText = LocalizedStrings.DeleteAllConfirmationButtonText,
                    Icon = NIMessageBoxImage.None,
                    DefaultResult = MessageBoxResult.No
                }.Show();
                // Any answer other than Yes, including closing the box, cancels the deletion.
                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
                Func<Task<bool>> action = async () =>
                {
                    // Deleting the root deletes every data item under it.
                    await window.Root.DeleteItemAsync();
                    return true;
                };
                var activity = CreateAsyncActivity(ActivityResourceAffinities.None, "Delete All Data Items", action);
                BusyDialog.ShowIndeterminateBusyDialog(site, activity, LocalizedStrings.DeletingAllData_Message, LocalizedStrings.DeletingData_Caption);
            }
        }

        /// <summary>
        /// Callback method for the view command's can execute behavior.
        /// </summary>
        /// <returns>True if this command can be executed; false otherwise.</returns>
        private static bool CanView(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();
            return dataPane != null && dataPane.SelectedItem != null && dataPane.SelectedItem.CanEditDocument;
        }

        /// <summary>
        /// Callback method for the view command's execute behavior.
        /// </summary>
        private static void OnView(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();

            // Viewing is suppressed while an inline rename is in progress, so that the key or
            // click that ends the rename does not also open the viewer.
            if (dataPane != null && dataPane.GetTreeViewItemFromItem(dataPane.SelectedItem).DataPaneItemView.UserRenameInProgress == false)
            {
                dataPane.ViewModel.OpenSelectedItemDataViewer();
            }
        }

        /// <summary>
        /// Opens the data viewer for the currently selected item.
        /// </summary>
        private void OpenSelectedItemDataViewer()
        {
            if (SelectedItem != null)
            {
                SelectedItem.EditDocument();
            }
        }

        /// <summary>
        /// Callback method for the sorting options' header command
        /// </summary>
        /// <returns>True if this command can be executed; false otherwise.</returns>
        private static bool HandleSortHeader(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, LocalizedStrings.SortEntriesBy);
            return true;
        }

        /// <summary>
        /// Callback method for the sorting options' can execute behavior.
        /// </summary>
        /// <returns>True if this command should be enabled; false otherwise.</returns>
        private static bool CanChangeSorting(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneViewModel dataPane = parameter.QueryService<DataPaneViewModel>().FirstOrDefault();
            if (dataPane == null)
            {
                return false;
            }
            // Sorting is disabled when the pane has no items, because there is nothing to reorder.
            return dataPane.View.AsType<DataPaneView>().ViewModel.AnyDataItems();
        }

        private static void ChangeToAToZSorting(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
            => parameter.QueryService<DataPaneViewModel>().FirstOrDefault()?.UpdateSorting(SortByCriterion.Name, true);
        
        private static void ChangeToZToASorting(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
            => parameter.QueryService<DataPaneViewModel>().FirstOrDefault()?.UpdateSorting(SortByCriterion.Name, false);

        private static void ChangeToOldToNewSorting(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
            => parameter.QueryService<DataPaneViewModel>().FirstOrDefault()?.UpdateSorting(SortByCriterion.Time, true);

        private static void ChangeToNewToOldSorting(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
            => parameter.QueryService<DataPaneViewModel>().FirstOrDefault()?.UpdateSorting(SortByCriterion.Time, false);
      
        private void UpdateSorting(SortByCriterion sortByCriteria, bool ascending)
        {
            // The expansion state is keyed by LongName. ToDictionary throws on duplicate keys, so
            // names must be unique within each captured level, and the same name must not appear
            // with different states across the two levels.
            Dictionary<string, bool> expandedChildrenPaths;
            if (PresentationConfiguration.GroupBySource)
            {
                // When grouped, both the source level and the item level are captured, so that
                // both keep their expansion after the rebuild.
                var topLevelMap = Root.Children.ToDictionary(item => item.LongName, item => item.IsExpanded);
                var secondLevelMap = Root.Children.SelectMany(item => item.Children).ToDictionary(item => item.LongName, item => item.IsExpanded);
                expandedChildrenPaths = topLevelMap.Union(secondLevelMap).ToDictionary(k => k.Key, v => v.Value);
            }
            else
            {
                expandedChildrenPaths = Root.Children.ToDictionary(item => item.LongName, item => item.IsExpanded);
            }

            // The new settings must be stored before Repopulate, which builds the tree from them.
            EditPresentationConfiguration(sortByCriteria, ascending);

            Root.Repopulate();
            // Expansion is restored by LongName after the rebuild, because Repopulate creates new
            // child view models.
            Root.ExpandOrCollapse(expandedChildrenPaths);
        }

        private void EditPresentationConfiguration(SortByCriterion sortByCriteria, bool ascending)
        {
            PresentationConfiguration.SortByCriterion = sortByCriteria;
            PresentationConfiguration.Ascending = ascending;
        }

        /// <summary>
        /// Callback method for the grouping command's can execute behavior.
        /// </summary>
        /// <returns>True if this command should be enabled; false otherwise.</returns>
        private static bool CanChangeGrouping(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneViewModel dataPane = parameter.QueryService<DataPaneViewModel>().FirstOrDefault();
            if (dataPane != null)
            {
                DataPaneView gui = dataPane.View.AsType<DataPaneView>();
                // Keeps the toggle button's checked state in line with the stored grouping setting
                // each time can-execute is queried.
                if (parameter is ICheckableCommandParameter checkBoxParameter)
                {
                    checkBoxParameter.IsChecked = dataPane.PresentationConfiguration.GroupBySource;
                }
                parameter.LabelTitle = LocalizedStrings.GroupData;
                return gui.ViewModel.AnyDataItems();
            }
            return false;
        }

        /// <summary>
        /// Callback method for the grouping command's execute behavior.
        /// </summary>
        private static void ChangeGrouping(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var dataPaneViewModel = parameter.QueryService<DataPaneViewModel>().FirstOrDefault();
            if (dataPaneViewModel != null)
            {
                // This holds the state before the toggle and decides which level is captured
                // below.
                var groupSource = dataPaneViewModel.PresentationConfiguration.GroupBySource;

                dataPaneViewModel.PresentationConfiguration.GroupBySource = !groupSource;

                // we need to determine which items of the tree are expanded in order to keep them like that after refreshing the root
                var expandedChildrenPaths = groupSource
                    ? dataPaneViewModel.Root.Children.SelectMany(item => item.Children).ToDictionary(item => item.LongName, item => item.IsExpanded)
                    : dataPaneViewModel.Root.Children.ToDictionary(item => item.LongName, item => item.IsExpanded);

                dataPaneViewModel.Root.Repopulate();
                dataPaneViewModel.Root.ExpandOrCollapse(expandedChildrenPaths);
            }
        }

        #endregion

        #region Copy/Cut/Paste Methods
        /// <summary>
        /// Determines whether copying is possible.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        public void CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            var copyPasteHelper = GetCopyPasteHelper();
            // Copying is disabled when there is no helper.
            e.CanExecute = copyPasteHelper?.CanCopy() ?? false;
            e.Handled = true;
        }

        /// <summary>
        /// Handles the copy command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        public void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {
            CoreEventSource.Log.RecordUsageCount("CapturedDataCopy");
            if (GetCopyPasteHelper() != null && SelectedItem != null)
            {
                // The data is loaded before copying. The helper is looked up again inside the
                // callback because the selection may have changed while loading.
                SelectedItem.LoadData(success =>
                {
                    if (success)
                    {
                        var copyPasteHelper1 = GetCopyPasteHelper();
                        copyPasteHelper1?.OnCopy();
                    }
                });
            }
            e.Handled = true;
        }

        /// <summary>
        /// Determines whether cutting is possible.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        public void CanCut(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = GetCopyPasteHelper() != null && GetCopyPasteHelper().CanCut();
            e.Handled = true;
        }

        /// <summary>
        /// Handles the cut command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        public void OnCut(object sender, ExecutedRoutedEventArgs e)
        {
            if (GetCopyPasteHelper() != null && SelectedItem != null)
            {
                // The data must be loaded before cutting, and the cut only happens if the load
                // succeeded.
                SelectedItem.LoadData(success =>
                {
                    if (success)
                    {
                        GetCopyPasteHelper().OnCut();
                    }
                });
            }
            e.Handled = true;
        }

        /// <summary>
        /// Determines whether pasting is possible.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        public void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            // The helper is looked up once for the null check and again for CanPaste, so it
            // follows the current selection.
            e.CanExecute = (GetCopyPasteHelper() != null) && (GetCopyPasteHelper().CanPaste());
            e.Handled = true;
        }

        /// <summary>
        /// Handles the paste command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        public void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            if (GetCopyPasteHelper() != null)
            {
                var copyPasteHelper = GetCopyPasteHelper();
                copyPasteHelper?.OnPaste();
            }
            e.Handled = true;
        }
        #endregion

        #region Export Methods

        /// <summary>
        /// Callback method for the export command's can execute behavior.
        /// </summary>
        private static bool CanExportContextMenu(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Export is enabled when any registered exporter accepts the selected item or when it
            // can be written as TDMS.
            return CanExport(parameter, host, site) || CanExportToTDMS(parameter, host, site);
        }

        /// <summary>
        /// Callback method for the export command's execute behavior.
        /// </summary>
        private static void OnExportContextMenu(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();

            if (dataPane != null && dataPane.SelectedItem != null)
            {
                dataPane.ViewModel.PromptForPathAndExportData(site, dataPane.SelectedItem);
            }
        }

        /// <summary>
        /// Callback method for the export command's can execute behavior.
        /// </summary>
        private static bool CanExport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();
            // Reading _dataExporters.Value here resolves the exporters the first time any
            // can-execute check runs.
            return dataPane != null
                && dataPane.SelectedItem != null
                && dataPane.ViewModel._dataExporters.Value.Any(exporter => dataPane.SelectedItem.CanExport(exporter));
        }

        /// <summary>
        /// Callback method for the export to TDMS command's can execute behavior.
        /// </summary>
        private static bool CanExportToTDMS(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataPaneView dataPane = parameter.QueryService<DataPaneView>().FirstOrDefault();
            return dataPane != null
                && dataPane.SelectedItem != null
                && dataPane.SelectedItem.CanExportToTDMS();
        }

        /// <summary>
        /// Responsible for prompting the user for export file, and then exporting the selected item.
        /// </summary>
        /// <param name="site">Site</param>
        /// <param name="selectedItem">Item being exported</param>
        private void PromptForPathAndExportData(DocumentEditSite site, DataPaneItemViewModel selectedItem)
        {
            // The filter lists only the exporters that accept this item, in weight order, and the
            // TDMS entry is added last when TDMS export is possible.
            var filterAndExtensions = _dataExporters.Value
                .Where(exporter => selectedItem.CanExport(exporter))
                .Select(exporter => exporter.FileFilter).ToList();
            if (selectedItem.CanExportToTDMS())
            {
                filterAndExtensions.Add(StringUtilities.MakeFileNameFilter(LocalizedStrings.TDMSFilesFilter, InternalStringResources.TDMSExtension));
            }
            // Entries are joined with "|", which is the separator the file dialog expects between
            // description and pattern pairs.
            string fileFilter = string.Join("|", filterAndExtensions);

            string path = PromptForFilePath(LocalizedStrings.ExportDataDialogTitle, fileFilter, selectedItem.DisplayName, Root.Project, false);
            var itemInfo = selectedItem.ItemInfoService;
            // Prompts again as long as the user picks a CSV path for an item that is over the
            // limit. Choosing another extension or cancelling ends the loop, because a cancelled
            // dialog gives an empty path and an empty path never ends with the CSV extension.
            while (itemInfo != null && selectedItem.IsValid && itemInfo.TDMSFileSize > _largestFileSizeAllowedToExport && path.EndsWith(CsvConstants.DefaultFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                NIMessageBox.Show(LocalizedStrings.TooLargeToExportToCSVErrorMessage);
                path = PromptForFilePath(LocalizedStrings.ExportDataDialogTitle, fileFilter, selectedItem.DisplayName, Root.Project, false);
            }

            // An empty path means the dialog was cancelled, or the import filter check in
            // PromptForFilePath rejected the file. Either way nothing is exported.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // The export runs without being awaited here. Errors other than IOException are handed
            // to IgnoreAwait.
            AsyncHelpers.IgnoreAwait(ExportDataAsync(site, selectedItem, path), nameof(PromptForPathAndExportData));
        }

        internal async Task ExportDataAsync(DocumentEditSite site, DataPaneItemViewModel selectedItem, string exportLocation)
        {
            // A TDMS target skips the registered exporters and uses the item's own TDMS export, on
            // a background affinity.
            if (exportLocation.EndsWith(InternalStringResources.TDMSExtension, StringComparison.OrdinalIgnoreCase))
            {
                string exportWaitMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ExportWaitMessage, selectedItem.DisplayName, LocalizedStrings.TDMS);
                await ShowIndeterminateBusyDialogAsync(site, ActivityResourceAffinities.ThreadConsumingBackground,
                    LocalizedStrings.ExportWaitCaption, exportWaitMessage, "Export to TDMS",
                    () => selectedItem.OnExportToTDMSAsync(exportLocation));
            }
            else
            {
                string ext = LongPath.GetExtension(exportLocation);

                // The exporter must both accept the item and match the chosen extension
                // case-insensitively. Among several candidates, the lowest weight wins.
                IExportData exporter = _dataExporters.Value.Where(e => selectedItem.CanExport(e)).Where(e => string.Equals(e.FileExtension, ext, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (exporter == null)
                {
                    NIMessageBox.Show(exportLocation, LocalizedStrings.FailedExportCaption);
                    return;
                }

                await DoExportDataAsync(site, selectedItem, exporter, exportLocation);
            }
        }


        private async Task DoExportDataAsync(DocumentEditSite site, DataPaneItemViewModel selectedItem, IExportData exporter, string exportLocation)
        {
            string exportWaitMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ExportWaitMessage, selectedItem.DisplayName, exporter.Format);

            try
            {
                if (exporter.CanCancel)
                {
                    // The token source lives only as long as the export. Cancelling from the
                    // progress reporter signals the token that is passed to the exporter.
                    using (var tokenSource = new CancellationTokenSource())
                    {
                        using (IndeterminateProgressReporter.StartProgress(site.RootVisual,
                            exportWaitMessage,
                            LocalizedStrings.ExportWaitCaption, tokenSource.Cancel, Host))
                        {
                            await selectedItem.OnExportAsync(exportLocation, exporter, tokenSource.Token);
                        }
                    }
                }
                else
                {
                    // Exporters that cannot cancel run under a modal busy dialog instead of a
                    // cancellable progress reporter.
                    await ShowIndeterminateBusyDialogAsync(site, ActivityResourceAffinities.ThreadConsumingBackground,
                        LocalizedStrings.ExportWaitCaption, exportWaitMessage, "Export to file",
                        () => selectedItem.OnExportAsync(exportLocation, exporter, CancellationToken.None));
                }
            }
            catch (IOException ex)
            {
                NIMessageBox.Show(ex.Message, LocalizedStrings.FailedExportCaption);
            }
        }
        #endregion

        #region Import Methods

        /// <summary>
        /// Callback method for the Import command's can execute behavior.
        /// </summary>
        private static bool CanImport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Import is always enabled, because it does not depend on the selection or on existing
            // data.
            return true;
        }

        /// <summary>
        /// Callback method for the Import command's execute behavior.
        /// </summary>
        private static void OnImport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Runs only when the command parameter is the view model itself, as passed by the
            // toolbar instances created in CreateCommandContent.
            if (parameter.Parameter is DataPaneViewModel dataPane)
            {
                dataPane.PromptForPathAndImportFile(site, LocalizedStrings.ImportDataDialogTitle);
            }
        }
        /// <summary>
        /// Responsible for prompting the user for file and then import the selected file
        /// </summary>
        internal void PromptForPathAndImportFile(DocumentEditSite site, string fileDialogTitle)
        {
            var filterAndExtensions = _dataImporters.Value;
            // All importer extensions are combined into a single filter entry, in the order of the
            // importers' weights.
            string fileFilter = StringUtilities.MakeFileNameFilter(LocalizedStrings.ImportableDataFilter, filterAndExtensions.Select(importer => importer.FileExtension).ToArray());

            string path = PromptForFilePath(fileDialogTitle, fileFilter, string.Empty, Root.Project, true);

            if (!string.IsNullOrEmpty(path))
            {
                AsyncHelpers.IgnoreAwait(ImportFileAsync(site, path), nameof(PromptForPathAndImportFile));
            }
        }

        internal async Task<IEnumerable<Envoy>> ImportFileAsync(DocumentEditSite site, string path)
        {
            string fileExtension = LongPath.GetExtension(path);

            // The importer is chosen by case-insensitive extension. When several importers share
            // an extension, the one with the lowest weight wins, because the list is sorted by
            // ascending weight.
            IImportData importer = _dataImporters.Value.
                Where(i => string.Equals(i.FileExtension, fileExtension, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

            // An importer can still refuse a file whose extension matches. In that case an empty
            // sequence is returned and no dialog is shown.
            if (importer == null || importer.CanImport(path) == false)
                return Enumerable.Empty<Envoy>();

            return await DoImportDataAsync(site, Root.Project, importer, path);

        }

        private static async Task<IEnumerable<Envoy>> DoImportDataAsync(DocumentEditSite site, Project project, IImportData importer, string path)
        {
            var data = Enumerable.Empty<Envoy>();

            string importWaitMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ImportWaitMessage, LongPath.GetFileName(path));
            try
            {
                // Importers that support cancellation get a progress reporter whose cancel action
                // signals the token. The others run under a busy dialog with
                // CancellationToken.None.
                if (importer.CanCancel)
                {
                    using (var tokenSource = new CancellationTokenSource())
                    {
                        using (IndeterminateProgressReporter.StartProgress(site.RootVisual,
                            importWaitMessage,
                            LocalizedStrings.ImportWaitCaption, tokenSource.Cancel, project.Host))
                        {
                            data = await importer.ImportDataAsync(project, path, tokenSource.Token);
                        }
                    }
                }
                else
                {
                    await ShowIndeterminateBusyDialogAsync(site, ActivityResourceAffinities.None,
                        LocalizedStrings.ImportWaitCaption, importWaitMessage, "Import Data File",
                        async () => data = await importer.ImportDataAsync(project, path, CancellationToken.None));
                }
            }
            catch (IOException ex)
            {
                NIMessageBox.Show(ex.Message, LocalizedStrings.ImportErrorTitle, NIMessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Returns the imported envoys. The result is empty on an IOException, and also when
            // the busy-dialog path ends before the import assigns a value.
            return data;
        }
        #endregion

        #region Helper methods
        private static BasicAsyncFuncActivity CreateAsyncActivity(ActivityResourceAffinities startingAffinities, string description, Func<Task<bool>> action)
        {
            // The start condition always holds, so the activity starts as soon as it is scheduled.
            return new BasicAsyncFuncActivity(startingAffinities, AsyncTaskPriority.Normal, description,
                () =>
                {
                    return true;
                },
                action);
        }

        private bool AnyDataItems()
        {
            // Throws if Root was never built, for example when no project was open.
            return Root.Children.Any();
        }
        private IDataPaneItemCopyPasteService GetCopyPasteHelper()
        {
            if (SelectedItem != null)
            {
                // A selected but invalid item yields no helper, and does not fall back to the
                // root.
                return SelectedItem.IsValid ? SelectedItem.CopyPasteHelper : null;
            }
            // With nothing selected, the root's helper is used, for example as the paste target.
            return Root?.CopyPasteHelper;
        }
        private static string PromptForFilePath(string title, string filter, string initialFileName, Project project, bool isForImport)
        {
            string path = string.Empty;

            string dataImportExportDefaultDirectory = PreferencesHelper.GetPreference<string>(typeof(DataPaneViewModel), _dataImportExportDefaultDirectory, string.Empty);


            // A new, unsaved project has no storage path to take a directory from, so My Documents
            // is used instead.
            string initialDirectory = project.IsNewAndUnsaved ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) :
                LongPath.GetDirectoryName(project.StoragePath);

            PromptForStorageNameOptions options = new PromptForStorageNameOptions(null)
            {
                Title = title,
                Pattern = filter,
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.OnlyForPrimaryFileInfo,
                MultiSelect = false,
                PromptForOpen = isForImport, // On getting false the FileDialog will prompt for a Save . On getting true the file dialog will prompt for an Open.
                AllowImport = false,
                ForProject = false,
                InitialDirectory = !string.IsNullOrEmpty(dataImportExportDefaultDirectory) && LongPathDirectory.Exists(dataImportExportDefaultDirectory)
                    ? dataImportExportDefaultDirectory
                    : initialDirectory,
                InitialFileName = initialFileName
            };

            // The result reaches this method only through the callback. If the callback has not
            // run by the time PromptForStorageName returns, the method returns the initial empty
            // string, which callers treat as a cancel.
            project.StorageManager.BackingStorageManagerOrSelf.BackingStorageManagerOrSelf.PromptForStorageName(options,
                PlatformDispatcher.EmptyDispatcher,
                (fileInfo, errorInfo) =>
                {
                    // A dialog error or a missing selection leaves the path empty.
                    if (errorInfo == null && fileInfo != null)
                    {
                        var storageInfo = fileInfo.FirstOrDefault();
                        if (storageInfo != null)
                        {
                            path = storageInfo.StorageName;
                            // The folder of the last chosen file is remembered and offered first
                            // next time, for both import and export.
                            PreferencesHelper.SetPreference(typeof(DataPaneViewModel),
                                _dataImportExportDefaultDirectory,
                                LongPath.GetDirectoryName(path));

                            if (string.Equals(storageInfo.FileExtension, CsvConstants.DefaultFileExtension, StringComparison.OrdinalIgnoreCase))
                            {
                                CoreEventSource.Log.RecordUsageCount(isForImport ? "ImportedFileExtensionCsv" : "ExportedFileExtensionCsv");
                               }
                            else if (string.Equals(storageInfo.FileExtension, ".tdms", StringComparison.OrdinalIgnoreCase))
                            {
                                CoreEventSource.Log.RecordUsageCount(isForImport ? "ImportedFileExtensionTdms" : "ExportedFileExtensionTdms");
                               }
                            else if (string.Equals(storageInfo.FileExtension, ".xls", StringComparison.OrdinalIgnoreCase) ||
                                     string.Equals(storageInfo.FileExtension, "xlsx", StringComparison.OrdinalIgnoreCase))
                            {
                                CoreEventSource.Log.RecordUsageCount(isForImport ? "ImportedFileExtensionExcel" : "ExportedFileExtensionExcel");
                            }
                            else
                            {
                                // Counted as "other" usage before the filter check, so a file that
                                // is later rejected is still counted.
                                CoreEventSource.Log.RecordUsageCount(isForImport ? "ImportedFileExtensionOther" : "ExportedFileExtensionOther");
                                // We need to handle the case where the * wildcard is used for TDMS import.
                                // We get around this problem by checking if the chosen file can be imported. If it can't then invalidate the selected file.
                                path = (isForImport && !PathMatchesFilter(path, filter)) ? string.Empty : path;
                                // The directory preference has already been saved by this point,
                                // even when the import path is cleared.
                                return;

                                }
                        }
                    }
                });
            // Returns an empty string on cancel, on a dialog error, or when an import file was
            // rejected.
            return path;
        }

        /// <summary>
        /// Whether the file path matches the filter list.
        /// </summary>
        /// <param name="path">file path to match </param>
        /// <param name="filterList">semicolon separated wildcard string</param>
        private static bool PathMatchesFilter(string path, string filterList)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(filterList))
                return false;

            // A path that is exactly the filter text, such as "*.tdms" itself, is never treated as
            // a match.
            if (string.Equals(path, filterList, StringComparison.OrdinalIgnoreCase))
                return false;

            // Splits on ';' so that each wildcard in a list such as "*.csv;*.tdms" is tested
            // separately. The first match wins.
            string[] filters = filterList.Split(';');
            foreach (string filter in filters)
            {
                string useRegexPattern = FileFilterToRegex(filter);
                // The pattern is matched ignoring case, as file names on the platform are.
                if (Regex.IsMatch(path, useRegexPattern, RegexOptions.IgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Converting wildcard matching pattern filter to regex pattern.
        /// </summary>
        /// <param name="filter">filter string</param>
        /// <returns>regex format pattern string</returns>
        private static string FileFilterToRegex(string filter)
        {
            string usefilter = StripOptionalFilterDescription(filter);
            usefilter = Regex.Escape(usefilter);
            // Regex.Escape turns the wildcards into "\*" and "\?", and these two replacements turn
            // them back into regex wildcards. For example, "*.tdms" gives "^.*\.tdms$". The
            // anchors make the pattern match the whole path.
            usefilter = usefilter.Replace("\\*", ".*");
            usefilter = usefilter.Replace("\\?", ".");
            return "^" + usefilter + "$";
        }

        /// <summary>
        /// Remove window file dialog filter string prefix.
        /// </summary>
        /// <param name="filter">filter string</param>
        /// <returns>filter string removed prefix</returns>
        private static string StripOptionalFilterDescription(string filter)
        {
            if (!filter.Contains('|'))
            {
                return filter;
            }
            var splits = filter.Split('|');
            // Keeps only the pattern part of a "description|pattern" filter. For example, "TDMS
            // files|*.tdms" gives "*.tdms". Any segment after the second one is ignored.
            return splits[1];
        }
        /// <summary>
        /// Shows a system indeterminate busy dialog while waiting for something to happen.
        /// </summary>
        private static async Task ShowIndeterminateBusyDialogAsync(DocumentEditSite site, ActivityResourceAffinities affinities,
            string messageBoxCaption, string messageBoxText, string activityDescription, Func<Task> action)
        {
            // The start condition always holds, so the action starts as soon as it is scheduled.
            var activity = new BasicAsyncFuncActivity(affinities, AsyncTaskPriority.Normal, activityDescription, () => true,
                    action);

            var messageBoxWindow = new NIMessageBoxWindow(
                null,
                messageBoxText,
                messageBoxCaption,
                NIMessageBoxButton.OK,
                null,
                null,
                null,
                null,
                NIMessageBoxImage.Information,
                null,
                NIMessageBoxResult.None,
                false
            )
            {
                CloseButtonVisible = false,
                ShowCloseButton = false
            };
            // Cancelling closes the dialog.
            await site.ShowBusyDialogAsync(messageBoxWindow, activity, shouldCloseOnCancel: true);
        }
        #endregion

        #region Fields

        private Lazy<List<IExportData>> _dataExporters;
        private Lazy<List<IImportData>> _dataImporters;

        private static readonly string _dataImportExportDefaultDirectory = "DataImportExportDefaultDirectory";
        /// <summary>
        /// Limit for exporting to CSV, in bytes: 2^31 = 2,147,483,648. It is compared with the
        /// item's TDMS file size, not with the size the CSV file would have.
        /// </summary>
        private static readonly ulong _largestFileSizeAllowedToExport = (ulong)Math.Pow(2, 31);

        #endregion
    }
    }
