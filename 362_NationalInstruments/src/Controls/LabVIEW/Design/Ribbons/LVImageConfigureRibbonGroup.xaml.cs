/*
 * Ribbon group that edits the Source and Stretch properties of the selected image controls' model
 * elements. The constructor loads the XAML, fills the stretch combo with four Stretch values, then
 * binds to the elements. InitializeFromElements can be called again to rebind to a new selection.
 * Stretch edits flow both ways: model changes to Value or IsMixed refresh the combo, and a combo
 * pick writes the model only when the value differs.
 */
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Core;
using System.Windows.Media;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.Controls.Graphs;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class LVImageConfigureRibbonGroup : RibbonGroup
    {
        private PropertyIdentifierDataModel _sourceDataModel;
        private PropertyIdentifierDataModel _stretchDataModel;

        public LVImageConfigureRibbonGroup(IEnumerable<LVImage> imageControls)
        {
            InitializeComponent();
            // Must run before InitializeFromElements, because CopyStretchDataModelToCombo selects
            // an item by value and needs the items already in the combo.
            SetupStretchCombo();
            InitializeFromElements(imageControls);
        }

        public void InitializeFromElements(IEnumerable<LVImage> imageControls)
        {
            // The query is lazy, so each of the uses below maps the views to their models again.
            var models = imageControls.Select(av => (XamlElement)DesignerNodeHelpers.GetModelForVisual(av));
            _sourceDataModel = RibbonGroupHelper.AttemptToGetDataModel(_popup, models, _sourceIdentifier);
            _stretchDataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(models, _stretchIdentifier, OnStretchDataModelChanged);
            // The value editor is disabled if any selected element's parent is a
            // DataTemplateProxy.
            _value.IsEnabled = !models.Any(x => x.Parent is DataTemplateProxy);
            CopyStretchDataModelToCombo();
        }

        private void OnStretchDataModelChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two changes affect what the combo shows.
            if (e.PropertyName == "Value" || e.PropertyName == "IsMixed")
                CopyStretchDataModelToCombo();
        }

        private void CopyStretchDataModelToCombo()
        {
            // When the selection holds differing values, the combo is cleared with -1 instead of
            // showing one of them.
            if (_stretchDataModel.IsMixed)
            {
                _stretchCombo.SelectedIndex = -1;
                return;
            }
            _stretchCombo.SelectedItem = _stretchDataModel.Value;
        }

        private void SetupStretchCombo()
        {
            _stretchCombo.Items.Add(Stretch.Fill);
            _stretchCombo.Items.Add(Stretch.None);
            _stretchCombo.Items.Add(Stretch.Uniform);
            _stretchCombo.Items.Add(Stretch.UniformToFill);
        }

        private void OnStretchComboSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var addedItems = e.AddedItems;
            if (addedItems != null)
            {
                // Clearing the combo to -1 for a mixed selection also raises this event. Skipping
                // that case keeps it from writing a value.
                if (_stretchCombo.SelectedIndex != -1)
                {
                    Stretch newValue = (Stretch)e.AddedItems[0];
                    // Re-selecting the model's current value, as CopyStretchDataModelToCombo does,
                    // therefore does not set the value again.
                    if (newValue != (Stretch)_stretchDataModel.Value)
                    {
                        _stretchDataModel.Value = newValue;
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the editor to half the root visual's ActualWidth, for example 800 for a 1600-wide
        /// root. The width is left alone when RootVisual is not a FrameworkElement.
        /// </summary>
        private void OnUriEditorLoaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement root = Application.Current.RootVisual as FrameworkElement;
            if (root != null)
            {
                Control control = sender as Control;
                control.Width = root.ActualWidth / 2;
            }
        }

        private static readonly PropertyIdentifier _sourceIdentifier = new PropertyIdentifier("Source");
        private static readonly PropertyIdentifier _stretchIdentifier = new PropertyIdentifier("Stretch");
    }
}
