/*
 * Supplies the front panel editor's commands and their handlers: clearing data values, moving
 * controls to the unplaced tray, locking and unlocking labels, switching directionality, starting
 * a rename, and setting up the grid, snapping and smart guides. Instance handlers find the
 * selection through the edit site of EditControl, while the static relay handlers get the site as
 * a parameter; both read it through GetActiveSelectionViewModels. Each handler that edits models
 * opens one transaction and commits it after every selected item has changed, so all edits of one
 * command land in a single transaction. Grid settings live in user preferences keyed by the
 * FrontPanelCanvas type, and InitializeGridAlignment binds them to attached properties whose
 * callbacks push later changes onto the canvas or designer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using System.Windows.Controls;
using System.Windows.Data;
using ShellRoutedCommand = NationalInstruments.Controls.Shell.ShellRoutedCommand;
	
namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class that handles the commands in the front panel editor
    /// </summary>
    public class FrontPanelHelpers
    {
        #region Command instances
        /// <summary>
        /// ShellRoutedCommand that handles the UnplaceControl Command
        /// </summary>
        public static readonly ShellRoutedCommand UnplaceControlCommand =
            (ShellRoutedCommand)DocumentCommands.CreateShellCommand(
                "NI:FrontPanelHelpers.UnplaceControl",
                LocalizedStrings.DataAccessor_MoveToUnplacedTray,
                typeof(FrontPanelHelpers), null, null)
                .WithWeight(0.8);

        #pragma warning disable 1591
        /// <summary>
        /// OnClearData performs the action and CanClearData enables it; both receive the current
        /// selection and edit site. The small and large images load the same 16x16 resource.
        /// </summary>
        public static readonly ShellSelectionRelayCommand ClearDataCommand =
            new ShellSelectionRelayCommand(OnClearData, CanClearData)
            {
                UniqueId = "NI:FrontPanelHelpers.ClearDataCommand",
                LabelTitle = LocalizedStrings.FrontPanelHelpers_ClearData,
                SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/FrontPanel/control16x16.png"),
                LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/FrontPanel/control16x16.png"),
                Weight = 0.43,
            }; 
            
        /// <summary>
        /// Runs on the whole active selection of the site passed to the handler; the label title is
        /// a literal string rather than a localized resource like the commands above.
        /// </summary>
        public static readonly ICommandEx LockLabelCommand =
            new ShellRelayCommand(HandleLockLabel) { LabelTitle = "Lock Label" };

        public static readonly ICommandEx UnlockLabelCommand =
            new ShellRelayCommand(HandleUnlockLabel) { LabelTitle = "Unlock Label" }; 

        /// <summary>
        /// Boolean attached properties registered on FrontPanelCanvas; InitializeGridAlignment
        /// binds each to a preference, and its change callback applies new values to the designer
        /// surface. The registration defaults here (grid false, snap true, guides true) differ from
        /// the preference defaults below, which are all true.
        /// </summary>
        private static readonly PlatformDependencyProperty _showGridProperty =
            PlatformDependencyProperty.Register <bool>("ShowGrid", typeof(FrontPanelCanvas), false, OnShowGridLinesChanged);
        private static readonly PlatformDependencyProperty _snapToGridProperty =
            PlatformDependencyProperty.Register <bool>("SnapToGrid", typeof(FrontPanelCanvas), true, OnSnapToGridChanged);
        private static readonly PlatformDependencyProperty _showSmartGuidesProperty =
            PlatformDependencyProperty.Register<bool>("ShowSmartGuides", typeof(FrontPanelCanvas), true, OnShowSmartGuidesChanged);

        /// <summary>
        /// Preference keys shared by the static properties at the end and by the BindToPreference
        /// calls; changing one changes which stored setting both of them read.
        /// </summary>
        private static readonly string GridLinesPreferenceName = "PanelShowGridLines";
        private static readonly string SnapToGridPreferenceName = "PanelSnapToGrid";
        private static readonly string ShowSmartGuidesPreferenceName = "PanelShowSmartGuides";
        public static readonly string ShowRulersPreferenceName = "PanelShowRulers";
        #pragma warning restore
        #endregion

        /// <summary>
        /// DocumentEditControl where the commands are  installed
        /// </summary>
        public DocumentEditControl EditControl
        {
            get;
            set;
        }

        /// <summary>
        /// Resolved from EditControl on every access, so EditControl must be set before any
        /// instance handler runs.
        /// </summary>
        DocumentEditSite DocumentEditSite
        {
            get
            {
                return DocumentEditSite.GetEditSite(EditControl);
            }
        }

        #region ClearData and SetToDefault Handlers and helper methods

        /// <summary>
        /// A null site yields an empty sequence, so callers can call Any, All or foreach without a
        /// separate null check.
        /// </summary>
        static IEnumerable<IViewModel> GetActiveSelectionViewModels(DocumentEditSite site)
        {
            if (site == null)
            {
                return Enumerable.Empty<IViewModel>();
            }
            return site.ActiveSelection;
        }

        /// <summary>
        /// Maps each selected view model to the framework element behind its view.
        /// </summary>
        static IEnumerable<FrameworkElement> GetActiveSelectionViews(DocumentEditSite site)
        {
            return GetActiveSelectionViewModels(site).Select(item => item.View.AsFrameworkElement);
        }
        /// <summary>
        /// Does nothing on an empty selection; the transaction comes from the first selected model,
        /// which is cast to UIModel, while OfType skips any later item whose model is not a
        /// UIModel.
        /// </summary>
        static void OnClearData(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (selection.Any())
            {
                using (IActiveTransaction transaction = ((UIModel)selection.First().Model).TransactionManager.BeginTransaction("Clear data value"))
                {
                    // select the DataItem, if any, and clear it
                    foreach (var model in selection.Select(viewModel => (object)viewModel.Model).OfType<UIModel>())
                    {
                        ClearData(model.ToBindable());
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Prefers the data item of the bindable's default property; only when there is none does
        /// it fall back to a default value provider. If neither exists, or the provider reports
        /// CanResetToDefault false, the value is left unchanged.
        /// </summary>
        internal static void ClearData(IPanelBindable bindable)
        {
            var dataItem = bindable.GetDefaultPropertyDataItem();

            object defaultValueForType;

            if (dataItem != null)
            {
                // A buffered data item holds a value of the buffered form of its type, so the
                // default is created from GetBufferedTypeForType rather than from DataType itself.
                if (dataItem.IsBuffered)
                {
                    defaultValueForType = dataItem.DataType.GetBufferedTypeForType().CreateDefaultValue();
                    dataItem.CurrentValue = defaultValueForType;
                }
                else
                {
                    defaultValueForType = dataItem.DataType.CreateDefaultValue();
                    dataItem.CurrentValue = defaultValueForType;
                }
            }
            else if (bindable.GetDefaultValueProvider() is IDefaultValueProvider defaultValueProvider &&
                     defaultValueProvider.CanResetToDefault)
            {
                defaultValueProvider.ResetToDefault();
            }
        }
        /// <summary>
        /// False whenever the edit control is read-only; otherwise every selected model must
        /// convert to a bindable. On an empty selection All returns true, and OnClearData then does
        /// nothing.
        /// </summary>
        private static bool CanClearData(ICommandParameter parameter,
           IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return !site.EditControl.IsReadOnly &&
                   selection.All(viewModel => ((UIModel)viewModel.Model).ToBindable() != null);
        }

        #endregion
        /// <summary>
        /// FrontPanelCanvas used in Unplace Control Command
        /// </summary>
        public FrameworkElement EditCanvas
        {
            get;
            set;
        }
        #region UnplaceControl Event handlers
        /// <summary>
        /// CanUnplaceControl event handler attached to UnnplaceControlCommand in Command table
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Args</param>
        public void CanUnplaceControl(object sender, CanExecuteRoutedEventArgs e)
        {
            // Non-UIModel items are filtered out first; AllAndNotEmpty then needs at least one
            // UIModel and every one to report CanUnplace. For example, two selected controls where
            // only one can unplace leave the command disabled.
            IEnumerable<UIModel> models =
                GetActiveSelectionViewModels(DocumentEditSite).Select(viewModel => (object)viewModel.Model).OfType<UIModel>();
            e.CanExecute = models.AllAndNotEmpty(model => model.CanUnplace());
        }

        /// <summary>
        /// UnplaceControl event handler attached to UnnplaceControlCommand in Command table
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Args</param>
        public void UnplaceControl(object sender, ExecutedRoutedEventArgs e)
        {
            // Only a null sequence is guarded here; First below takes the first selected item.
            IEnumerable<IViewModel> selectedViewModels = GetActiveSelectionViewModels(DocumentEditSite);
            if (selectedViewModels != null)
            {
                // One selection tool, looked up from the first selected item, is reused for every
                // item in the loop.
                SelectionToolViewModel selectionTool = SelectionToolViewModel.GetSelectionTool(selectedViewModels.First());
                // The transaction is taken from the model behind EditCanvas, so EditCanvas must be
                // set before this handler runs.
                using (IActiveTransaction unplaceTransaction = DesignerNodeHelpers.GetModelForVisual(EditCanvas).TransactionManager
                                                                         .BeginTransaction("Unplace controls"))
                {
                    foreach (IViewModel viewModel in selectedViewModels)
                    {
                        UIModel controlModel = viewModel.Model as UIModel;
                        // Items that are not UIModels or that cannot unplace are skipped, so a
                        // mixed selection unplaces only the eligible controls.
                        if (controlModel != null && controlModel.CanUnplace())
                        {
                            // The item's selection is toggled through the selection tool before
                            // its model is unplaced.
                            selectionTool.ToggleSelection(viewModel as IElementViewModel, true);
                            controlModel.Unplace();
                        }
                    }
                    unplaceTransaction.Commit();
                }
            }
        }

        #endregion

        #region LockLabel/UnLock Label handling
        private static void HandleLockLabel(ICommandParameter parameter,
           ICompositionHost host, DocumentEditSite site)
        {
            LockLabels(true, site);
        }

        private static void HandleUnlockLabel(ICommandParameter parameter,
           ICompositionHost host, DocumentEditSite site)
        {
            LockLabels(false, site);
        }

        /// <summary>
        /// Applies the same lock state to every selected item in one transaction; it is internal so
        /// other code that already has a site can call it directly.
        /// </summary>
        internal static void LockLabels(bool locked, DocumentEditSite site)
        {
            var models = GetActiveSelectionViewModels(site);
            if (models != null && models.Any())
            {
                using (IActiveTransaction transaction = ((UIModel)models.First().Model).TransactionManager.BeginTransaction("Lock/Unlock label"))
                {
                    foreach (IViewModel element in models)
                    {
                        // Direct cast: every selected item's model is expected to be a UIModel.
                        UIModel model = (UIModel)element.Model;
                        // A selected label is locked itself; for any other model the label of its
                        // panel control is used. Items with no LabelModel either way are skipped
                        // without error.
                        LabelModel label = model as LabelModel ?? model.ToPanelControl().Label as LabelModel;
                        if (label != null)
                        {
                            label.Locked = locked;
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        #endregion

        /// <summary>
        /// Switches the control(output) to an indicator(input) or vice-versa.
        /// </summary>
        /// <param name="toIndicator">True if the switch is being made to an indicator while false if changing into a control(output).</param>
        public void SwitchControlsAndIndicators(bool toIndicator)
        {
            // An empty or null selection returns before any transaction is opened.
            IEnumerable<IViewModel> selectedViewModels = GetActiveSelectionViewModels(DocumentEditSite);
            if (selectedViewModels == null || !selectedViewModels.Any())
            {
                return;
            }

            // Models here are found from each view through DesignerNodeHelpers rather than from
            // the view model's Model property.
            using (IActiveTransaction transaction = ((UIModel)DesignerNodeHelpers.GetModelForVisual(selectedViewModels.First().View)).TransactionManager.BeginTransaction("Switch control to indicator"))
            {
                foreach (IViewModel viewModel in selectedViewModels)
                {
                    UIModel controlModel = DesignerNodeHelpers.GetModelForVisual(viewModel.View) as UIModel;
                    if (controlModel != null)
                    {
                        // toIndicator true sets Directionality.Input and false sets
                        // Directionality.Output; items whose view has no UIModel are left
                        // unchanged.
                        controlModel.SetDirectionality(toIndicator ? Directionality.Input : Directionality.Output);
                    }
                }
                transaction.Commit();
            }
        }

        #region Naming Related(Rename, Autonamed) Event handlers

        /// <summary>
        /// Handles changing the label's name
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">ExecutedRoutedEventArguments</param>
        public void OnRename(object sender, ExecutedRoutedEventArgs e)
        {
            Rename();
        }

        /// <summary>
        /// Handles whether Rename is applicable to the current selection.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">ExecutedRoutedEventArguments</param>
        public void OnUpdateRename(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanRename();
        }

        /// <summary>
        /// Acts only when exactly one item is selected; the selection must consist of
        /// IElementViewModel items for the Cast to succeed.
        /// </summary>
        private void Rename()
        {
            IEnumerable<IElementViewModel> selectedViewModels =
                GetActiveSelectionViewModels(DocumentEditSite).Cast<IElementViewModel>();
            if (!selectedViewModels.Any() || !selectedViewModels.HasExactly(1))
            {
                return;
            }
            
            IElementViewModel selected = selectedViewModels.First();
            VisualModel model = selected.Model as VisualModel;
            if (model != null)
            {
                // When no Label entry exists, FirstOrDefault returns a default pair whose Value is
                // null, which the check below treats as no label.
                KeyValuePair<PropertySymbol, object> pair =
                    model.AllPropertyValues.Where((KeyValuePair<PropertySymbol, object> p) => p.Key == VisualModel.LabelSymbol).FirstOrDefault();
                if (pair.Value != null)
                {
                    ModelExpression modelExpression = pair.Value as ModelExpression;
                    TextToolViewModel textTool = TextToolViewModel.GetTextTool(selected);
                    // Text editing starts only when a text tool exists for the selection and the
                    // label element held by the property expression is visible.
                    if (textTool != null && (((PropertyExpression)modelExpression).CurrentValue as VisualModel).Visible)
                    {
                        textTool.EditText(((PropertyExpression)modelExpression).CurrentValue as Element);
                    }
                }
            }
        }

        /// <summary>
        /// Enabled only for a selection of exactly one item; zero or several items disable Rename.
        /// </summary>
        private bool CanRename()
        {
            if (!GetActiveSelectionViewModels(DocumentEditSite).Cast<IElementViewModel>().HasExactly(1))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Grid Related(Initializing, snapping to) Event handlers

        /// <summary>
        /// Grid Dots
        /// </summary>
        public void InitializeGridAlignment(DesignerEditControl designer, FrontPanelCanvas frontPanelCanvas)
        {
            // The first block sets fixed baseline capabilities with a 1x1 snap size; the second
            // block then overwrites them from the stored preferences with a 16x16 grid, so the
            // later values win.
            DesignerSurfaceProperties.SetCanShowGridlines(frontPanelCanvas, true);
            DesignerSurfaceProperties.SetCanSnapToGrid(frontPanelCanvas, false);
            DesignerSurfaceProperties.SetCanSnapToObjects(frontPanelCanvas, true);
            DesignerSurfaceProperties.SetSnapToGrid(frontPanelCanvas, true);
            DesignerSurfaceProperties.SetShowGridlines(frontPanelCanvas, false);
            DesignerSurfaceProperties.SetSnapToGridSize(frontPanelCanvas, new SMSize(1, 1));

            // Smart guides are applied to the designer edit control, not the canvas, matching
            // where OnShowSmartGuidesChanged writes them.
            DesignerSurfaceProperties.SetSnapToObjects(designer, PanelShowSmartGuides);
            DesignerSurfaceProperties.SetShowGridlines(frontPanelCanvas, PanelShowGridLines);
            DesignerSurfaceProperties.SetCanSnapToGrid(frontPanelCanvas, PanelSnapToGrid);
            DesignerSurfaceProperties.SetSnapToGrid(frontPanelCanvas, PanelSnapToGrid);
            DesignerSurfaceProperties.SetSnapToGridSize(frontPanelCanvas, new SMSize(16, 16));
            // The dots take their grid size from the canvas, which is 16x16 after the call just
            // above, so reordering these lines would change the dot spacing.
            GridDotsControl dots = new GridDotsControl();
            dots.GridSize = DesignerSurfaceProperties.GetSnapToGridSize((DependencyObject)frontPanelCanvas);
            // A negative z-index draws the dots behind canvas children that keep the default
            // z-index of 0.
            Panel.SetZIndex(dots, -42);
            // Width and height are bound to the canvas's actual size so the dots keep covering the
            // canvas when it resizes.
            Binding bind = new Binding("ActualWidth")
            {
                Source = frontPanelCanvas
            };
            dots.SetBinding(FrameworkElement.WidthProperty, bind);

            bind = new Binding("ActualHeight")
            {
                Source = frontPanelCanvas
            };
            dots.SetBinding(FrameworkElement.HeightProperty, bind);

            frontPanelCanvas.Children.Add(dots);
            // Only a DesignTimeFrontPanelCanvas keeps a GridDots reference and collapses the dots
            // when grid lines are off; on other canvases the dots keep their default visibility.
            DesignTimeFrontPanelCanvas editCanvas = frontPanelCanvas as DesignTimeFrontPanelCanvas;
            if (editCanvas != null)
            {
                editCanvas.GridDots = dots;
                if (!PanelShowGridLines)
                {
                    dots.Visibility = Visibility.Collapsed;
                }
            }
            // Each attached property starts from the current preference value, and later
            // preference changes reach the canvas through the callbacks below.
            PreferencesHelper.BindToPreference(frontPanelCanvas, _showGridProperty, typeof(FrontPanelCanvas), GridLinesPreferenceName, PanelShowGridLines);
            PreferencesHelper.BindToPreference(frontPanelCanvas, _snapToGridProperty, typeof(FrontPanelCanvas), SnapToGridPreferenceName, PanelSnapToGrid);
            PreferencesHelper.BindToPreference(frontPanelCanvas, _showSmartGuidesProperty, typeof(FrontPanelCanvas), ShowSmartGuidesPreferenceName, PanelShowSmartGuides);
        }

        /// <summary>
        /// Acts only on a DesignTimeFrontPanelCanvas that already has GridDots, and sets
        /// ShowGridlines from the stored preference rather than from args.NewValue.
        /// </summary>
        private static void OnShowGridLinesChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            if (args.NewValue == args.OldValue)
                return;
            DesignTimeFrontPanelCanvas editCanvas = source.AsFrameworkElement as DesignTimeFrontPanelCanvas;
            if (editCanvas != null)
            {
                if (editCanvas.GridDots != null)
                {
                    DesignerSurfaceProperties.SetShowGridlines(editCanvas, PanelShowGridLines);
                }
            }
        }

        /// <summary>
        /// Both CanSnapToGrid and SnapToGrid follow the new value, the same pairing
        /// InitializeGridAlignment uses.
        /// </summary>
        private static void OnSnapToGridChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            if (args.NewValue == args.OldValue)
                return;
            bool newSnapValue = (bool)args.NewValue;
            FrontPanelCanvas editCanvas = source.AsFrameworkElement as FrontPanelCanvas;
            if (editCanvas != null)
            {
                DesignerSurfaceProperties.SetCanSnapToGrid(editCanvas, newSnapValue);
                DesignerSurfaceProperties.SetSnapToGrid(editCanvas, newSnapValue);
            }
        }

        private static void OnShowSmartGuidesChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            if (args.NewValue == args.OldValue)
                return;
            bool newShowGuidesValue = (bool)args.NewValue;
            // The designer is reached through a chain of lookups from the source visual; a null at
            // any step ends the handler without change.
            DesignerEditControl designer = DesignerEditControl.GetDesigner(source)?.EditControl?.Designer;
            if (designer == null)
            {
                return;
            }
            DesignerSurfaceProperties.SetSnapToObjects(designer, newShowGuidesValue);
        }

        /// <summary>
        /// Returns whether smart guides is enabled on the panel
        /// </summary>
        public static bool PanelShowSmartGuides
        {
            // The getter's last argument is the default returned when nothing is stored, true for
            // this and the other panel preferences; the setter stores the value under the same
            // FrontPanelCanvas key.
            get => PreferencesHelper.GetPreference(typeof(FrontPanelCanvas), ShowSmartGuidesPreferenceName, true);
            set => PreferencesHelper.SetPreference(typeof(FrontPanelCanvas), ShowSmartGuidesPreferenceName, value);
        }
        /// <summary>
        /// Returns if grid lines are displayed on the panel
        /// </summary>
        public static bool PanelShowGridLines
        {
            get { return PreferencesHelper.GetPreference(typeof(FrontPanelCanvas), GridLinesPreferenceName, true); }
            set { PreferencesHelper.SetPreference(typeof(FrontPanelCanvas), GridLinesPreferenceName, value); }
        }

        /// <summary>
        /// Snaps to Grid
        /// </summary>
        public static bool PanelSnapToGrid
        {
            get { return PreferencesHelper.GetPreference(typeof(FrontPanelCanvas), SnapToGridPreferenceName, true); }
            set { PreferencesHelper.SetPreference(typeof(FrontPanelCanvas), SnapToGridPreferenceName, value); }
        }

        /// <summary>
        /// Display Rulers
        /// </summary>
        public static bool PanelShowRulers
        {
            // Stored under the VIPanelControl type instead of FrontPanelCanvas, and not bound to
            // any canvas property in InitializeGridAlignment.
            get { return PreferencesHelper.GetPreference(typeof(VIPanelControl), ShowRulersPreferenceName, true); }
            set { PreferencesHelper.SetPreference(typeof(VIPanelControl), ShowRulersPreferenceName, value); }
        }
        #endregion
    }
}
