/*
 * Builds the list of properties that auto format applies to a magnitude circle annotation. The
 * base class entries come first, then the appearance properties for this annotation type, then
 * seven properties covering the arrow head and the circle line. Each entry pairs a property
 * descriptor with the designed component, so the descriptor and the object it acts on travel
 * together.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;

using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Annotation designer for <see cref="MagnitudeCircleAnnotation"/>.
    /// </summary>
    internal class MagnitudeCircleAnnotationDesigner : ComplexAnnotationDesigner
    {
        /// <summary>
        /// Gets the auto format properties for the <see cref="MagnitudeCircleAnnotation"/>.
        /// </summary>
        protected override void GenerateAutoFormatProperties()
        {
            // The base entries are added first, so the entries below extend that list rather than
            // replace it.
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(MagnitudeCircleAnnotation));
            // The descriptors come from the designed component itself, and this single collection
            // serves all seven name lookups below.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(Component);
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "ArrowHeadMagnitude"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "ArrowHeadPhase"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "ArrowHeadPosition"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "CircleLineColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "CircleLineStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "CircleLineWidth"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "CircleZOrder"), Component));
        }
    }
}
