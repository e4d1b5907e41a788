using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// A base class that describes a FrontPanel container control that can contain other controls.
    /// </summary>
    public abstract class PanelModelElement : FrontPanelModelElement, IDesignerParent, IChildPositioner
    {
        #region IChildPositioner Members

        /// <summary>
        /// Sets the top position of the child.
        /// </summary>
        /// <param name="child">The child element to position.</param>
        /// <param name="topPosition">The location, in silverlight points, of the top position.</param>
        public abstract void SetChildTopPosition(Element child, double topPosition);

        /// <summary>
        /// Sets the left position of the child.
        /// </summary>
        /// <param name="child">The child element to position.</param>
        /// <param name="leftPosition">The location, in silverlight points, of the left position.</param>
        public abstract void SetChildLeftPosition(Element child, double leftPosition);

        /// <summary>
        /// Gets the child position, in design surface points, relative to the top left corner of this element.
        /// </summary>
        /// <param name="child">The child object to retrieve the position for.</param>
        public abstract Point GetChildPosition(Element child);

        /// <summary>
        /// Sets the height of the child.
        /// </summary>
        /// <param name="child">The child element to set the height of.</param>
        /// <param name="height">The height, in silverlight points, to set on the child.</param>
        public abstract void SetChildHeight(Element child, double height);

        /// <summary>
        /// Sets the width of the child.
        /// </summary>
        /// <param name="child">The child element to set the width of.</param>
        /// <param name="width">The width, in silverlight points, to set on the child.</param>
        public abstract void SetChildWidth(Element child, double width);

        #endregion

        #region IDesignerParent Members

        /// <summary>
        /// Adds the given child to our set of children.
        /// </summary>
        /// <param name="infos">The children to add.</param>
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Since this panel shares dependencies with the WPF design surface, we really need to delegate everything to our helper.
            DesignerSurfaceProperties.ParentInfosToElement(infos, this);
        }

        /// <summary>
        /// Determines if the given children can be added to this parent.
        /// </summary>
        /// <param name="infos">The children to consider.</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public virtual bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Check for the parent being data template, which does not support children.
            if (Parent as DataTemplateProxy != null)
            {
                // A data template cannot hold children, so any drop onto a panel whose parent is a
                // data template proxy is refused before the children are inspected.
                return false;
            }

            // First make sure that all the potential children are xaml elements. This will filter the "ClipboardLocalSelectionData" object, among others.
            if (infos.Any(info => !(info.Element is XamlElement)))
            {
                // Every candidate must be a XamlElement; a single non-XAML item, such as clipboard
                // selection data, rejects the whole set, not just that item.
                return false;
            }

            // Sanity check - only consider the first item below
            if (infos.FirstOrDefault() != null)
            {
                // Make sure this is one of our elements. We may handle this better when we put up generic reparenting
                FrontPanelModelElement element = infos.First().Element as FrontPanelModelElement;
                // Only the first candidate is examined from here on; it must be a front panel
                // element or the drop is refused, whatever the remaining items are.
                if (element == null)
                {
                    return false;
                }

                // refuse during 'triggers' or unhooking
                if (element.GetOwnerElement() != null)
                {
                    // An element that still reports an owner element is mid-transition, so
                    // reparenting it now is refused rather than attempted.
                    return false;
                }

                // If we are dealing with a valid panel element, then find the top level panel to perform the test, since we will be reparenting to that level.
                // The parent is usually already set, but can have a circumstance where it isn't -- an example being ModelElement.Instantiate, which may
                // be executed by our source moves when temporarily moving all elements into a top level panel.
                XamlElement parent = (XamlElement)Parent;
                // Walk up past nested panels to the first parent that is not a plain panel
                while (parent != null)
                {
                    // The walk stops at the first ancestor that is a front panel, an icon panel,
                    // or anything other than a panel; a null parent also ends the loop and then
                    // falls through to the droppable test.
                    if (parent is FrontPanel || parent is IconPanelModelElement ||
                        !(parent is PanelModelElement))
                    {
                        break;
                    }
                    // Parent is cast to XamlElement, so a non-XAML ancestor would throw here
                    // rather than end the walk.
                    parent = (XamlElement)parent.Parent;
                }

                // If the real parent is a control surface we can accept more and absolutely must accept everything
                if ((parent is FrontPanel
                    || parent is IconPanelModelElement
                    // Special case the tab item because we may want to take drops for the label and don't consider tabs a panel for other reasons
                    || (parent != null && typeof(System.Windows.Controls.TabItem).IsAssignableFrom(parent.ReflectedType))))
                {
                    // Under a front panel, an icon panel or a tab item every drop is accepted,
                    // with no droppable check on the element itself.
                    return true;
                }
                // Otherwise perform the normal filtering tests, since we are a solo panel app
                else
                {
                    // Without a control surface above, acceptance depends only on whether the
                    // first candidate passes the shared droppable test.
                    return FrontPanelModelElement.IsDroppable((XamlElement)infos.First().Element);
                }
            }

            // An empty set of candidates is never accepted.
            return false;
        }

        /// <summary>
        /// Determines if the given children can be removed from this parent.
        /// </summary>
        /// <param name="infos">The children to consider.</param>
        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // All children can be removed from Canvas.
            return true;
        }

        /// <summary>
        /// Notification that reparenting has completed.
        /// </summary>
        /// <param name="infos">The child information.</param>
        public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            // Final placement uses the same panel move as UpdatePositions, so the position shown
            // while dragging matches the position kept after the drop.
            DesignerSurfaceProperties.MoveElementsOnPanel(infos);
        }

        /// <summary>
        /// Removes a collection of children.
        /// </summary>
        /// <param name="infos">The children to remove.</param>
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <summary>
        /// Gets the type of adornment to display to a user while he is reparenting.
        /// </summary>
        public ReparentingStyle ReparentingStyle
        {
            get
            {
                // Inside a group this panel does not favor its children, so the reparenting
                // feedback changes from canvas style to a directional arrow.
                return FavorChildSelection
                    ? ReparentingStyle.Canvas
                    : ReparentingStyle.DirectionalArrow;
            }
        }
        /// <summary>
        /// Allows the designer host to update an element's position during reparenting so it is sensible given the new parent.
        /// </summary>
        /// <param name="infos">The set of reparenting information to manipulate.</param>
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            // Positions are recomputed against this panel on every update during reparenting, not
            // just once at the end.
            DesignerSurfaceProperties.MoveElementsOnPanel(infos);
        }

        #endregion

        /// <summary>
        /// Specifies whether the canvas should favor child selection over itself.
        /// </summary>
        public override bool FavorChildSelection
        {
            // If we are inside a Group, then we should not favor child selection
            get
            {
                // Any grouper at any level of the ancestor chain turns child selection off, not
                // only a direct grouper parent.
                return !GetAncestors().OfType<GrouperModelElement>().Any();
            }
        }
    }
}
