using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// An implementation of the Xaml Canvas.
    /// </summary>
    [ExportXamlElement("System.Windows.Controls.Canvas")]
    public class CanvasModelElement : PanelModelElement, IDropObject
    {

        /// <summary>
        /// Forces a resize when there are no changes to the view (vertical/horizontal scrollbars).
        /// </summary>
		/// <remarks> We use a static control as we have no ownership and will likely never see this control go away.
		/// If you change the model, the control will likely never be recreated. </remarks>
        private static ContentControl _forceResize;


        #region IChildPositioner Members

        /// <summary>
        /// Sets the top position of the child.
        /// </summary>
        /// <param name="child">The child element to position.</param>
        /// <param name="topPosition">The location, in silverlight points, of the top position.</param>
        public override void SetChildTopPosition(Element child, double topPosition)
        {
            // All five positioning members go through the shared canvas helper, so a change to
            // Canvas placement rules belongs there and not in this class.
            CanvasChildPositionImplementation.SetChildTopPosition(child, topPosition);
        }

        /// <summary>
        /// Sets the left position of the child.
        /// </summary>
        /// <param name="child">The child element to position.</param>
        /// <param name="leftPosition">The location, in silverlight points, of the left position.</param>
        public override void SetChildLeftPosition(Element child, double leftPosition)
        {
            CanvasChildPositionImplementation.SetChildLeftPosition(child, leftPosition);
        }

        /// <summary>
        /// Gets the child position, in design surface points, relative to the top left corner of this element.
        /// </summary>
        /// <param name="child">The child object to retrieve the position for.</param>
        public override System.Windows.Point GetChildPosition(Element child)
        {
            return CanvasChildPositionImplementation.GetChildPosition(child);
        }

        /// <summary>
        /// Sets the height of the child.
        /// </summary>
        /// <param name="child">The child element to set the height of.</param>
        /// <param name="height">The height, in silverlight points, to set on the child.</param>
        public override void SetChildHeight(Element child, double height)
        {
            CanvasChildPositionImplementation.SetChildHeight(child, height);
        }

        /// <summary>
        /// Sets the width of the child.
        /// </summary>
        /// <param name="child">The child element to set the width of.</param>
        /// <param name="width">The width, in silverlight points, to set on the child.</param>
        public override void SetChildWidth(Element child, double width)
        {
            CanvasChildPositionImplementation.SetChildWidth(child, width);
        }

        #endregion

        /// <summary>
        /// Enables the framework to determine if a class can be a drop target. This is always <see langword="true"/> for panels.
        /// </summary>
        /// <returns>True.</returns>
        /// <remarks>
        /// Downstream processing of this method's return value is identical to the use of methods like CanAddChildren(). The current behavior allows 
        /// the CanvasModelElement to be dropped into. It also allows the designer to provide feedback about whether the source can be dropped in a
        /// given destination.
        /// </remarks>
        bool IDropObject.IsDropObject
        {
            // Always true, so the designer treats a canvas as a drop target; whether a given drop
            // is allowed is still decided by CanAddChildren.
            get { return true; }
        }

        #region XamlElement overrides

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static readonly PropertyIdentifier _marginIdentifier = new PropertyIdentifier("Margin");

        /// <summary>
        /// This is called after a element's property value is changed on the proxy UI thread.
        /// </summary>
        /// <param name="entry">The proxied element's entry.</param>
        /// <param name="identifier">The property identifier.</param>
        /// <param name="value">The new value of the property.</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        protected override void OnPropertyPushed(ProxiedElementEntry entry, PropertyIdentifier identifier, object value)
        {
            // Add a dummy element to the list to force an update of the horizontal and vertical scrollbars.
            // Otherwise, we won't see changes in the VI front panel caused by changing the width or height properties
            // of this container.
            if (identifier == PropertyIdentifier.Width || 
                identifier == PropertyIdentifier.Height)
            {
                // Only a real Canvas gets the resize nudge; for any other proxied element the
                // pushed width or height passes through with no extra work.
                var xamlContainer = entry.ProxiedElement as System.Windows.Controls.Canvas;
                if (xamlContainer != null)
                {
                    // The nudge control is created once and shared by every canvas, and it is
                    // transparent so it never shows even though it is added for a moment.
                    if (_forceResize == null)
                    {
                        _forceResize = new ContentControl();
                        _forceResize.Opacity = 0;
                    }

                    // Adding and then at once removing the control changes the child collection
                    // without leaving anything behind, which makes the scrollbars pick up the new
                    // size; removing it first or skipping the add would leave the scroll extent
                    // stale.
                    xamlContainer.Children.Add(_forceResize);
                    xamlContainer.Children.Remove(_forceResize);
                }
            }
        }
        #endregion
    }
}
