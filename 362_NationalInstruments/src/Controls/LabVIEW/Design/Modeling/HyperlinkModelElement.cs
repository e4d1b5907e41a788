/*
 * Models the hyperlink control in the designer and treats its Content as text. Reads of Content
 * are turned into a string, and the property list offers Content as a string-typed entry, so
 * editors work with text. Adding children first clears Content to an empty string and then lets
 * the base add them. Removing children lets the base remove them and then resets Content to the
 * text "Hyperlink Button". Dropping the control adds no default terminal.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportXamlElement("NationalInstruments.Controls.LVHyperlinkControl")]
    public class HyperlinkModelElement : ContentControlModelElement
    {
        public override PropertyValue GetPropertyValue(PropertyEntry prop)
        {
            PropertyValue value = base.GetPropertyValue(prop);
            if (prop.PropertyName == "Content")
            {
                object propValue = value.Value;
                // A null Content becomes an empty string, and any other object becomes its
                // ToString() result; for example, the number 5 reads as "5".
                value.Value = propValue == null ? string.Empty : propValue.ToString();
            }
            return value;
        }

        public override IEnumerable<PropertyEntry> Properties
        {
            get
            {
                IEnumerable<PropertyEntry> baseProps = GetBaseProperties();
                foreach (PropertyEntry entry in baseProps)
                {
                    if (entry.PropertyName == "Content")
                    {
                        // Wraps the base Content entry in a CustomPropertyEntry typed as string;
                        // every other entry passes through unchanged.
                        yield return new NationalInstruments.LabVIEW.VI.SourceModel.PropertyEditing.CustomPropertyEntry(entry, typeof(string));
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

        public override void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            base.RemoveChildren(infos);
            SetValueProperty(new PropertyIdentifier("Content"), "Hyperlink Button");
        }

        public override void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            SetValueProperty(new PropertyIdentifier("Content"), string.Empty);
            base.AddChildren(infos);
        }
        public override bool DropDefaultTerminal
        {
            get { return false; }
        }
    }
}
