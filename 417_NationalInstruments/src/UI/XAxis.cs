using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Represents the X-axis component of a <see cref="Graph"/>.
    /// </summary>
    [DebuggerDisplay(@"\{Range={Range} Mode={Mode}}")]
    [TypeConverter(typeof(XAxisConverter))]   
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    [Designer("NationalInstruments.UI.Internal.Design.XAxisDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(IDesigner))]
    public class XAxis : Axis, ICloneable
	{
        #region Private instance variables
        /// <summary>
        /// None for an ordinary axis. A virtual proxy instead records the collection name and index
        /// it stands for, and GetService returns that value.
        /// </summary>
        private VirtualProxyDescriptor virtualProxyDescriptor;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance of the <see cref="XAxis"/> class.
        /// </summary>
        public XAxis()
            : base()
        { virtualProxyDescriptor = VirtualProxyDescriptor.None; }

        /// <summary>
        /// Only CreateVirtualProxy uses this constructor. It runs the public constructor first,
        /// then replaces the None descriptor.
        /// </summary>
        private XAxis(string collectionName, int index)
            : this()
        { virtualProxyDescriptor = new VirtualProxyDescriptor(collectionName, index); }
       
        #endregion

        #region Protected Properties

        /// <summary>
        /// Element is created by CreateElement as an XAxisElement, so this cast is not expected to
        /// yield null.
        /// </summary>
        private XAxisElement AxisElement
        {
            get
            {
                var element = Element as XAxisElement;
                return element;
            }
        }

        /// <summary>
        /// Specifies the position of the caption for the axis. You can override this
        /// setting for individual tick mark labels using the <see cref="Axis.RangeLabels"/> property.
        /// </summary>
        /// <remarks>User Interface: You can set this property using <b>Caption
        /// Location</b> on the <b>Layout</b> page of the property dialog box. To
        /// access this page: <b>Right-click on the Axis>Properties>Layout page>X
        /// Axes</b> on the Layout page.</remarks>
        [Editor("NationalInstruments.UI.Internal.Design.XAxisCaptionPositionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        [Description("The position of the caption that is displayed for the axis.")]
        [Category("Layout")]
        public XAxisPosition CaptionPosition
        {
            get 
            {
                ThrowExceptionIfDisposed();
                return AxisElement.CaptionPosition; 
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Enum.IsDefined rejects integers cast to XAxisPosition that name no member,
                // before they reach the element. TopBottom is a defined member and passes.
                if (!Enum.IsDefined(typeof(XAxisPosition), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(XAxisPosition));
                }
                AxisElement.CaptionPosition = value;
            }
        }

        /// <summary>
        /// These private ShouldSerialize/Reset pairs follow the designer naming convention, so the
        /// property grid and code serializer find them by name.
        /// </summary>
        private bool ShouldSerializeCaptionPosition()
        {
            return AxisElement.ShouldSerializeValue(Internal.AxisElement.PropertyCaptionPosition);
        }

        private void ResetCaptionPosition()
        {
            AxisElement.ResetValue(Internal.AxisElement.PropertyCaptionPosition);
        }

        /// <summary>
        /// Specifies the position of the axis.
        /// </summary>
        /// <remarks>
        /// <para>User Interface: You can set this property using <b>Axis Location</b>
        /// on the <b>Layout</b> page of the property dialog box. To access
        /// this page: <b>Right-click on the Axis>Properties>Layout page>X
        /// Axes</b> on the Layout page.</para>
        /// </remarks>
        [Editor("NationalInstruments.UI.Internal.Design.XAxisPositionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        [Description("The position of the axis.")]
        [Category("Layout")]
        public XAxisPosition Position
        {
            get
            {
                ThrowExceptionIfDisposed();
                return AxisElement.Position;
            }
            set
            {
                ThrowExceptionIfDisposed();
                if(!Enum.IsDefined(typeof(XAxisPosition), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(XAxisPosition));
                }
                AxisElement.Position = value;
            }
        }

        private bool ShouldSerializePosition()
        {
            return AxisElement.ShouldSerializeValue(Internal.AxisElement.PropertyPosition);
        }

        private void ResetPosition()
        {
            AxisElement.ResetValue(Internal.AxisElement.PropertyPosition);
        }

        /// <summary>
        /// Specifies the minimum height of the X Axis.
        /// </summary>
        /// <remarks>
        /// <para>User Interface: You can set this property using <b>Minimum
        /// Height</b> on the <b>Axes</b> page of the property dialog box. To
        /// access this page: <b>Right-click on the Axis>Properties>Axes page</b>.
        /// </para>
        /// </remarks>
        [Description("Allows you to customize the axis height.")] 
        [Category("Appearance")]
        public int MinimumHeight
        {
            get { 
                ThrowExceptionIfDisposed(); 
                return this.AxisElement.MinimumDimension; }
            set {
                ThrowExceptionIfDisposed(); 
                // Zero is allowed; any negative height throws.
                if (value < 0) 
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                }
                this.AxisElement.MinimumDimension = value; }
        }

        private bool ShouldSerializeMinimumHeight()
        {
            return AxisElement.ShouldSerializeValue(ScaleElement.PropertyMinimumDimension);
        }

        private void ResetMinimumHeight()
        {
            AxisElement.ResetValue(ScaleElement.PropertyMinimumDimension);
        }
        #endregion

        /// <summary>
        /// The shared minimum-dimension key is reported under the X axis's own name, MinimumHeight,
        /// and all other keys go to the base class.
        /// </summary>
        internal override string GetPropertyName(PropertyKey propertyKey)
        {
            // The (object) casts make this a reference comparison with the static key, so an
            // overloaded equality operator is never used.
            if ((object)propertyKey == (object)ScaleElement.PropertyMinimumDimension) return "MinimumHeight";
            return base.GetPropertyName(propertyKey);
        }

        internal override ControlElement CreateElement()
        {
            return new XAxisElement(this);
        }

        /// <summary>
        /// The position-free overrides always measure, bound and draw the bottom axis.
        /// </summary>
        internal override Size GetSizeInternal()
        {
            ThrowExceptionIfDisposed();
            return this.AxisElement.GetSize(XAxisPosition.Bottom);
        }

        /// <summary>
        /// Returns an artumatically sized or developer positioned size of the component.
        /// </summary>
        /// <param name="position">The specified axis.</param>
        public Size GetSize(XAxisPosition position)
        {
            ThrowExceptionIfDisposed();
            if (!Enum.IsDefined(typeof(XAxisPosition), position))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("position", (int)position, typeof(XAxisPosition));
            }
            // TopBottom covers two axes at once and so has no single size. The same rule applies
            // to GetBounds and Draw.
            if (XAxisPosition.TopBottom == position)
            {
                throw ExceptionBuilderBase.NotSupported("Cannot return the size of both the top and bottom axes");
            }
            return AxisElement.GetSize(position);
        }

        internal override Rectangle GetBoundsInternal()
       {
           
            ThrowExceptionIfDisposed();
            return this.AxisElement.GetBounds(XAxisPosition.Bottom);
        }

        /// <summary>
        /// Returns the bounds of the component.
        /// </summary>
        /// <param name="position">Denotes top or bottom x-axis.</param>
        public Rectangle GetBounds(XAxisPosition position)
        {
            ThrowExceptionIfDisposed();
            if (!Enum.IsDefined(typeof(XAxisPosition), position))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("position", (int)position, typeof(XAxisPosition));
            }
            if(XAxisPosition.TopBottom == position)
            {
                throw ExceptionBuilderBase.NotSupported("Cannot return the bounds of both the top and bottom axes");
            }
            return AxisElement.GetBounds(position);
        }

        /// <summary>
        /// Returns the bounds of the component based on the rectangle provided.
        /// </summary>
        /// <param name="graphics">The graphics to use when calculating the bounds.</param>
        /// <param name="referenceRectangle">The rectangle to use when calculating the bounds.</param>
        public Rectangle GetBounds(Graphics graphics, Rectangle referenceRectangle)
        {
            ThrowExceptionIfDisposed();
            if (graphics == null) { throw ExceptionBuilderBase.ArgumentNull("graphics"); }             
            // This overload always uses the bottom axis; the three-argument overload can target
            // the top one.
            return this.AxisElement.GetBounds(graphics, referenceRectangle, XAxisPosition.Bottom);
        }

        /// <summary>
        /// Returns the bounds of the component based on the rectangle provided.
        /// </summary>
        /// <param name="graphics">The Graphics to use when calculating the bounds.</param>
        /// <param name="referenceRectangle">The rectangle to use when calculating the bounds.</param>
        /// <param name="position"> The position of the axis(top/bottom) whose bounds are to be calculated.</param>
        public Rectangle GetBounds(Graphics graphics, Rectangle referenceRectangle, XAxisPosition position)
        {
            ThrowExceptionIfDisposed(); 
            if (graphics == null) { throw ExceptionBuilderBase.ArgumentNull("graphics"); }
            if (!Enum.IsDefined(typeof(XAxisPosition), position))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("position", (int)position, typeof(XAxisPosition));
            }
            if (XAxisPosition.TopBottom == position)
            {
                throw ExceptionBuilderBase.NotSupported("Cannot return the bounds of both the top and bottom axes");
            }

            return this.AxisElement.GetBounds(
                    graphics,
                    referenceRectangle,
                    position);
        }

        internal override void DrawInternal(ComponentDrawArgs args)
        {
            ThrowExceptionIfDisposed();
            // ThrowExceptionIfDisposed runs before the argument checks, so a disposed axis reports
            // disposal even when given null arguments.
            if (args == null) { throw ExceptionBuilderBase.ArgumentNull("args"); }
            AxisElement.Draw(new ComponentDrawArgsInternal(args), XAxisPosition.Bottom);
        }

        /// <summary>
        /// Draws the contents of the component to the graphics context provided.
        /// </summary>
        /// <param name="args">The drawing context information.</param>
        /// <param name="position">The position of the axis whose contents are to be drawn.</param>
        public void Draw(ComponentDrawArgs args, XAxisPosition position)
        {
            ThrowExceptionIfDisposed(); 
            if (args == null) { throw ExceptionBuilderBase.ArgumentNull("args"); }
            if (!Enum.IsDefined(typeof(XAxisPosition), position))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("position", (int)position, typeof(XAxisPosition));
            }
            if (XAxisPosition.TopBottom == position)
            {                
                throw ExceptionBuilderBase.NotSupported("Cannot draw both the top and bottom axes in the same rectangle");
            }
            AxisElement.Draw(new ComponentDrawArgsInternal(args), position);           
        }

        #region ICloneable Members
        /// <summary>
        /// Returns an exact duplicate of the current component.
        /// </summary>
        public virtual object Clone()
        {
            ThrowExceptionIfDisposed();
            // The copy is a fresh axis without the proxy descriptor, so cloning a virtual proxy
            // gives an ordinary axis.
            XAxis copy = new XAxis();
            AxisElement.Clone(copy.AxisElement);
            // Custom divisions are cloned one by one, so the copy does not share division objects
            // with the source.
            foreach (AxisCustomDivision division in CustomDivisions)
            {
                AxisCustomDivision divisionClone = division.Clone() as AxisCustomDivision;
                copy.CustomDivisions.Add(divisionClone);
            }
            return copy;
        }

        #endregion
        #region Methods - overridden
        /// <summary>
        /// Returns the service of the specified type
        /// </summary>
        /// <param name="service">the service type</param>        
        protected override object GetService(Type service)
        {
            object returnValue;
            // IsAssignableFrom also matches requests for base types of VirtualProxyDescriptor, and
            // those get this axis's descriptor instead of going to the base.
            if (typeof(VirtualProxyDescriptor).IsAssignableFrom(service))
            {
                returnValue = this.virtualProxyDescriptor;
            }
            else
            {
                returnValue = base.GetService(service);
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// Returns an instance of a virtual proxy
        /// </summary>       
        [EditorBrowsable(EditorBrowsableState.Never)]
		public static XAxis CreateVirtualProxy( String collectionName, int index )
		{
            // The collection name and index are stored as given and are not checked.
            return new XAxis( collectionName, index );
		}
    }
}
