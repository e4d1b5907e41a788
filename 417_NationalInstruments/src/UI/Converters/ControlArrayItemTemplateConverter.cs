using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converter to hide non-user visible properties on <see cref="ControlArrayItemTemplate"/> 
    /// (Property Group/Framwork Only Property Group).
    /// </summary>
    class ControlArrayItemTemplateConverter : UneditableExpandableObjectConverter
    {
        /// <summary>
        /// Property names hidden from the template in the grid. The match is case-sensitive, and a
        /// name with no matching property is skipped because the lookup returns null and nothing
        /// null is in the list.
        /// </summary>
        static readonly string[] FilteredPropertyNames = new string[] {"AccessibleDescription",
                                                                       "AccessibleName",
                                                                       "AccessibleRole",
                                                                       "AllowDrop",
                                                                       "AutoSize",
                                                                       "Anchor",
                                                                       "AutoScroll",
                                                                       "AutoScrollMargin",
                                                                       "AutoScrollMinSize",
                                                                       "BackgroundImageLayout",
                                                                       "CausesValidation",
                                                                       "DataBindings",
                                                                       "Dock",
                                                                       "Location",
                                                                       "Margin",
                                                                       "MinimumSize",
                                                                       "MaximumSize",
                                                                       "Padding",
                                                                       "TabIndex",
                                                                       "TabStop" };

        /// <summary>
        /// Gets a <see cref="PropertyDescriptorCollection"/> for this type.
        /// </summary>
        /// <param name="context">The <see cref="ITypeDescriptorContext"/> to use with the conversion.</param>
        /// <param name="value">The value whose properties should be retrieved.</param>
        /// <param name="attributes">The attributes to use as a filter.</param>
        /// <returns>A PropertyDescriptorCollection containing all properties that match each attribute in the attributes array parameter.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = base.GetProperties(context, value, attributes);
            // Copied into an ArrayList because collections from TypeDescriptor are read-only; the
            // original order is kept.
            ArrayList removalArray = new ArrayList(pdc);
            foreach (string propertyName in FilteredPropertyNames)
            {
                removalArray.Remove(pdc[propertyName]);
            }
            // Returns a new collection holding the base properties minus the filtered names.
            return new PropertyDescriptorCollection(removalArray.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
        }
    }
}
