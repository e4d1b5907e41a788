/*
 * Designer for scales that extends the auto-format property list with the Scale appearance
 * properties and two scale-specific settings of the component.
 */
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ScaleDesigner : ControlEntityDesigner
    {
        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(Scale));
            PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(Component);
            // Each descriptor is wrapped together with this scale component as its target.
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "AutoMinorDivisionFrequency"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "AutoSpacing"), Component));
        }
    }
}
