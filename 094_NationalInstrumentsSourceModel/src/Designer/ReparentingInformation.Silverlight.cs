using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Contains information about moving and resizing elements in the UI.
    /// </summary>
    /// <remarks>
    /// When dragging these elements around the diagram, some room is made for them. This is a slight delay in 
    /// reacting to the movement, and we need to know where we are moving things from/to in order to auto-update the wires
    /// after the move/resize has completed.
    /// </remarks>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Reparenting", Justification = "TODO")]
    public class ReparentingInformation
    {

        /// <summary>
        /// The has-value flag lets the cached result be false without forcing a recompute on every
        /// read.
        /// </summary>
        private bool _hasReparentValue = false;
        private bool _canReparent = false;

        private bool _hasDeleteValue = false;
        private bool _canDelete = false;

        /// <summary>
        /// Constructor for ReparentingInformation from an element and movement helper.
        /// </summary>
        /// <param name="element">The element we are moving or resizing.</param>
        /// <param name="context">The MovementHelper created during the move/resize operation.</param>
        public ReparentingInformation(Element element, MovementHelper context)
        {
            // The visual lookup may find nothing; a null VisualObject then makes the properties
            // fall back to the model.
            this.Init(element, context.EditControl.TryGetVisualForModel(element), context);
        }

        /// <summary>
        /// Constructor for ReparentingInformation from an visual element with a linked model and movement helper.
        /// </summary>
        /// <param name="element">The visual element with a linked model we are moving or resizing.</param>
        /// <param name="context">The MovementHelper created during the move/resize operation.</param>
        public ReparentingInformation(FrameworkElement element, MovementHelper context)
        {
            // The model is read from the visual, so Element may be null while VisualObject is set.
            this.Init(DesignerNodeHelpers.GetModelForVisual(element), element, context);
        }

        /// <summary>
        /// The element being moved or resized.
        /// </summary>
        public Element Element  { get; private set; }

        /// <summary>
        /// Returns whether it is possible to reparent the element.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Reparentable", Justification = "TODO")]
        public bool Reparentable
        {
            get
            {
                if (_hasReparentValue)
                {
                    return _canReparent;
                }
                // The flag is set before the lookup, so the first answer is cached for the life of
                // this object even if the element's state later changes.
                _hasReparentValue = true;

                // The visual's attached value takes precedence over the model whenever a visual is
                // present.
                if (this.VisualObject != null)
                {
                    _canReparent = DesignerNodeHelpers.GetReparentable(this.VisualObject);
                }
                else
                {
                    // An element that is not an IViewElement, or a null Element, leaves the result
                    // false.
                    IViewElement viewElement = this.Element as IViewElement;
                    if (viewElement != null)
                    {
                        _canReparent = viewElement.Reparentable;
                    }
                }
                return _canReparent;
            }
        }

        /// <summary>
        /// Returns whether it is possible to delete the element.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Reparentable", Justification = "TODO")]
        public bool Deletable
        {
            get
            {
                if (_hasDeleteValue)
                {
                    return _canDelete;
                }
                // Cached on first read like Reparentable; with neither a visual nor an element the
                // answer is false.
                _hasDeleteValue = true;

                if (this.VisualObject != null)
                {
                    _canDelete = DesignerNodeHelpers.GetCanDelete(this.VisualObject);
                }
                else if (this.Element != null)
                {
                    _canDelete = this.Element.CanDelete;
                }
                return _canDelete;
            }
        }

        /// <summary>
        /// The visual of the element.
        /// </summary>
        public FrameworkElement VisualObject { get; private set; }

        /// <summary>
        /// The context of the movement operation.
        /// </summary>
        public MovementHelper MovementContext { get; private set; }

        /// <summary>
        /// The new designer parent where the element is being moved to.
        /// </summary>
        public DesignerParentInfo NewDesignerParent
        {
            get
            {
                return MovementContext.NewDesignerParentInfo;
            }
        }

        /// <summary>
        /// The new position where the element is being moved to.
        /// </summary>
        public UIPosition NewPoint
        {
            get
            {
                return MovementContext.NewPosition;
            }
        }

        /// <summary>
        /// The current designer parent where the element is being moved from.
        /// </summary>
        public IDesignerParent CurrentDesignerParent
        {
            get
            {
                // The edit control's lookup is tried first; the visual's attached parent property
                // is the fallback.
                DesignerParentInfo parentInfo = DesignerNodeHelpers.GetCurrentDesignerParent(this.EditControl, this.Element);
                // Check to see if we need to resort to using the visual attached property DesignerParentProperty
                if (parentInfo == null)
                {
                    parentInfo = DesignerNodeHelpers.GetDesignerParent(this.VisualObject, false);
                }
                // Returns null when neither source yields a parent, so callers must handle a
                // missing parent.
                return parentInfo == null ? null : parentInfo.Interface;
            }
        }

        /// <summary>
        /// The DesignerEditControl where the move operation is occurring.
        /// </summary>
        public DesignerEditControl EditControl
        {
            get { return this.MovementContext.EditControl; }
        }

        /// <summary>
        /// Shared by both constructors so the three properties are always set together.
        /// </summary>
        private void Init(Element element, FrameworkElement visual, MovementHelper context)
        {
            this.Element = element;
            this.VisualObject = visual;
            this.MovementContext = context;
        }
    }
}
