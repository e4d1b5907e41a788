using System;
using System.Windows;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What a control part can do or how it is drawn (a control's <see cref="PartInformation"/>s list its parts that a
    /// control design replaces); the flags combine.
    /// </summary>
    [Flags]
    public enum PartBehaviors : long
    {
        /// <summary>No behavior.</summary>
        None = 0,
        /// <summary>The part is hit-tested.</summary>
        HitTestable = 1L << 0,
        /// <summary>The part is visible.</summary>
        Visible = 1L << 1,
        /// <summary>The part may be hidden.</summary>
        Hideable = 1L << 2,
        /// <summary>The part is hidden.</summary>
        Hide = 1L << 3,
        /// <summary>The part's visibility changes at run time.</summary>
        DynamicVisibility = 1L << 4,
        /// <summary>The part's position changes at run time.</summary>
        DynamicPosition = 1L << 5,
        /// <summary>The part's width changes at run time.</summary>
        DynamicWidth = 1L << 6,
        /// <summary>The part may be positioned.</summary>
        Positionable = 1L << 7,
        /// <summary>The part may be resized.</summary>
        Resizable = 1L << 8,
        /// <summary>The part may be resized.</summary>
        CanResize = 1L << 9,
        /// <summary>The part may be sized.</summary>
        Sizeable = 1L << 10,
        /// <summary>The part scales.</summary>
        Scalable = 1L << 11,
        /// <summary>The part stretches.</summary>
        Stretchable = 1L << 12,
        /// <summary>The part snaps to its content.</summary>
        SnapToContent = 1L << 13,
        /// <summary>The part's colors may be adjusted.</summary>
        ColorAdjustable = 1L << 14,
        /// <summary>The part holds the control's content.</summary>
        ContentPlaceholder = 1L << 15,
        /// <summary>The part is shown as an image.</summary>
        DisplayAsImage = 1L << 16,
        /// <summary>The part is an image.</summary>
        IsImage = 1L << 17,
        /// <summary>The part is left out when the control is exported as an image.</summary>
        ExcludeFromExportAsImage = 1L << 18,
        /// <summary>The part is the default copy.</summary>
        IsDefaultCopy = 1L << 19,
        /// <summary>The part is not animated.</summary>
        NotAnimatable = 1L << 20,
        /// <summary>The part's property is not set.</summary>
        NotSetProperty = 1L << 21,
        /// <summary>The part is optional.</summary>
        Optional = 1L << 22,
        /// <summary>The part is required.</summary>
        Required = 1L << 23,
        /// <summary>The part may be bound.</summary>
        CanBind = 1L << 24,
        /// <summary>The part may be edited in place.</summary>
        CanEditImmediate = 1L << 25,
        /// <summary>The part may be removed.</summary>
        CanRemove = 1L << 26,
        /// <summary>The part's source may be renamed.</summary>
        RenameableSource = 1L << 27,
        /// <summary>The part's source is an SVG image.</summary>
        SVGSource = 1L << 28,
        /// <summary>The part is a selector.</summary>
        Selector = 1L << 29,
        /// <summary>The part is configured in the skin editor.</summary>
        SkinEditorConfigurable = 1L << 30,
        /// <summary>The part supports several bound-free instances.</summary>
        SupportsBoundFreePlurality = 1L << 31,
        /// <summary>The part supports representations.</summary>
        SupportsRepresentations = 1L << 32,
        /// <summary>The part uses the control's default.</summary>
        UseControlDefault = 1L << 33,
        /// <summary>An empty part falls back to an empty visual.</summary>
        UseEmptyVisualFallback = 1L << 34,
        /// <summary>The part is specific to a variant.</summary>
        VariantSpecific = 1L << 35,
        /// <summary>The part's content is drawn as a placeholder image so that it doesn't overlap the label.</summary>
        PreventContentAndLabelOverlap = 1L << 36,
        /// <summary>The part's height changes at run time.</summary>
        DynamicHeight = 1L << 37,
        /// <summary>All the options.</summary>
        AllOptions = (1L << 38) - 1
    }

    /// <summary>
    /// A control part that a control design replaces: the control's render property that holds the part's image, the
    /// part's display name and its behaviors.
    /// </summary>
    public class PartInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PartInformation"/> class.
        /// </summary>
        /// <param name="property">The render property that holds the part's image.</param>
        /// <param name="partName">The part's display name.</param>
        /// <param name="behaviors">The part's behaviors.</param>
        public PartInformation(DependencyProperty property, string partName, PartBehaviors behaviors = PartBehaviors.None)
        {
            Property = property;
            PartName = partName;
            Behaviors = behaviors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PartInformation"/> class for a part shown by the name of its
        /// render property.
        /// </summary>
        /// <param name="property">The render property that holds the part's image.</param>
        public PartInformation(DependencyProperty property)
            : this(property, property.Name)
        {
        }

        /// <summary>Gets the render property that holds the part's image.</summary>
        public DependencyProperty Property { get; }

        /// <summary>Gets the name of the render property (the part's key in a control design).</summary>
        public string PropertyName => Property.Name;

        /// <summary>Gets the part's display name.</summary>
        public string PartName { get; }

        /// <summary>Gets the part's behaviors.</summary>
        public PartBehaviors Behaviors { get; }
    }
}
