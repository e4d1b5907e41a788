using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Core;
using NationalInstruments.ShellControls.Ribbon;
namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// The RibbonGroup Class for Insertion of a target
    /// </summary>
    public partial class AddTargetRibbonGroup : RibbonGroup
    {
        /// <summary>
        /// Project Dependency Property for the Ribbon Group.
        /// </summary>
        public static readonly DependencyProperty ProjectProperty = DependencyProperty.Register("Project", typeof(Project), typeof(AddTargetRibbonGroup), null);

        /// <summary>
        /// The Default Target Model
        /// </summary>
        private const string DefaultTargetModel = "Target";

        /// <summary>
        /// The factory list that determines the type of targets that
        /// can be inserted into the project
        /// </summary>
        private IList<ITargetModel> _factoryList;

        /// <summary>
        /// Gets or sets the current project into the window
        /// </summary>
        internal NationalInstruments.SourceModel.Envoys.Project Project
        {
            // Kept in a dependency property so the OneWay binding set up in InitTargetComboBox can
            // update it when the active project changes.
            get { return (NationalInstruments.SourceModel.Envoys.Project)GetValue(ProjectProperty); }
            set { SetValue(ProjectProperty, value); }
        }

        /// <summary>
        /// The current index selection of the Add Target Combo Box
        /// </summary>
        private int _defaultSelectionIndex = -1;

        /// <summary>
        /// Constructor for the AddTargetRibbonGroup Class
        /// </summary>
        internal AddTargetRibbonGroup()
        {
            InitializeComponent();
            InitTargetComboBox();
        }

        /// <summary>
        /// Initialize the TargetComboBox
        /// </summary>
        internal void InitTargetComboBox()
        {
            //Use the Default Target Test as a Default
            _DefaultTarget.Text = DefaultTargetModel;
            // Clearing first keeps items from piling up if this method runs more than once.
            _AddTargetModelComboBox.Items.Clear();
            
            // The edit site is found from this control; when none is found, _factoryList stays
            // unset and the add button is disabled below.
            DocumentEditSite editSite = DocumentEditSite.GetEditSite(this);
            if (editSite != null)
            {
                _factoryList = TargetManager.GetTargetModels(editSite.Host);
            }

            //There are valid Target Models
            if (_factoryList != null)
            {
                //Get the Default Target Model Type Name from the Target Extension Point
                string defaultTargetModel = TargetManager.DefaultTargetModel;
                // Counts in step with the combo box items, so an index here matches both the combo
                // box and _factoryList.
                int targetIndex = 0;

                foreach (ITargetModel target in _factoryList)
                {
                    //Add to combo box
                    var item = new RibbonComboBoxItem();
                    item.Content = target.UserFriendlyName;
                    _AddTargetModelComboBox.Items.Add(item);

                    //Check if the model factory type name is the same as the
                    //Default Target Model Type
                    if (defaultTargetModel == target.TargetModel)
                    {
                        // If several models match the default, the last one wins.
                        _defaultSelectionIndex = targetIndex;
                        _DefaultTarget.Text = target.UserFriendlyName;
                    }
                    targetIndex++;
                }

                if (_defaultSelectionIndex >= 0)
                {
                    _AddTargetModelComboBox.SelectedIndex = _defaultSelectionIndex;
                }
                else //No default target model was found, so set the selection to the first item
                {
                    // Falls back to the first item; with an empty factory list, index 0 is out of
                    // range for the combo box.
                    _AddTargetModelComboBox.SelectedIndex = 0;
                }
            }
            else //No model factories could be obtained, disable the button
            {
                // The add handler indexes _factoryList without a null check, so disabling the
                // button keeps it from running while the list is null.
                _AddTargetButton.IsEnabled = false;
            }

            //Check the IsDefaultCheckBox
            _IsDefaultCheckBox.IsChecked = (_AddTargetModelComboBox.SelectedIndex == _defaultSelectionIndex);

            // Bound after the combo box is filled; until the document manager supplies
            // ActiveProject, Project is null.
            Binding projectBinding = new Binding("ActiveProject");
            projectBinding.Source = this.GetDocumentManager();
            projectBinding.Mode = BindingMode.OneWay;
            this.SetBinding(ProjectProperty, projectBinding);
        }

        /// <summary>
        /// Add a Target to the Selected Project
        /// </summary>
        /// <param name="sender">The Button that was pressed</param>
        /// <param name="e">The RoutedEventArgs</param>
        internal void AddNewTargetButtonHandler(object sender, RoutedEventArgs e)
        {
            int index = _AddTargetModelComboBox.SelectedIndex;
            // The range check skips the case where nothing is selected (-1); Project is not
            // checked for null.
            if (index >= 0 && index < _factoryList.Count)
            {
                Project.AddTargetModel(_factoryList[index]);
            }
        }

        /// <summary>
        /// Adds the Target to the extension model to determine
        /// what the default target type is
        /// </summary>
        /// <param name="sender">The Default Check Box</param>
        /// <param name="e">The Routed Event</param>
        internal void DefaultCheckBoxClicked(object sender, RoutedEventArgs e)
        {
            //The Default Check box is checked, so set the default target model
            //to be the same as the Target Model
            if (_IsDefaultCheckBox.IsChecked.Value)
            {
                // With no selection this stores -1, and the _factoryList lookup below is skipped.
                _defaultSelectionIndex = _AddTargetModelComboBox.SelectedIndex;
                if (_factoryList != null && _defaultSelectionIndex >= 0 && _defaultSelectionIndex < _factoryList.Count)
                {
                    _DefaultTarget.Text = _factoryList[_defaultSelectionIndex].UserFriendlyName;
                    TargetManager.DefaultTargetModel = _factoryList[_defaultSelectionIndex].TargetModel;
                }
            }
            else //No Default Target, reset to "Target"
            {
                _defaultSelectionIndex = -1;
                _DefaultTarget.Text = DefaultTargetModel;
                // An empty name stands for "no default"; the next InitTargetComboBox then matches
                // no model and selects the first item.
                TargetManager.DefaultTargetModel = string.Empty;
            }
        }

        /// <summary>
        /// On Selection Changed, set the Default CheckBox
        /// dependent on whether it is selected.
        /// </summary>
        /// <param name="sender">The Combo box that changed.</param>
        /// <param name="args">The Selection Changed Event Args</param>
        private void OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs args)
        {
            // Keeps the check box in step with whether the shown item is the remembered default.
            _IsDefaultCheckBox.IsChecked = (_AddTargetModelComboBox.SelectedIndex == _defaultSelectionIndex);
        }
    }
}
