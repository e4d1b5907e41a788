namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using System.Collections.Generic;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.SourceModel.PropertyEditing;
    using NationalInstruments.LabVIEW.VI.SourceModel.PropertyEditing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Glyph-level customization of the 2009 NI Button.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.RoundLED")]
    public class LVButtonModelElement : NationalInstruments.LabVIEW.VI.SourceModel.FrontPanelModelElement
    {
        /// <summary>
        /// Holds which caption, TrueContent or FalseContent, the next GetText or SetText call works
        /// on. It is set in CanEditText.
        /// </summary>
        private string _editElementName;
        private static readonly PropertyIdentifier _isReadOnlyId = new PropertyIdentifier("IsReadOnly");

        /// <summary>
        /// Gets the property value for a given property entry.
        /// </summary>
        /// <param name="prop">The property entry whose value should be retrieved.</param>
        /// <returns>The value of the given property.</returns>
        public override PropertyValue GetPropertyValue(PropertyEntry prop)
        {
            PropertyValue val = base.GetPropertyValue(prop);
            // Both captions are shown as strings, and a null caption appears as empty text.
            if (prop.PropertyName == "TrueContent" || prop.PropertyName == "FalseContent")
            {
                object objval = val.Value;
                val.Value = objval == null ? string.Empty : objval.ToString();
            }

            return val;
        }

        /// <summary>
        /// Gets the property entries for this model element.
        /// </summary>
        public override IEnumerable<PropertyEntry> Properties
        {
            get
            {
                IEnumerable<PropertyEntry> props = GetBaseProperties();
                foreach (PropertyEntry entry in props)
                {
                    if (entry.PropertyName == "TrueContent" || entry.PropertyName == "FalseContent")
                    {
                        yield return new CustomPropertyEntry(entry, typeof(string));
                    }
                    else
                    {
                        yield return entry;
                    }
                }
            }
        }

        private IEnumerable<PropertyEntry> GetBaseProperties()
        {

            return base.Properties;
        }
    
        /// <summary>
        /// whether or not this model can set the given source element to be the target for editing text
        /// </summary>
        /// <param name="source">the source element</param>
        /// <returns>whether or not</returns>
        public override bool CanEditText(FrameworkElement source)
        {
            if (source is TextBlock)
            {
                // Walks up from the clicked text to find which content part holds it. If that part
                // is hidden, the click belongs to the other state's caption, so the edit target is
                // swapped.
                var parent = (FrameworkElement)VisualTreeHelper.GetParent(source);
                _editElementName = null;
                bool? istrue = null;
                bool visible = false;
                while (parent != null)
                {
                    // Visibility is taken from the ancestor being checked in this step. The PART_
                    // container sets istrue on the same step, so visibility is taken from that
                    // container.
                    visible = parent.Opacity > 0 && parent.Visibility == System.Windows.Visibility.Visible;
                    if (string.CompareOrdinal(parent.Name, "PART_contentTrue") == 0)
                    {
                        istrue = true;
                    }
                    else if (string.CompareOrdinal(parent.Name, "PART_contentFalse") == 0)
                    {
                        istrue = false;
                    }
                    if (istrue.HasValue)
                    {
                        if (istrue == true)
                        {
                            _editElementName = visible ? "TrueContent" : "FalseContent";
                            break;
                        }
                        else
                        {
                            _editElementName = visible ? "FalseContent" : "TrueContent";
                            break;
                        }
                    }
                    parent = (FrameworkElement)VisualTreeHelper.GetParent(parent);
                }

                // Text outside both content parts is left to the base behaviour.
                if (_editElementName != null)
                {
                    return true;
                }
            }
            return base.CanEditText(source);
        }

        /// <summary>
        /// Gets whether or not this model element represents a control (or false for an indicator)
        /// </summary>
        /// <returns>false if IsReadOnly is set to true; otherwise true.</returns>
        public override bool? IsControl()
        {
            if (IsValuePropertySet(_isReadOnlyId))
            {
                return !(bool)GetValueProperty(_isReadOnlyId);
            }

            return true;
        }

        /// <summary>
        /// allows the model to change the state of the element to/from indicator
        /// </summary>
        /// <param name="toIndicator">true if the element should become an indicator, false otherwise.</param>
        /// <returns>whether or not the element was able to be changed</returns>
        public override bool SwitchControlAndIndicator(bool toIndicator)
        {
            SetValueProperty(_isReadOnlyId, toIndicator);
            return true;
        }

        /// <summary>
        /// Gets the text of the content being edited.
        /// </summary>
        /// <param name="source">the source fe</param>
        /// <returns>the text of the edited content</returns>
        public override string GetText(FrameworkElement source)
        {
            // Relies on CanEditText having set _editElementName first; the caption is read by that
            // property name.
            return (string)GetValueProperty(new PropertyIdentifier(_editElementName));
        }

        /// <summary>
        /// Set the text property for the element using a source element.
        /// </summary>
        /// <param name="source">the source element</param>
        /// <param name="value">the value to set</param>
        public override void SetText(FrameworkElement source, string value)
        {
            SetValueProperty(new PropertyIdentifier(_editElementName), value);
        }

        /// <summary>
        /// returns the textbox to use to edit the text
        /// </summary>
        /// <param name="source">the source element</param>
        /// <returns>the control to use</returns>
        public override FrameworkElement EditText(FrameworkElement source)
        {
            // The caption is edited in place on the clicked element itself.
            return source;
        }

    }
}
