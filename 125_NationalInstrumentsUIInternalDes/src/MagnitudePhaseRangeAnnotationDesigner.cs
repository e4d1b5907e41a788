/*
 * Builds the list of properties that auto format applies to a magnitude-phase range annotation.
 * The base class entries come first, then the appearance properties for this annotation type, then
 * nine properties covering the arrow head and the range's fill, line and z-order. Each entry pairs
 * a property descriptor with the designed component, so the descriptor and the object it acts on
 * travel together.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;

using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Annotation designer for <see cref="MagnitudePhaseRangeAnnotation"/>.
    /// </summary>
    internal class MagnitudePhaseRangeAnnotationDesigner : ComplexAnnotationDesigner
    {
        /// <summary>
        /// Gets the auto format properties for the <see cref="MagnitudePhaseRangeAnnotation"/>.
        /// </summary>
        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(MagnitudePhaseRangeAnnotation));

            // This one TypeDescriptor query on the component serves all nine name lookups below.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(Component);
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "ArrowHeadMagnitude"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "ArrowHeadPhase"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "ArrowHeadPosition"), Component));
            // Fill color and style follow the same three arrow-head entries that the magnitude
            // circle designer adds. The remaining entries cover the range outline and its z-order.
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "RangeFillColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "RangeFillStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "RangeLineColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "RangeLineStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "RangeLineWidth"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(props, "RangeZOrder"), Component));
        }
    }
}
