/*
 * Code-behind for a templated control that fetches three named template parts, attaches info tips
 * to its two grids and hands the edit button to a DataInitializationViewModel data context.
 * Handing over the button depends on two events, applying the template and changing the data
 * context, which can arrive in either order, so both paths call the same binding helper. Pressing
 * Return in the manual data field clears keyboard focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    /// <summary>
    /// Provides a compact presentation of data initialization settings.
    /// </summary>
    [TemplatePart(Name = "PART_EditManualDataButton", Type = typeof(ShellButton))]
    [TemplatePart(Name = "PART_ManualDataGrid", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_DataFileGrid", Type = typeof(Grid))]
    public partial class DataInitializationContextControl
    {
        /// <summary>
        /// Combined with "ManualData" or "ProjectFiles" to give each grid its own info tip command
        /// id.
        /// </summary>
        private static readonly string _commandPrefix = LocalizationHelpers.NotLocalized("DataInitialization");

        private ShellButton _editManualDataButton;
        private Grid _manualDataGrid;
        private Grid _dataFileGrid;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataInitializationContextControl" /> class.
        /// </summary>
        public DataInitializationContextControl()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Called when the layout system has loaded the template for this control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A missing part leaves its field null, while a part of another type makes the cast
            // throw.
            _editManualDataButton = (ShellButton)GetTemplateChild("PART_EditManualDataButton");
            _manualDataGrid = (Grid)GetTemplateChild("PART_ManualDataGrid");
            _dataFileGrid = (Grid)GetTemplateChild("PART_DataFileGrid");

            InfoTipFramework.SetupInfoTip(_manualDataGrid, LocalizedStrings.DataInitializationContextControl_ManualData_ToolTip,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ManualData"));
            InfoTipFramework.SetupInfoTip(_dataFileGrid, LocalizedStrings.DataInitializationContextControl_ProjectFiles_ToolTip,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ProjectFiles"));

            // The data context may already be set before the template arrives, so binding is tried
            // here as well.
            BindEditManualDataButton();
        }

        private void ManualDataKeyUp(object sender, KeyEventArgs e)
        {
            if (e != null && e.Key == Key.Return)
            {
                // Dropping focus works as if the user had left the field.
                Keyboard.ClearFocus();
            }
        }
        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            BindEditManualDataButton();
        }

        private void BindEditManualDataButton()
        {
            // Does nothing until both the button and a matching data context exist; a later call
            // from the other event completes the binding.
            if (DataContext is DataInitializationViewModel dataContext
                && _editManualDataButton != null)
            {
                dataContext.BindEditManualDataButton(_editManualDataButton);
            }
        }
    }
}
