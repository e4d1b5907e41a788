/*
 * Builds the ribbon's show/hide editors for the selected front panel items: one check box editor
 * per visibility property, plus a "show label" check box. Initialize turns the selected visuals
 * into model elements and calls Setup. Setup fills the panel from resource templates and works out
 * whether the label check box is enabled and checked. The check and uncheck handlers call
 * ShowLabel, which does nothing while _initializing is set. This keeps Setup's own update of the
 * check box from changing the model.
 */
namespace NationalInstruments.LabVIEW.VI.Design
{
    using NationalInstruments.ShellControls.Ribbon;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using NationalInstruments.LabVIEW.Editor.Interfaces;
    using System.Windows.Markup;
    using Microsoft.CSharp;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling;

    public partial class ShowHideRibbonGroup : RibbonGroup
    {
        #region private variables
        private ShowHideInfo _info;
        private FrontPanelModelElement[] _models;
        /// <summary>
        /// True only while Initialize runs. ShowLabel checks it to ignore calls made during Setup.
        /// </summary>
        private bool _initializing = false;
        #endregion
 
        public ShowHideRibbonGroup()
        {
            this.InitializeComponent();
        }
 
        /// <summary>
        /// Wraps the single element in a one-item array and uses the list overload.
        /// </summary>
        public void Initialize(FrameworkElement newSelectedElement, ShowHideInfo info)
        {
            this.Initialize(new FrameworkElement[]{newSelectedElement}, info);
        }
        /// <summary>
        /// Each selected visual must map to a FrontPanelModelElement; the cast throws otherwise.
        /// The flag is cleared when Setup ends, even if Setup throws.
        /// </summary>
        public void Initialize(IList<FrameworkElement> newSelectedElements, ShowHideInfo info)
        {
            _initializing = true;
            try
            {
                _info = info;
                _models = newSelectedElements.Select(element => (FrontPanelModelElement)DesignerNodeHelpers.GetModelForVisual(element)).ToArray();
                this.Setup();
            }
            finally
            {
                _initializing = false;
            }
        }
        /// <summary>
        /// Uses the "Label" buddy as the label when the model has one. Otherwise, a model with an
        /// owner element is treated as the label itself. When neither applies, the result is false.
        /// </summary>
        private bool IsModelsLabelVisible(FrontPanelModelElement fp)
        {
            var labelVisible = false;
            FrontPanelModelElement labelElement = null;
            if(fp.HasBuddy("Label"))
            {
                labelElement = (FrontPanelModelElement)fp.GetBuddyElement("Label");
            }
            else if(fp.GetOwnerElement() != null)
            {
                labelElement = fp;
            }
            if (labelElement != null)
            {
                labelVisible = labelElement.GetBuddyElementVisible();
            }
            return labelVisible;
        }
        /// <summary>
        /// Returns the shared visibility when every model agrees, and null when they differ or when
        /// _models is empty. For example, true, true, false gives null.
        /// </summary>
        private bool? GetLabelVisibleState()
        {
            bool? buddyVisibility = null;
            bool first = true;
            foreach (var model in _models)
            {
                var b = this.IsModelsLabelVisible(model);
                if (first)
                {
                    buddyVisibility = b;
                    first = false;
                    continue;
                }
                // Once the value is null, the HasValue test keeps it null for the rest of the
                // loop.
                if (b != buddyVisibility || !buddyVisibility.HasValue)
                {
                    buddyVisibility = null;
                }
            }
            return buddyVisibility;
        }
        /// <summary>
        /// Checks the owner element before the "Label" buddy, the reverse of the order used in
        /// IsModelsLabelVisible. Returns null when the model has neither.
        /// </summary>
        public static Element GetLabelParent(FrontPanelModelElement model)
        {
            Element owner = null;
            if (model.GetOwnerElement() != null)
            {
                owner = model.Parent;
            }
            else if(model.HasBuddy("Label"))
            {
                var label = (FrontPanelModelElement)model.GetBuddyElement("Label");
                owner = label.Parent;
            }
            return owner;
        }
        private void ShowLabel(bool show)
        {
            // Ignores calls while Initialize runs, so setting IsChecked in Setup opens no
            // transaction.
            if(_initializing)
            {
                return;
            }

            // Needs at least one model, because the transaction comes from the first one. All
            // models change inside this one transaction.
            using(var transaction = _models[0].TransactionManager.BeginTransaction(show ? "Show Label" : "Hide Label", TransactionPurpose.User))
            {
                foreach (var model in _models)
                {
                    FrontPanelModelElement labelModel = null;
                    if (model.HasBuddy("Label"))
                    {
                        labelModel = (FrontPanelModelElement)model.GetBuddyElement("Label");
                    }
                    else if (model.GetOwnerElement() != null)
                    {
                        labelModel = model;
                    }

                    if( labelModel != null )
                    {
                        var host = this.GetHost();
                        var userInterface = host.CompositionContainer.GetExportedValue<NationalInstruments.SourceModel.Shell.IUserInterface>();
                        var originalSelection = userInterface.ActiveSelection.Select(item => item.View);
                        var designerEditControl = DesignerEditControl.GetActiveDesigner(host);
                        var labelView = designerEditControl.TryGetVisualForModel(labelModel);
                        var selectionTool = SelectionTool.GetSelectionTool(labelView);
                        // Showing selects the label visual. Hiding deselects it only when it was
                        // part of the selection. Both steps are skipped when no visual or no
                        // selection tool is found.
                        if (selectionTool != null && labelView != null)
                        {
                            if (show)
                            {
                                selectionTool.SelectItem(labelView, false);
                            }
                            else if(originalSelection.Contains(labelView))
                            {
                                selectionTool.DeselectItem(labelView);
                            }
                        }
                        // Visibility is set even when no visual was found for the label.
                        labelModel.SetBuddyElementVisible(show);
                    }
                }
                transaction.Commit();
            }
        }
        public void Setup()
        {
            this.OnApplyTemplate();
            // Clearing first keeps repeated Setup calls from adding duplicate editors.
            _panel.Children.Clear();
            foreach (PropertyInfoAndModelValueEntry item in _info.VisibilityProperties)
            {
                DataTemplate template = null;
                // A bool property, or InteractionMode when it has a creator, uses the bool
                // template. Visibility and ScrollBarVisibility each have their own template. Any
                // other type throws, which stops Setup, though Initialize's finally still clears
                // the flag.
                if (item.ValueType == typeof(bool) || (item.Id.Name == "InteractionMode" && item.ModelCreator != null))
                {
                    template = (DataTemplate)(this.Resources["CheckBoolTemplate"]);
                }
                else if (item.ValueType == typeof(System.Windows.Visibility))
                {
                    template = (DataTemplate)(this.Resources["CheckVisTemplate"]);
                }
                else if (item.ValueType == typeof(System.Windows.Controls.ScrollBarVisibility))
                {
                    template = (DataTemplate)(this.Resources["CheckScrollbarVisTemplate"]);
                }
                if (template != null)
                {
                    var newRibbonElement = (FrameworkElement)template.LoadContent();
                    // The creator builds one editor value covering all selected models for this
                    // property id.
                    var propertyInfoElement = item.ModelCreator.AttemptToCreate(_models, item.Id);
                    var newDataModel = new ShowHideRibbonGroupDataModel(propertyInfoElement, item.Name);
                    newRibbonElement.DataContext = newDataModel;
                    _panel.Children.Add(newRibbonElement);
                }
                else
                {
                    throw new NotSupportedException("couldn't get editor for property");
                }
            }
            // The rules apply in order and the last match wins. The box starts from
            // ShowLabelCheck, is turned on when every model has an owner, and is turned off when
            // any model has no label parent. For example, ShowLabelCheck false with all models
            // owned gives enabled, unless some model has a null label parent.
            _showLabelCheckBox.IsEnabled = _info.ShowLabelCheck;
            if (_models.All(m => m.GetOwnerElement() != null))
            {
                _showLabelCheckBox.IsEnabled = true;
            }
            if(_models.Any(m=>ShowHideRibbonGroup.GetLabelParent(m) == null))
            {
                _showLabelCheckBox.IsEnabled = false;
            }
            // A null value shows the box as indeterminate when the selection is mixed.
            _showLabelCheckBox.IsChecked = this.GetLabelVisibleState();
        }
        public void ShowLabelChecked(object sender, RoutedEventArgs args)
        {
            this.ShowLabel(true);
        }
        public void ShowLabelUnchecked(object sender, RoutedEventArgs args)
        {
            this.ShowLabel(false);
        }
    }
}
