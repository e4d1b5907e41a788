using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Describes DesignerParent
    /// </summary>
    public class DesignerParentInfo
    {
        /// <summary>
        /// Initializes a new DesignerParentInfo based on a visual
        /// </summary>
        /// <param name="visual">Visual</param>
        public DesignerParentInfo(FrameworkElement visual)
        {
            Visual = visual;
            // Model and Interface are both looked up from the visual and may be null if the visual
            // has no associated model or designer parent.
            Model = DesignerNodeHelpers.GetModelForVisual(visual);
            Interface = DesignerNodeHelpers.GetNonInheritedDesignerParent(visual);
        }

        /// <summary>
        /// Initializes a new DesignerParentInfo given an IDesignerParent and a designer edit control in which the designer resides
        /// </summary>
        /// <param name="parent">Designer Parent</param>
        /// <param name="editControl">Designer control containing the parent</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public DesignerParentInfo(IDesignerParent parent, DesignerEditControl editControl)
        {
            // A parent that is neither an Element nor a FrameworkElement leaves Visual and Model
            // null; only Interface is set.
            if (parent is Element)
            {
                Model = parent as Element;
                // The visual is looked up in the given edit control and may be null if the model
                // has no visual there.
                Visual = editControl.TryGetVisualForModel(Model);
            }
            else if (parent is FrameworkElement)
            {
                Visual = parent as FrameworkElement;
                Model = DesignerNodeHelpers.GetModelForVisual(Visual);
            }
            Interface = parent;
        }

        /// <summary>
        /// Gets the IDesignerParent instance for the Visual
        /// </summary>
        /// <value>IDesignerParent instance</value>
        public IDesignerParent Interface { get; internal set; }

        /// <summary>
        /// Gets the Visual element which the designer parent is tracking
        /// </summary>
        /// <value>Visual element</value>
        public FrameworkElement Visual { get; internal set; }

        /// <summary>
        /// Gets the Model element which the designer parent is tracking
        /// </summary>
        /// <value>Model element</value>
        public Element Model { get; internal set; }
    }
}
