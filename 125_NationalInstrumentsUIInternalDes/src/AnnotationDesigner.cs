/*
 * Sets up design-time behaviour for annotations. When a new annotation is created, its caption is
 * set to its site name, and the inherited auto-format property list gets the annotation's arrow
 * and caption properties. Each one is looked up by name on the component's own property
 * descriptors and wrapped so the component itself is its target. These entries come after the base
 * class entries and the shared appearance entries for the Annotation type.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Designer for <see cref="NationalInstruments.UI.Annotation"/> objects.
    /// </summary>
    internal class AnnotationDesigner : ControlEntityDesigner
    {
        /// <summary>
        /// Initialize the defaults for a new annotation.
        /// </summary>
        protected override void InitializeNewComponentCore(IDictionary defaultValues)
        {
            // The base defaults are applied first, so the caption assignment below is the last
            // write in this method and wins over anything the base set.
            base.InitializeNewComponentCore(defaultValues);
            Annotation annotation = Component as Annotation;
            // If the component is not an Annotation, or is not yet sited, the caption is left
            // unchanged.
            if (annotation != null && annotation.Site != null)
            {
                // For example, an annotation sited under the name "annotation1" starts with the
                // caption "annotation1".
                annotation.Caption = annotation.Site.Name;
            }
        }

        /// <summary>
        /// Generate the AutoFormat properties for the AnnotationDesigner.
        /// </summary>
        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();

            // The appearance properties are generated from the Annotation type, so they go into
            // the list before the arrow and caption entries added below.
            GenerateAutoFormatAppearanceProperties(typeof(Annotation));

            // Descriptors are read from the component instance rather than a type, so the lookups
            // below run against the instance's property set.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Component);
            //Add properties derived from Annotation class
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "ArrowColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "ArrowHeadSize"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "ArrowHeadStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "ArrowLineStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "ArrowLineWidth"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "ArrowTailAlignment"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "ArrowTailSize"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "ArrowVisible"), Component));
            // Caption is added alongside its styling properties, so the caption text itself is
            // part of the auto-format set, not only its look.
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "Caption"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "CaptionAngle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "CaptionBackColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "CaptionFont"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "CaptionForeColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(properties, "CaptionVisible"), Component));
        }

    }
}
