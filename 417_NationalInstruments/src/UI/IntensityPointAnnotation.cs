using System;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;

using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;


namespace NationalInstruments.UI
{
    /// <include file='NationalInstruments.UI\NationalInstruments.UI.doc.xml' path='docs/class[@name="IntensityPointAnnotation"]/*' />    
    [DebuggerDisplay("\\{XPosition={XPosition} YPosition={YPosition}}")]
	[Designer("NationalInstruments.UI.Internal.Design.AnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    public class IntensityPointAnnotation : IntensityAnnotation, ICloneable
    {
        #region Construction and Disposal

        /// <include file='NationalInstruments.UI\NationalInstruments.UI.doc.xml' path='docs/method[@name="IntensityPointAnnotation.IntensityPointAnnotation()"]/*' />
        public IntensityPointAnnotation() : this(null, null)
        {
        }

        /// <include file='NationalInstruments.UI\NationalInstruments.UI.doc.xml' path='docs/method[@name="IntensityPointAnnotation.IntensityPointAnnotation(IntensityXAxis, IntensityYAxis)"]/*' />
        public IntensityPointAnnotation(IntensityXAxis xAxis, IntensityYAxis yAxis) : this(xAxis, yAxis, 5, 5)
        {
        }

        /// <include file='NationalInstruments.UI\NationalInstruments.UI.doc.xml' path='docs/method[@name="IntensityPointAnnotation.IntensityPointAnnotation(IntensityXAxis, IntensityYAxis, double, double)"]/*' />
        public IntensityPointAnnotation(IntensityXAxis xAxis, IntensityYAxis yAxis, double xPosition, double yPosition) : base(xAxis, yAxis)
        {
            // Positions are checked here before base construction finishes so the element never
            // receives a non-finite coordinate. Note the base constructor has already run by this
            // point, so the element exists even when this throws.
            if(double.IsNaN(xPosition) || double.IsInfinity(xPosition))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xPosition");
            }
            
            if(double.IsNaN(yPosition) || double.IsInfinity(yPosition))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yPosition");
            }
            
            // The element raises its own draw events; this wrapper forwards them as the public
            // BeforeDraw and AfterDraw events. These subscriptions must be removed in Dispose, or
            // the element keeps this annotation reachable.
            IntensityPointAnnotationElement.BeforeDraw += new ControlElementDrawEventHandler(IntensityPointAnnotationElement_BeforeDraw);
            IntensityPointAnnotationElement.AfterDraw += new ControlElementDrawEventHandler(IntensityPointAnnotationElement_AfterDraw);
            // Default constructors pass 5 and 5, so a parameterless annotation starts at data
            // point (5, 5).
            IntensityPointAnnotationElement.XPosition = xPosition;
            IntensityPointAnnotationElement.YPosition = yPosition;          
        }

        /// <summary>
        /// Disposes of the IntensityPointAnnotation object.
        /// </summary>
        /// <param name="disposing">true if called by IDisposable.Dispose; false if called by finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed only on an explicit dispose, because during finalization the
            // element may already be collected. The lock and IsDisposed check keep a second
            // Dispose call from unsubscribing twice before the base marks the object disposed.
            if(disposing)
            {
                lock(this)
                {
                    if(!IsDisposed)
                    {
                        // A new delegate built from the same target and method compares equal to
                        // the one added in the constructor, so this removes that subscription.
                        IntensityPointAnnotationElement.BeforeDraw -= new ControlElementDrawEventHandler(IntensityPointAnnotationElement_BeforeDraw);
                        IntensityPointAnnotationElement.AfterDraw -= new ControlElementDrawEventHandler(IntensityPointAnnotationElement_AfterDraw);
                    }
                }
            }

            // Base disposal must come after unsubscribing, since the element is reached through
            // Element and may be released by the base.
            base.Dispose(disposing);
        }

        /// <include file='NationalInstruments.UI\NationalInstruments.UI.doc.xml' path='docs/method[@name="IntensityPointAnnotation.Clone"]/*' />
        public virtual object Clone()
        {
            ThrowExceptionIfDisposed();
            // Clone builds a fresh annotation with no axes and copies element state into it. Axis
            // bindings and event subscribers are carried only as far as the element's Clone copies
            // them.
            IntensityPointAnnotation annotation = new IntensityPointAnnotation();
            IntensityPointAnnotationElement.Clone(annotation.IntensityPointAnnotationElement);            
            return annotation;
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Called by the base to create the backing element, so Element is this annotation's
        /// IntensityPointAnnotationElement.
        /// </summary>
        internal override ControlElement CreateElement()
        {
            return new IntensityPointAnnotationElement(this);
        }
        #endregion

        #region Internal Properties
        /// <summary>
        /// Returns null if Element is some other element type; every member below assumes it is
        /// not.
        /// </summary>
        IntensityPointAnnotationElement IntensityPointAnnotationElement
        {
            get
        	{
                return Element as IntensityPointAnnotationElement;
        	}
        }
        #endregion

        #region X and Y Position

        /// <summary>Gets or sets the x position of the annotation in data coordinates.</summary>
		/// <value>The x position of the annotation in data coordinates.</value>
		[Description("The x position of the annotation in data coordinates.")]
		[Category("Behavior")]
        public double XPosition
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.XPosition;
            }

            set
            {
                ThrowExceptionIfDisposed();

                if(double.IsNaN(value) || double.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
            
                IntensityPointAnnotationElement.XPosition = value;                
            }
        }
        /// <summary>
        /// Determines whether to Serialize XPosition
        /// <seealso cref="XPosition"/>
        /// </summary> 
        private bool ShouldSerializeXPosition()
        {
            // The intensity element reuses the XY point annotation property keys, so serialization
            // and reset go through the same keys as XY point annotations.
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyXPosition);
        }     
        /// <summary>
        /// Calls ResetValue to set XPosition to its default value.
        /// <seealso cref="XPosition"/>
        /// </summary> 
        private void ResetXPosition()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyXPosition);
        }        

        /// <summary>Gets or sets the y position of the annotation in data coordinates.</summary>
		/// <value>The y position of the annotation in data coordinates.</value>
		[Description("The y position of the annotation in data coordinates.")]
		[Category("Behavior")]
        public double YPosition
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.YPosition;
            }

            set
            {
                ThrowExceptionIfDisposed();

                if(double.IsNaN(value) || double.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
            
                IntensityPointAnnotationElement.YPosition = value;
            }
        }
               
        /// <summary>
        /// Determines whether to Serialize YPosition
        /// <seealso cref="YPosition"/>
        /// </summary> 
        private bool ShouldSerializeYPosition()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyYPosition);
        }     
        
        /// <summary>
        /// Calls ResetValue to set YPosition to its default value.
        /// <seealso cref="YPosition"/>
        /// </summary> 
        private void ResetYPosition()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyYPosition);
        }

        #endregion

        #region AutoHide
        
        /// <summary>Indicates whether to hide the annotation when the point of interest is not 
        /// located inside the plot area bounds.</summary>
		/// <value>Indicates whether to hide the annotation when the point of interest is not 
        /// located inside the plot area bounds.</value>
        [Description("Indicates whether to hide the annotation when the point of interest is not located " +
            "inside the plot area bounds.")]
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
        public bool AutoHide
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.AutoHide;
            }

            set
            {
                ThrowExceptionIfDisposed();
                IntensityPointAnnotationElement.AutoHide = value;
            }
        }
        /// <summary>
        /// Determines whether to Serialize AutoHide
        /// <seealso cref="AutoHide"/>
        /// </summary> 
        private bool ShouldSerializeAutoHide()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyAutoHide);
        }     
        
        /// <summary>
        /// Calls ResetValue to set AutoHide to its default value.
        /// <seealso cref="AutoHide"/>
        /// </summary> 
        private void ResetAutoHide()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyAutoHide);
        }
        #endregion

        #region ArrowHeadPosition/
        /// <summary>Gets or sets the position of the arrow head relative to the bounds of the shape.</summary>
		/// <value>The position of the arrow head relative to the bounds of the shape.</value>
		[Category("Arrow")]
        [Description("The position of the arrow head relative to the bounds of the shape.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ArrowHeadPosition ArrowHeadPosition
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ArrowHeadPosition;
            }

            set
            {
                ThrowExceptionIfDisposed();
                if(!Enum.IsDefined(typeof(ArrowHeadPosition), value))
                {
                	throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ArrowHeadPosition));
                }
                
                IntensityPointAnnotationElement.ArrowHeadPosition = value;
            }
        }
        /// <summary>
        /// Determines whether to Serialize ArrowHeadPosition
        /// <seealso cref="ArrowHeadPosition"/>
        /// </summary> 
        private bool ShouldSerializeArrowHeadPosition()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyArrowHeadPosition);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ArrowHeadPosition to its default value.
        /// <seealso cref="ArrowHeadPosition"/>
        /// </summary> 
        private void ResetArrowHeadPosition()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyArrowHeadPosition);
        }
        #endregion

        #region Shape Fill Color
        /// <summary>Gets or sets the color used to fill the shape.</summary>
		/// <value>The color used to fill the shape.</value>
		[Description("The color used to fill the shape.")]
        [Category("Shape")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color ShapeFillColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeFillColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                IntensityPointAnnotationElement.ShapeFillColor = value;
            }
        }
        /// <summary>
        /// Determines whether to Serialize ShapeFillColor
        /// <seealso cref="ShapeFillColor"/>
        /// </summary> 
        private bool ShouldSerializeShapeFillColor()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeFillColor);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ShapeFillColor to its default value.
        /// <seealso cref="ShapeFillColor"/>
        /// </summary> 
        private void ResetShapeFillColor()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeFillColor);
        }
        #endregion

        #region Shape Fill Style
        /// <summary>Gets or sets the style used to draw the fill color of the shape.</summary>
		/// <value>The style used to draw the fill color of the shape.</value>
		[Description("The style used to draw the fill color of the shape.")]
        [Category("Shape")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor("NationalInstruments.UI.Internal.Design.IntensityPointAnnotationShapeFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",typeof(System.Drawing.Design.UITypeEditor))]
        public FillStyle ShapeFillStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeFillStyle;                
            }
            set
            {
                ThrowExceptionIfDisposed();
                if(value==null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                IntensityPointAnnotationElement.ShapeFillStyle = value;      
            }
        }
        /// <summary>
        /// Determines whether to Serialize ShapeFillStyle
        /// <seealso cref="ShapeFillStyle"/>
        /// </summary> 
        private bool ShouldSerializeShapeFillStyle()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeFillStyle);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ShapeFillStyle to its default value.
        /// <seealso cref="ShapeFillStyle"/>
        /// </summary> 
        private void ResetShapeFillStyle()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeFillStyle);
        }
        #endregion

        #region ShapeLineColor
        /// <summary>Gets or sets the color of the line that outlines the shape.</summary>
		/// <value>The color of the line that outlines the shape.</value>
		[Description("The color of the line that outlines the shape.")]
        [Category("Shape")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color ShapeLineColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeLineColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                IntensityPointAnnotationElement.ShapeLineColor = value;
            }
        }
        /// <summary>
        /// Determines whether to Serialize ShapeLineColor
        /// <seealso cref="ShapeLineColor"/>
        /// </summary> 
        private bool ShouldSerializeShapeLineColor()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeLineColor);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ShapeLineColor to its default value.
        /// <seealso cref="ShapeLineColor"/>
        /// </summary> 
        private void ResetShapeLineColor()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeLineColor);
        }
        #endregion

        #region ShapeLineStyle
        /// <summary>Gets or sets the style of the line that outlines the shape.</summary>
		/// <value>The style of the line that outlines the shape.</value>
		[Description("The style of the line that outlines the shape.")]
        [Category("Shape")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor("NationalInstruments.UI.Internal.Design.IntensityPointAnnotationShapeLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",typeof(System.Drawing.Design.UITypeEditor))]
        public LineStyle ShapeLineStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeLineStyle;                
            }
            set
            {
                ThrowExceptionIfDisposed();
                if(value==null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                IntensityPointAnnotationElement.ShapeLineStyle = value;      
            }
        }

        /// <summary>
        /// Determines whether to Serialize ShapeLineStyle
        /// <seealso cref="ShapeLineStyle"/>
        /// </summary> 
        private bool ShouldSerializeShapeLineStyle()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeLineStyle);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ShapeLineStyle to its default value.
        /// <seealso cref="ShapeLineStyle"/>
        /// </summary> 
        private void ResetShapeLineStyle()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeLineStyle);
        }
        #endregion

        #region ShapeLineWidth
        /// <summary>Gets or sets the width of the line that outlines the shape.</summary>
		/// <value>The width of the line that outlines the shape.</value>
		[Description("The width of the line that outlines the shape.")]
        [Category("Shape")]
        public float ShapeLineWidth
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeLineWidth;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Zero and negative widths are rejected before the NaN check. A NaN width passes
                // the first test, because comparisons with NaN are false, and is caught by the
                // second.
                if(value <= 0)
                {
                    throw ExceptionBuilder.LineWidthOutOfRange("value");
                }
                if(float.IsNaN(value) || float.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                IntensityPointAnnotationElement.ShapeLineWidth = value;                
            }
        }
        /// <summary>
        /// Determines whether to Serialize ShapeLineWidth
        /// <seealso cref="ShapeLineWidth"/>
        /// </summary> 
        private bool ShouldSerializeShapeLineWidth()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeLineWidth);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ShapeLineWidth to its default value.
        /// <seealso cref="ShapeLineWidth"/>
        /// </summary> 
        private void ResetShapeLineWidth()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeLineWidth);
        }
        #endregion

        #region ShapeZOrder
        /// <summary>Gets or sets whether the shape is drawn above or below all plots.</summary>
		/// <value>Indicates if the shape is drawn above or below all plots.</value>
		[Description("Indicates if the shape is drawn above or below all plots.")]
        [Category("Shape")]
        public AnnotationZOrder ShapeZOrder
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeZOrder;
            }
            set
            {
                ThrowExceptionIfDisposed();

                if(!Enum.IsDefined(typeof(AnnotationZOrder), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(AnnotationZOrder));
                }
                IntensityPointAnnotationElement.ShapeZOrder = value;                
            }
        }      
        /// <summary>
        /// Determines whether to Serialize ShapeZOrder
        /// <seealso cref="ShapeZOrder"/>
        /// </summary> 
        private bool ShouldSerializeShapeZOrder()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeZOrder);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ShapeZOrder to its default value.
        /// <seealso cref="ShapeZOrder"/>
        /// </summary> 
        private void ResetShapeZOrder()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeZOrder);
        }
        #endregion

        #region ShapeSize
        /// <summary>Gets or sets the size of the shape.</summary>
		/// <value>The size of the shape.</value>
		[Description("The size of the shape.")]
        [Category("Shape")]
        public Size ShapeSize
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeSize;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Size.Empty is 0 by 0, so a zero-by-zero shape is rejected, but a size with only
                // one zero side, such as 0 by 10, is accepted.
                if(value == Size.Empty || value.Width < 0 || value.Height < 0)
                {
                    throw ExceptionBuilder.SizeOutOfRange("value");
                }
                IntensityPointAnnotationElement.ShapeSize = value;
            }
        }
        /// <summary>
        /// Determines whether to Serialize ShapeSize
        /// <seealso cref="ShapeSize"/>
        /// </summary> 
        private bool ShouldSerializeShapeSize()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeSize);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ShapeSize to its default value.
        /// <seealso cref="ShapeSize"/>
        /// </summary> 
        private void ResetShapeSize()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeSize);
        }
        #endregion

        #region ShapeStyle
        /// <summary>Gets or sets the style of the shape.</summary>
		/// <value>The style of the shape.</value>
		[Description("The style of the shape.")]
        [Category("Shape")]        
        [Editor("NationalInstruments.UI.Internal.Design.IntensityPointAnnotationShapeStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",typeof(System.Drawing.Design.UITypeEditor))]
        public ShapeStyle ShapeStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeStyle;                
            }
            set
            {
                ThrowExceptionIfDisposed();
                if(value==null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                IntensityPointAnnotationElement.ShapeStyle = value;      
            }
        }
        /// <summary>
        /// Determines whether to Serialize ShapeStyle
        /// <seealso cref="ShapeStyle"/>
        /// </summary> 
        private bool ShouldSerializeShapeStyle()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeStyle);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ShapeStyle to its default value.
        /// <seealso cref="ShapeStyle"/>
        /// </summary> 
        private void ResetShapeStyle()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeStyle);
        }
        #endregion

        #region ShapeXOffset
        /// <summary>Gets or sets the x offset of the shape.</summary>
		/// <value>The x offset of the shape.</value>
		[Description("The x offset of the shape.")]
        [Category("Shape")]
        public float ShapeXOffset
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeXOffset;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The float is widened to double for the check; NaN and infinity survive the
                // widening, so the test is exact.
                if(double.IsNaN(value) || double.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                IntensityPointAnnotationElement.ShapeXOffset = value;
            }
        }
        /// <summary>
        /// Determines whether to Serialize ShapeXOffset
        /// <seealso cref="ShapeXOffset"/>
        /// </summary> 
        private bool ShouldSerializeShapeXOffset()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeXOffset);
        }      
        
        /// <summary>
        /// Calls ResetValue to set ShapeXOffset to its default value.
        /// <seealso cref="ShapeXOffset"/>
        /// </summary> 
        private void ResetShapeXOffset()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeXOffset);
        }
        #endregion

        #region ShapeYOffset
        /// <summary>Gets or sets the y offset of the shape.</summary>
		/// <value>The y offset of the shape.</value>
		[Description("The y offset of the shape.")]
        [Category("Shape")]
        public float ShapeYOffset
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeYOffset;
            }
            set
            {
                ThrowExceptionIfDisposed();
                if(double.IsNaN(value) || double.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                IntensityPointAnnotationElement.ShapeYOffset = value;
            }
        }

        /// <summary>
        /// Determines whether to Serialize ShapeYOffset
        /// <seealso cref="ShapeYOffset"/>
        /// </summary> 
        private bool ShouldSerializeShapeYOffset()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeYOffset);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ShapeYOffset to its default value.
        /// <seealso cref="ShapeYOffset"/>
        /// </summary> 
        private void ResetShapeYOffset()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeYOffset);
        }
        #endregion

        #region ShapeRotation
        /// <summary>Gets or sets the angle at which to rotate the shape.</summary>
		/// <value>The angle at which to rotate the shape.</value>
		[Category("Shape")]
        [Description("The angle at which to rotate the shape.")]
        public float ShapeRotation
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeRotation;
            }
            set
            {
                ThrowExceptionIfDisposed();
                if(double.IsNaN(value) || double.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                IntensityPointAnnotationElement.ShapeRotation = value;                
            }
        }
        /// <summary>
        /// Determines whether to Serialize ShapeRotation
        /// <seealso cref="ShapeRotation"/>
        /// </summary> 
        private bool ShouldSerializeShapeRotation()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeRotation);
        }

        /// <summary>
        /// Calls ResetValue to set ShapeRotation to its default value.
        /// <seealso cref="ShapeRotation"/>
        /// </summary>     
        private void ResetShapeRotation()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeRotation);
        }
        #endregion

        #region ShapeVisible
        /// <summary>Gets or sets whether the shape is visible.</summary>
		/// <value>Indicates if the shape is visible.</value>
		[Category("Shape")]
        [Description("Indicates if the shape is visible. ")]            
        public bool ShapeVisible
        {
            get
            {
                ThrowExceptionIfDisposed();
                return IntensityPointAnnotationElement.ShapeVisible;
            }
            set
            {
                ThrowExceptionIfDisposed();
                IntensityPointAnnotationElement.ShapeVisible = value;                
            }
        }
        /// <summary>
        /// Determines whether to Serialize ShapeVisible
        /// <seealso cref="ShapeVisible"/>
        /// </summary> 
        private bool ShouldSerializeShapeVisible()
        {
            return this.IntensityPointAnnotationElement.ShouldSerializeValue(XYPointAnnotationElement.PropertyShapeVisible);
        }     
        
        /// <summary>
        /// Calls ResetValue to set ShapeVisible to its default value.
        /// <seealso cref="ShapeVisible"/>
        /// </summary> 
        private void ResetShapeVisible()
        {
            this.IntensityPointAnnotationElement.ResetValue(XYPointAnnotationElement.PropertyShapeVisible);
        }
        #endregion

        /// <include file='NationalInstruments.UI\NationalInstruments.UI.doc.xml' path='docs/method[@name="IntensityPointAnnotation.SetPosition(double, double)"]/*' />
        public void SetPosition(double xPosition, double yPosition)
        {
            ThrowExceptionIfDisposed();
            
            if(double.IsNaN(xPosition) || double.IsInfinity(xPosition))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xPosition");
            }
            
            if(double.IsNaN(yPosition) || double.IsInfinity(yPosition))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yPosition");
            }
            // X is assigned before Y with no intermediate validation, so both arguments are
            // checked first to avoid moving only one coordinate.
            IntensityPointAnnotationElement.XPosition = xPosition;
            IntensityPointAnnotationElement.YPosition = yPosition;
        }
        
        /// <summary>
        /// Formats the data into tool tip string.
        /// </summary>
        /// <param name="xData">The x-axis data.</param>
        /// <param name="yData">The y-axis data.</param>
        /// <returns>The formatted data tool tip.</returns>
        public string FormatDataToolTip(double xData, double yData)
        {
            ThrowExceptionIfDisposed();
            return IntensityPointAnnotationElement.FormatDataToolTip(xData, yData);
        }

        #region Events

        /// <summary>
        /// Occurs before the point annotation is drawn.
        /// </summary>
        [Category("Appearance")]
        [Description("Occurs before the point annotation is drawn.")]
        public event BeforeDrawIntensityPointAnnotationEventHandler BeforeDraw
        {
            add { AddEventHandler(ControlElement.EventBeforeDraw, value); }
            remove { RemoveEventHandler(ControlElement.EventBeforeDraw, value); }
        }

        /// <summary>
        /// Provides a way to specify code that runs before the IntensityPointAnnotation is drawn.
        /// </summary>
        /// <param name="e">A BeforeDrawIntensityPointAnnotationEventArgs containing event data.</param>
        protected virtual void OnBeforeDraw(BeforeDrawIntensityPointAnnotationEventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(ControlElement.EventBeforeDraw, e);
        }

        /// <summary>
        /// The handler runs for the element's BeforeDraw and wraps the element's arguments in the
        /// public event type. Cancel is copied back so a subscriber can suppress drawing.
        /// </summary>
        private void IntensityPointAnnotationElement_BeforeDraw(object sender, ControlElementDrawEventArgs e)
        {
            IntensityPointAnnotation owner = e.Element.Object as IntensityPointAnnotation;
            
            // The bounds are shifted by the graphics translation into drawing coordinates but are
            // not passed on; the event receives e.Bounds.
            Rectangle bounds = owner.GetBounds();
            using(System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
            {
                bounds.Offset(
                    -(int)transform.OffsetX,
                    -(int)transform.OffsetY);
            }
            
            // drawArgs is null if the element passes a different object type; subscribers then get
            // null draw arguments.
            IntensityPointAnnotationDrawArgs drawArgs = e.Object as IntensityPointAnnotationDrawArgs;
            
            BeforeDrawIntensityPointAnnotationEventArgs args = new BeforeDrawIntensityPointAnnotationEventArgs(
                e.Graphics,
                e.Bounds,
                e.Cancel,
                drawArgs);

            OnBeforeDraw(args);
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// Occurs after the point annotation is drawn.
        /// </summary>
        [Category("Appearance")]
        [Description("Occurs after the point annotation is drawn.")]
        public event AfterDrawIntensityPointAnnotationEventHandler AfterDraw
        {
            add { AddEventHandler(ControlElement.EventAfterDraw, value); }
            remove { RemoveEventHandler(ControlElement.EventAfterDraw, value); }
        }

        /// <summary>
        /// Provides a way to specify code that runs after the IntensityPointAnnotation is drawn.
        /// </summary>
        /// <param name="e">A AfterDrawIntensityPointAnnotationEventArgs containing event data.</param>
        protected virtual void OnAfterDraw(AfterDrawIntensityPointAnnotationEventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(ControlElement.EventAfterDraw, e);
        }

        /// <summary>
        /// AfterDraw carries no Cancel, because drawing has already happened.
        /// </summary>
        private void IntensityPointAnnotationElement_AfterDraw(object sender, ControlElementDrawEventArgs e)
        {
            IntensityPointAnnotation owner = e.Element.Object as IntensityPointAnnotation;

            Rectangle bounds = owner.GetBounds();
            using(System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
            {
                bounds.Offset(
                    -(int)transform.OffsetX,
                    -(int)transform.OffsetY);
            }
            
            IntensityPointAnnotationDrawArgs drawArgs = e.Object as IntensityPointAnnotationDrawArgs;
            AfterDrawIntensityPointAnnotationEventArgs args = new AfterDrawIntensityPointAnnotationEventArgs(
                e.Graphics,
                e.Bounds,
                drawArgs);
            OnAfterDraw(args);
        }

        #endregion
    }
}
