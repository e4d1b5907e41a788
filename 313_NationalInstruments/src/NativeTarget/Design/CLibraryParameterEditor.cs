//=====================================================================
//
//  File: CLibraryParameterEditor.cs
//
//---------------------------------------------------------------------
//
//  Purpose:
//
//    The control that allows editing a parameter list in the config page for c library.
//
//=====================================================================

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// The control that allows editing a parameter list in the config page for c library.
    /// </summary>
    internal class CLibraryParameterEditor : Control, ICommandSourceEx
    {
        /// <summary>
        /// Set from the data context passed to Attach; it is null when that context's view model is
        /// not a CLibraryEntryPointViewModel.
        /// </summary>
        private CLibraryEntryPointViewModel ViewModel { get; set; }
        /// <summary>
        /// Comes from the template part named PART_DataGrid in OnApplyTemplate.
        /// ShowParameterProperties reads its selected row, so the template must be applied before
        /// the popup command can run.
        /// </summary>
        private NationalInstruments.Controls.Shell.DataGrid _dataGrid;
       
        /// <summary>
        /// The popup command pairs ShowParameterProperties as the execute handler with
        /// CanShowParameterProperties as the enable check.
        /// </summary>
        public CLibraryParameterEditor()
        {
            ParameterPropertiesPopupCommand = new ShellRelayCommand(ShowParameterProperties, CanShowParameterProperties);
        }
        
        #region Commands
        /// <summary>
        /// Enabled only when the row's parameter view model reports that it supports the properties
        /// popup. The command parameter must hold a CLibraryFunctionParameterViewModel, or the cast
        /// throws.
        /// </summary>
        private bool CanShowParameterProperties(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return ((CLibraryFunctionParameterViewModel)parameter.Parameter).SupportsParameterPropertiesPopup;
        }

        /// <summary>
        /// Opens the parameter's popup through the configuration pane tool window, anchored to the
        /// selected grid row. Nothing happens when that tool window is not found or its visual is
        /// not a ConfigurationPaneControl.
        /// </summary>
        private void ShowParameterProperties(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CLibraryFunctionParameterViewModel parameterViewModel = (CLibraryFunctionParameterViewModel)parameter.Parameter;
            PlatformVisual configurationPane = site.FindToolWindow(SelectionConfigurationPaneWindowType.WindowId);
            if (configurationPane != null)
            {
                ConfigurationPaneControl configurationPaneControl = configurationPane.Visual as ConfigurationPaneControl;
                if (configurationPaneControl != null)
                {
                    // The anchor comes from the grid's current selection, not from the command
                    // parameter, so the selected row should be the row whose command was invoked.
                    int index = _dataGrid.SelectedIndex;
                    DataGridRow row = (DataGridRow)_dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
                    PlatformVisual placementTarget = GetPopupPlacementTarget(row);
                    Popup parameterPropertiesPopup = configurationPaneControl.ViewModel.ShowPopupConfigurationPane(placementTarget, parameterViewModel.PopupViewModel);
                    // IsPopupOpen stays true until OnPopupClosed resets it, and that handler is
                    // hooked to the popup's Closed event on the next line.
                    parameterViewModel.IsPopupOpen = true;
                    parameterPropertiesPopup.Closed += OnPopupClosed;
                }
            }
        }

        /// <summary>
        /// Searches the row's visual tree for a ToggleButton that has the IsPopupTarget property
        /// set to true, and falls back to the row itself when none exists. Whichever element is
        /// chosen is cast to PlatformVisual.
        /// </summary>
        private PlatformVisual GetPopupPlacementTarget(UIElement visual)
        {
            DependencyObject element = VisualTreeWalker.FindVisualChild<ToggleButton>(visual, x => GetIsPopupTarget(x));
            if(element == null)
            {
                element = visual;
            }
            return (PlatformVisual)element;
        }

        /// <summary>
        /// Resets IsPopupOpen on the parameter view model held as the popup's data context. The
        /// handler then unsubscribes itself, so each opening leaves no handler behind once the
        /// popup closes.
        /// </summary>
        private void OnPopupClosed(object sender, EventArgs e)
        {
            Popup popup = (Popup)sender;
            if (sender is Popup && ((Popup)sender).DataContext is CLibraryFunctionParameterViewModel)
            {
                ((CLibraryFunctionParameterViewModel)((Popup)sender).DataContext).IsPopupOpen = false;
            }

            popup.Closed -= OnPopupClosed;
        }
        #endregion

        #region Dependency properties
        /// <summary>
        /// The command property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty
            = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(CLibraryParameterEditor));

        /// <summary>
        ///  The command parameter property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty
            = DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(CLibraryParameterEditor));

        /// <summary>
        /// The command target property.
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty
            = DependencyProperty.Register(nameof(CommandTarget), typeof(Control), typeof(CLibraryParameterEditor));

        /// <summary>
        /// Gets or sets the command that is executed when parameter properties are invoked on parameter row.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }

            set
            {
                SetValue(CommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the command parameter.
        /// </summary>
        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }

            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier for this command source.
        /// </summary>
        public IInputElement CommandTarget
        {
            get
            {
                return (IInputElement)GetValue(CommandTargetProperty);
            }

            set
            {
                SetValue(CommandTargetProperty, value);
            }
        }

        /// <summary>
        /// Property to identify whether placementTarget is to be used to show parameter properties popup.
        /// </summary>
        public static readonly DependencyProperty IsPopupTargetProperty =
            DependencyProperty.Register("IsPopupTarget", typeof(bool), typeof(CLibraryParameterEditor), new PropertyMetadata(false));

        /// <summary>
        /// GetPopupPlacementTarget reads this flag to decide which ToggleButton in a row anchors
        /// the popup. It defaults to false.
        /// </summary>
        public static bool GetIsPopupTarget(DependencyObject d)
        {
            return (bool)d.GetValue(IsPopupTargetProperty);
        }

        public static void SetIsPopupTarget(DependencyObject d, bool value)
        {
            d.SetValue(IsPopupTargetProperty, value);
        }

        /// <summary>
        /// Gets command that shows parameter's properties popup.
        /// </summary>
        public ICommand ParameterPropertiesPopupCommand
        {
            // Assigned once in the constructor and never replaced, so bindings to it in the
            // template keep working.
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// Makes WPF look up the default style and template for this control by its own type. That
        /// template is expected to contain PART_DataGrid.
        /// </summary>
        static CLibraryParameterEditor()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CLibraryParameterEditor),
                                                                         new FrameworkPropertyMetadata(typeof(CLibraryParameterEditor)));
        }

        /// <summary>
        /// The template must provide a PART_DataGrid of the shell DataGrid type; without it the
        /// next lines throw. Grid lines and headers are switched off so the rows show as a plain
        /// list.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _dataGrid = (NationalInstruments.Controls.Shell.DataGrid)GetTemplateChild("PART_DataGrid");
            _dataGrid.GridLinesVisibility = DataGridGridLinesVisibility.None;
            _dataGrid.HeadersVisibility = DataGridHeadersVisibility.None;
        }

        /// <summary>
        /// The data context set here is what the template's bindings use. The entry point view
        /// model is kept for this control's own use.
        /// </summary>
        internal void Attach(CLibraryParameterEditorDataContext dataContext, ICommandVisualFactoryContext context)
        {
            DataContext = dataContext;
            ViewModel = dataContext.ViewModel as CLibraryEntryPointViewModel;
        }

        /// <summary>
        /// Clearing the DataContext releases the template's bindings to the parameter list.
        /// </summary>
        internal void Detach()
        {
            DataContext = null;
        }
    }
}
