/*
 * Drives the editor for a shared library definition through one observable list: a view model for
 * each loaded entry point, followed by a single add-entry-point button. Entry point envoys added
 * to or removed from the library arrive through ComponentAdded and ComponentRemoved, which insert
 * or remove the matching view models. AddEntryPoint only changes the model, inside a user
 * transaction. The exported symbol list is queried from the library scope's external code target
 * when the view model is built, and again whenever the platform-agnostic library path changes.
 * OnInitialized fills the list and binds the button's enabled and visibility state.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core.ValueConverters;
using SharedLibraryDocumentResources = NationalInstruments.ExternalCode.Resources.SharedLibraryDocument;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Primary ViewModel for a Shared Library Document. When an single Shared Library DLL
    /// contains multiple exported functions, these exported
    /// functions could be converted to Shared Library Entry Points, which would be
    /// serialized in the same file that defines the Shared Library.
    /// </summary>
    public class SharedLibraryViewModel : ElementViewModel, IPanningDiagram
    {
        /// <summary>
        /// Holds every entry point view model followed by the add button; ComponentAdded and
        /// ComponentRemoved change this same instance in place.
        /// </summary>
        private ObservableCollection<object> _buttonAndEntryPointsCollection;
        private readonly ShellButton _addEntryPointButton;
        private bool _isReadOnly;
        private readonly IStorageManager _storageManager;

        /// <summary>
        /// Choices built from the keys of _userFacingNameSymbolPairs; QueryAndUpdateSymbolList
        /// always replaces both together.
        /// </summary>
        IEnumerable<ChoiceCommandParameterChoice> _symbolList;
        IReadOnlyDictionary<string, string> _userFacingNameSymbolPairs;
        /// <summary>
        /// Created on the first read of AddEntryPointCommand and reused after that.
        /// </summary>
        ICommand _addEntryPointCommand;
        bool _visibility = true;
        /// <summary>
        /// Observes the library icon's notifications and the library scope. The symbol list is
        /// loaded before the button is built, so SymbolList is filled once construction returns.
        /// </summary>
        public SharedLibraryViewModel(SharedLibraryDefinition library) : base(library)
        {
            _buttonAndEntryPointsCollection = new ObservableCollection<object>();
            _storageManager = Host.GetSharedExportedValue<IDocumentManager>().ActiveProject.StorageManager.BackingStorageManagerOrSelf;
            Library.TransactionManager.NotificationManager.AddObserver(Library.Icon, this);
            QueryAndUpdateSymbolList();
            Library.Scope.AddObserver(this);
            // The button runs AddEntryPointCommand, and its CommandParameter string becomes the
            // user-facing name passed to AddEntryPoint. Its enabled and visibility states are
            // bound later, in OnInitialized.
            _addEntryPointButton = new ShellButton()
            {
                Name = "AddEntryPointButton",
                FontFamily = new System.Windows.Media.FontFamily(SMFont.WpfDefaultFontFamily),
                FontStyle = System.Windows.FontStyles.Italic,
                Content = SharedLibraryDocumentResources.SharedLibraryEntryPointViewModel_AddEntryPointButtonLabel,
                Command = AddEntryPointCommand,
                FontSize = 12,
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center,
                BorderBrush = PlatformBrushes.NIBackdropGray,
                Foreground = PlatformBrushes.NITrueBlackBrush,
                Background = PlatformBrushes.NICoolWhite,
                CommandParameter = "funcName"
            };
        }

        /// <summary>
        /// Gets the Shared Library Element associated with this model
        /// </summary>
        public SharedLibraryDefinition Library
        {
            get { return (SharedLibraryDefinition)Element; }
        }

        /// <summary>
        /// Gets the Entry Points of the associated Library
        /// </summary>
        public IEnumerable<SharedLibraryEntryPoint> EntryPoints
        {
            get { return Library.LoadedEntryPoints; }
        }

        /// <summary>
        /// The setter raises a change for EntryPointViewModels rather than for this property,
        /// because that sequence is derived from the collection.
        /// </summary>
        public ObservableCollection<object> ButtonAndEntryPointsCollection
        {
            get => _buttonAndEntryPointsCollection;
            private set
            {
                if (_buttonAndEntryPointsCollection != value)
                {
                    _buttonAndEntryPointsCollection = value;
                    NotifyPropertyChanged("EntryPointViewModels");
                }
            }
        }

        /// <summary>
        /// Gets the EntryPoints' view models of the associated Library
        /// </summary>
        public IEnumerable<SharedLibraryEntryPointViewModel> EntryPointViewModels
        {
            // Filters the mixed collection down to entry point view models, skipping the add
            // button; it yields nothing when the collection is null.
            get
            {
                if (ButtonAndEntryPointsCollection != null)
                {
                    foreach (var item in ButtonAndEntryPointsCollection)
                    {
                        if (item is SharedLibraryEntryPointViewModel)
                            yield return (SharedLibraryEntryPointViewModel)item;
                    }
                }
            }
        }

        /// <summary>
        /// Names of Exported functions from the loaded Library
        /// </summary>
        /// <remarks>These are the SymbolNames pulled directly from the file</remarks>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Needed for Choice type ")]
        public IEnumerable<ChoiceCommandParameterChoice> SymbolList
        {
            get { return _symbolList; }
        }

        /// <summary>
        /// Symbol names pulled from file. User Facing names are Key, Unmangled symbols are Values.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public IReadOnlyDictionary<string, string> UserFacingNameSymbolPairs
        {
            get { return _userFacingNameSymbolPairs; }
        }

        public string PlatformSpecificPathToLibrary
        {
            get
            {
                // When the library has no path, a localized placeholder label in angle brackets is
                // shown instead of an empty string.
                if (string.IsNullOrEmpty(Library.PlatformSpecificPathToLibrary))
                    return string.Format(CultureInfo.CurrentCulture, "<{0}>", SharedLibraryDocumentResources.SharedLibraryDocumentEditorViewModel_DefaultPathToLibraryLabel);
                return Library.PlatformSpecificPathToLibrary;
            }
            set
            {
                if (Library.PlatformSpecificPathToLibrary != value)
                {
                    // The assignment is made inside a user transaction on the library's
                    // transaction manager. DllName is announced too, because it is read from the
                    // same path.
                    Library.TransactionManager.TransactUser("Changing the path to the library", () => Library.PlatformSpecificPathToLibrary = value);
                    NotifyPropertyChanged("PlatformSpecificPathToLibrary");
                    NotifyPropertyChanged("DllName");
                }
            }
        }

        /// <summary>
        /// Returns only the file name part of the path, so C:\libs\math.dll yields math.dll. It
        /// returns an empty string when the path is null, empty or whitespace.
        /// </summary>
        public string DllName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Library.PlatformSpecificPathToLibrary))
                    return LongPath.GetFileName(Library.PlatformSpecificPathToLibrary);
                return string.Empty;
            }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                if (_isReadOnly != value)
                {
                    _isReadOnly = value;
                    NotifyPropertyChanged("IsReadOnly");
                }
            }
        }

        public bool ButtonVisibility
        {
            get { return _visibility; }
            set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                    NotifyPropertyChanged("ButtonVisibility");
                }
            }
        }

        public Icon Icon => Library.Icon;

        /// <summary>
        /// Replaces the name/symbol dictionary and rebuilds SymbolList from its keys. Each choice
        /// uses the key as both its label and its value, with no image.
        /// </summary>
        private void QueryAndUpdateSymbolList()
        {
            _userFacingNameSymbolPairs = QueryExportedFunctions();
            _symbolList = _userFacingNameSymbolPairs.Keys.Select(
                unmangledSymbol => new ChoiceCommandParameterChoice(unmangledSymbol, (PlatformImage)null, unmangledSymbol));
        }

        /// <summary>
        /// Asks the first external code target found on the library's self-owning target scope for
        /// the functions the library file exports. With no path, no target, or an exception
        /// accepted by ShouldExceptionBeCaught, it returns an empty dictionary, so a failed query
        /// clears the earlier symbol list instead of keeping it.
        /// </summary>
        private IReadOnlyDictionary<string, string> QueryExportedFunctions()
        {
            var scope = Library.GetSelfOwningTargetScope();

            //Use the appropriate external code target to query for function list
            var externalCodeTarget = scope.Envoy.QueryInheritedService<IExternalCodeTarget>().FirstOrDefault();

            if (Library.PlatformSpecificPathToLibrary != null && externalCodeTarget != null)
            {
                try
                {
                    return externalCodeTarget.GetExportedFunctions(Library.PlatformSpecificPathToLibrary);
                }
                catch (Exception e)
                when (e.ShouldExceptionBeCaught())
                {
                    // Abort getting exported functions, return an empty list.
                }
            }

            //Single case(s) where we want to clean previous results on failure
            return new ReadOnlyDictionary<string, string>(new Dictionary<string, string>());
        }

        /// <summary>
        /// Does nothing here; it is virtual so that a derived view model can override it.
        /// </summary>
        public virtual void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
        }

        /// <summary>
        /// Registers this view model with the edit control, then builds one entry point view model
        /// per loaded entry point, each parented to this view model, and appends the add button as
        /// the last item.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            EditControl.RegisterDesignerItem(this, Library);

            var newCollection = _buttonAndEntryPointsCollection;
            foreach (var entryPoint in EntryPoints)
            {
                var entryPointDesigner = new SharedLibraryEntryPointViewModel(entryPoint) { ParentViewModel = this };
                newCollection.Add(entryPointDesigner);
            }

            // Add Entry Point button
            newCollection.Add(_addEntryPointButton);
            ButtonAndEntryPointsCollection = newCollection;

            // Copies the editor's read-only state only when a document editor exists; otherwise
            // IsReadOnly keeps its current value, which is false by default.
            if (EditControl.DocumentEditor != null)
            {
                IsReadOnly = EditControl.DocumentEditor.IsReadOnly;
            }

            // Enables the add button only while IsReadOnly is false. The one-way binding, sourced
            // from this view model, picks up later IsReadOnly changes through its change
            // notification.
            var controlAddVariableIsEnable = new Binding(nameof(IsReadOnly))
            {
                Source = this,
                Mode = BindingMode.OneWay,
                Converter = new BooleanToNotBooleanConverter()
            };
            _addEntryPointButton.SetBinding(UIElement.IsEnabledProperty, controlAddVariableIsEnable);

            // Drives the add button's Visibility from ButtonVisibility, which starts as true.
            var controlAddVariableIsVisible = new Binding(nameof(ButtonVisibility))
            {
                Source = this,
                Mode = BindingMode.OneWay,
                Converter = new BooleanToVisibilityConverter()
            };
            _addEntryPointButton.SetBinding(UIElement.VisibilityProperty, controlAddVariableIsVisible);
        }

        /// <summary>
        /// After a completed user transaction whose selection tag points at an icon panel model,
        /// this finds the entry point view model whose icon holds that model and opens its icon
        /// editor. The editor is not reopened when the active document editor is already the icon
        /// and connector pane editor for that same entry point.
        /// </summary>
        protected override void HandleStateChanged(object sender, TransactionEventArgs e)
        {
            base.HandleStateChanged(sender, e);
            // With no transaction manager there is nothing to inspect, so only the base handling
            // runs.
            if (TransactionManager == null)
            {
                return;
            }

            if (e.TransactionInfo.Purpose == TransactionPurpose.User)
            {
                if (e.Reason == TransactionChangeReason.Completed)
                {
                    var selectionTag = e.TransactionInfo.Tags.OfType<UserSelectionTag>().FirstOrDefault();

                    // Check that the selection happened on Entry Point
                    if (selectionTag?.RootModel is IconPanelModel)
                    {
                        // Find the correct view model for edit
                        var entryPointViewModel = EntryPointViewModels.FirstOrDefault(vm => ((SharedLibraryEntryPoint)vm.Model).Icon.Model == selectionTag.RootModel);

                        if (entryPointViewModel != null)
                        {
                            var entryPointEditorViewModel = (DocumentEditor.EditSite.ActiveDocumentEditor?.ViewModel) as IconAndConnectorPaneDocumentEditViewModel;
                            if (entryPointEditorViewModel == null || entryPointEditorViewModel.Model != entryPointViewModel.Model)
                                entryPointViewModel.EditIcon();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Icon changes are forwarded as an Icon notification. A change of the platform-agnostic
        /// path re-queries the exported symbols and refreshes the platform-specific path and
        /// DllName, which are both read from the library.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == nameof(Icon))
            {
                NotifyPropertyChanged(nameof(Icon));
            }
            if (propertyName == nameof(SharedLibraryDefinition.PlatformAgnosticPathToLibrary))
            {
                QueryAndUpdateSymbolList();
                NotifyPropertyChanged(nameof(PlatformSpecificPathToLibrary));
                NotifyPropertyChanged(nameof(DllName));
            }
        }

        /// <summary>
        /// Only envoy components that resolve to an entry point are handled here. The base
        /// implementation runs in every case, after any insert.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (newComponent is Envoy entryPointEnvoy)
            {
                var entryPoint = entryPointEnvoy.GetEntryPointFromEnvoy();
                if (entryPoint != null)
                {
                    var entryPointDesigner = new SharedLibraryEntryPointViewModel(entryPoint) { ParentViewModel = this };

                    // The new view model and each of its parameter view models are registered with
                    // the edit control, and the entry point is selected, only when an edit control
                    // exists.
                    if (EditControl != null)
                    {
                        EditControl.RegisterDesignerItem(entryPointDesigner, entryPointDesigner.Element);
                        entryPointDesigner.IsSelected = true;
                        foreach (SharedLibraryParameterViewModel param in entryPointDesigner.ParameterViewModels)
                        {
                            EditControl.RegisterDesignerItem(param, param.Element);
                        }
                    }
                    // The collection maintained in this view model does not hold the non-envoy components of the owner,
                    // so the insertion index is shifted by their count.
                    var indexOffset = owner.Components.Count() - owner.Components.OfType<Envoy>().Count();
                    // For example, an owner with 5 components of which 3 are envoys gives an
                    // offset of 2, so an entry point inserted at owner index 4 lands at collection
                    // index 2.
                    _buttonAndEntryPointsCollection.Insert(insertedAtIndex-indexOffset, entryPointDesigner);
                    NotifyPropertyChanged(nameof(EntryPoints));
                }
            }
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        /// <summary>
        /// Removes every view model whose model is the entry point behind the removed envoy. If the
        /// edit control has a selection tool, the entry point is deselected there, then EntryPoints
        /// is announced before the base handling runs.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (oldComponent is Envoy entryPointEnvoy)
            {
                var entryPoint = entryPointEnvoy.GetEntryPointFromEnvoy();    // The base class will take care of deleting the entry point

                _buttonAndEntryPointsCollection.RemoveWhere(
                    viewModel => viewModel is SharedLibraryEntryPointViewModel &&
                                 entryPoint == ((SharedLibraryEntryPointViewModel)viewModel).Model);

                if (EditControl != null)
                {
                    var selectionTool = SelectionToolViewModel.GetSelectionTool(EditControl);
                    selectionTool?.DeselectItem(entryPoint);
                }
                NotifyPropertyChanged(nameof(EntryPoints));

            }
            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }

        /// <summary>
        /// The library view model always reports that it cannot be deleted.
        /// </summary>
        public override bool CanDelete
        {
            get { return false; }
        }

        /// <summary>
        /// Built once and cached. The command argument reaches AddEntryPoint as a string, or as
        /// null when it is not a string.
        /// </summary>
        public ICommand AddEntryPointCommand
        {
            get
            {
                return _addEntryPointCommand =
                       _addEntryPointCommand ??
                       new RelayCommand(arg => AddEntryPoint(arg as string));
            }
        }

        /// <summary>
        /// Changes only the model, inside one user transaction: it adds the entry point, gives it a
        /// return parameter of void type, and sets both symbol fields. No view model is created
        /// here; ComponentAdded builds one for each added entry point envoy.
        /// </summary>
        public void AddEntryPoint(string userFacingName)
        {
            using (var transaction = Library.TransactionManager.BeginTransaction("Add entry point: " + userFacingName, TransactionPurpose.User))
            {
                //This view should not be alive in the absence of a Shared Library envoy
                var entry = Library.AddEntryPoint(userFacingName).GetEntryPointFromEnvoy();
                // The return parameter is typed void, so a new entry point starts with nothing
                // returned and no other parameters.
                var parameter = SharedLibraryParameter.Create(true);
                parameter.Name = "return";
                //unless we're adding an new entry point with no params, use this
                parameter.ParameterDataType = VoidType.CreateDefault(ElementCreateInfo.ForNew);
                entry.AddParameter(parameter);
                // The symbol is the last segment of the entry point's name, and the unmangled
                // symbol below is set to that same value.
                entry.Symbol = entry.Name.Last;

                //It's OK that this is the user-facing name instead of unmangled name; the query for exported functions should ensure it appears in that list or fail
                entry.UnmangledSymbol = entry.Symbol;
                // Commit applies all the changes above as one transaction; leaving the using block
                // before this line disposes the transaction without committing it.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Expand all Entry Point view models
        /// </summary>
        public void ExpandAllEntryPoints(object sender)
        {
            // Every entry point view model is expanded; the sender argument is ignored, as it is
            // in CollapseAllEntryPoints.
            foreach (SharedLibraryEntryPointViewModel item in EntryPointViewModels)
            {
                item.IsEntryPointExpanded = true;
            }
        }

        /// <summary>
        /// Collapse all Entry Point view models
        /// </summary>
        public void CollapseAllEntryPoints(object sender)
        {
            foreach (SharedLibraryEntryPointViewModel item in EntryPointViewModels)
            {
                item.IsEntryPointExpanded = false;
            }
        }

        private ICommandEx _expandAllEntryPointsCommand;
        private ICommandEx _collapseAllEntryPointsCommand;

        /// <summary>
        /// The expand and collapse commands are each created on first read and cached in their
        /// fields.
        /// </summary>
        public ICommandEx ExpandAllEntryPointsCommand
        {
            get
            {
                return
                    _expandAllEntryPointsCommand =
                        _expandAllEntryPointsCommand ??
                        new RelayCommandEx(ExpandAllEntryPoints);
            }
        }

        public ICommandEx CollapseAllEntryPointsCommand
        {
            get
            {
                return
                    _collapseAllEntryPointsCommand =
                        _collapseAllEntryPointsCommand ??
                        new RelayCommandEx(CollapseAllEntryPoints);
            }
        }

        /// <inheritdoc/>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
        }

        public SMRect ModelBoundingRect
        {
            get
            {
                // Width is fixed at 300. Height is the sum of the tree view's and header grid's
                // rendered heights, so heights of 420 and 40 give a 300 by 460 rectangle. It stays
                // 0 when the document editor is not a SharedLibraryDocumentEditorView.
                var height = 0.0;
                var documentEditor = DocumentEditor as SharedLibraryDocumentEditorView;
                if (documentEditor != null)
                {
                    height = documentEditor.PART_treeView.ActualHeight + documentEditor.PART_headerGrid.ActualHeight;
                }
                return new SMRect(0, 0, 300, height);
            }
        }
    }
}
