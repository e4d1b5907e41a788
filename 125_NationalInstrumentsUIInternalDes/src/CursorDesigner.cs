/*
 * Designer for cursors that shadows the SnapMode property. Initialize copies the cursor's snap
 * mode into the designer's shadow store. PostFilterProperties then replaces the SnapMode
 * descriptor with one declared on this designer whose default is NearestPoint, so the property
 * grid reads and writes the shadow value. Auto-format candidates are the base appearance
 * properties, those declared in Cursor, and the two crosshair length properties.
 */
using System.Collections;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Designer for NationalInstruments.UI.Cursor
    /// </summary>
    internal class CursorDesigner : ControlEntityDesigner
    {
        private const string SnapModeProperty = "SnapMode";

        /// <summary>
        /// Gets or sets the SnapMode value.
        /// </summary>
        public CursorSnapMode SnapMode
        {
            get
            {
                return (CursorSnapMode)ShadowProperties[SnapModeProperty];
            }
            set
            {
                ShadowProperties[SnapModeProperty] = value;
            }
        }

        /// <inheritdoc/>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            Cursor cursor = component as Cursor;
            // The base Initialize runs first; copying the snap mode here gives the shadow store a
            // value before the property grid reads SnapMode.
            SnapMode = cursor.SnapMode;
        }

        /// <summary>
        /// Post-filters the properties
        /// </summary>
        /// <param name="properties">Dictionary of properties.</param>
        protected override void PostFilterProperties(IDictionary properties)
        {
            PropertyDescriptor snapModeDescriptor = properties[SnapModeProperty] as PropertyDescriptor;
            if (snapModeDescriptor != null)
            {
                // The new descriptor belongs to CursorDesigner, so gets and sets go through the
                // shadow-backed SnapMode property above. The NearestPoint DefaultValue decides
                // when the value counts as changed from its default.
                properties[SnapModeProperty] = TypeDescriptor.CreateProperty(typeof(CursorDesigner), snapModeDescriptor,
                    new DefaultValueAttribute(CursorSnapMode.NearestPoint));
            }

            base.PostFilterProperties(properties);
        }

        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(Cursor));

            var propertyCollection = TypeDescriptor.GetProperties(Component);
            // Both crosshair lengths are added by name regardless of their category, after the
            // appearance properties already collected.
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(propertyCollection, "HorizontalCrosshairLength"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(propertyCollection, "VerticalCrosshairLength"), Component));
        }
    }
}
