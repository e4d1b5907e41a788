namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.SourceModel.Designer;
    using System.Collections.Generic;
    using NationalInstruments.SourceModel.PropertyEditing;
    using System.Linq;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using NationalInstruments.LabVIEW.VI.SourceModel.PropertyEditing;

    /// <summary>
    /// Glyph-level customization for NIButton.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.NIButton")]
    public class NIButtonModelElement : ContentControlModelElement
    {
        /// <summary>
        /// The identifier that marks the button as an indicator when set to true.
        /// </summary>
        private static readonly PropertyIdentifier _isReadOnlyId = new PropertyIdentifier("IsReadOnly");
        private static readonly PropertyIdentifier _contentId = new PropertyIdentifier("Content");

        /// <summary>
        /// Gets the property entries for this model element.
        /// </summary>
        public override IEnumerable<PropertyEntry> Properties
        {
            get
            {
                IEnumerable<PropertyEntry> props = GetBaseProperties();
                foreach(PropertyEntry entry in props)
                {
                    if(entry.PropertyName == "Content")
                    {
                        // The Content entry is offered as a plain string only while Content has no
                        // binding; once it is bound, the entry is dropped from the list entirely.
                        if (!this.BoundProperties().Any(tuple => tuple.Property == _contentId))
                        {
                            //we cannot bind content, because it is not a data item.
                            yield return new CustomPropertyEntry(entry, typeof(string));
                        }
                    }
                    else
                    {
                        yield return entry;
                    }
                }
            }
        }

        /// <summary>
        /// Wrapping base.Properties in a separate method lets the iterator above reach the base
        /// getter.
        /// </summary>
        private IEnumerable<PropertyEntry> GetBaseProperties()
        {
            return base.Properties;
        }

        /// <summary>
        /// Gets the property value for a given property entry.
        /// </summary>
        /// <param name="prop">The property entry whose value should be retrieved.</param>
        /// <returns>The value of the given property.</returns>
        public override PropertyValue GetPropertyValue(PropertyEntry prop)
        {
            PropertyValue val = base.GetPropertyValue(prop);
            // Content is always shown as text: a null value becomes an empty string and any other
            // object becomes its ToString result.
            if(prop.PropertyName == "Content")
            {
                object objval = val.Value;
                val.Value = objval == null ? string.Empty : objval.ToString();
            }

            return val;
        }

        /// <summary>
        /// Sets a property identified by the given name with the given value
        /// </summary>
        /// <param name="propIdent">A dependency property identifier for the property to be set.</param>
        /// <param name="value">The object which maps to the value of the property
        /// to be set. This can be either a XamlElement or any other object.</param>
        /// <param name="useTransactions">A value indicating whether or not transactions
        /// issued by this method should be nested inside an containing transaction or
        /// whether they should open their own top-level transaction.</param>
        public override void SetValueProperty(PropertyIdentifier propIdent, object value, bool useTransactions)
        {
            // The base setter runs first for every property, so the call on the else branch
            // applies the same value a second time.
            base.SetValueProperty(propIdent, value, useTransactions);
            // A new Content value replaces any existing children; a XamlElement value is then
            // installed as the single content child.
            if (propIdent.Name == "Content" && this.Children.Count > 0)
            {
                this.Children.Clear();
                if (value is XamlElement)
                {
                    this.SetContentChild(value as XamlElement);
                }
            }
            else
            {
                base.SetValueProperty(propIdent, value, useTransactions);
            }
        }



        /// <summary>
        /// Add many children using the given reparenting information.
        /// </summary>
        /// <param name="infos">ReparentingsInformation for the children to add.</param>
        public override void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Added children take the place of the Content value, so Content is cleared after the
            // children are in.
            base.AddChildren(infos);
            this.ClearValueProperty(_contentId, true);
        }


        /// <summary>
        /// Check if added children are valid, None of the infos can have a data binding for the Content property
        /// </summary>
        /// <param name="infos">Children to check</param>
        /// <returns>True if children are okay, false otherwise</returns>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Children are refused while Content is bound, because the binding and the children
            // would both claim the content.
            if(this.BoundProperties().Any(tuple => tuple.Property == _contentId))
            {
                return false;
            }

            return base.CanAddChildren(infos);
        }

        /// <summary>
        /// Remove many children using the given reparenting information.
        /// </summary>
        /// <param name="infos">ReparentingsInformation for the children to remove.</param>
        public override void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            base.RemoveChildren(infos);
            // Removing children brings back a default caption so the button is never left blank.
            this.SetValueProperty(_contentId, "Button");
        }

        /// <summary>
        /// Gets a value that determines whether a PropertyModerator
        /// for the ButtonState should be created.
        /// </summary>
        protected override bool ShouldCreateButtonControlPropertyModerator
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets whether or not this element represents a control (false for an indicator).
        /// </summary>
        /// <returns>false if IsReadOnly is set to true; otherwise true.</returns>
        public override bool? IsControl()
        {
            // If IsReadOnly is unset, the element counts as a control.
            if (this.IsValuePropertySet(_isReadOnlyId))
            {
                return !(bool)GetValueProperty(_isReadOnlyId);
            }

            return true;
        }

        /// <summary>
        /// Convert the given model element to/from a control/indicator.
        /// </summary>
        /// <param name="toIndicator">true if should become indicator, false otherwise.</param>
        /// <returns>true if all changes were added to the transaction</returns>
        public override bool SwitchControlAndIndicator(bool toIndicator)
        {
            // Converting only toggles IsReadOnly, so the method always reports success.
            SetValueProperty(_isReadOnlyId, toIndicator);
            return true;
        }
    }
}
