using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NationalInstruments.UI.WebForms.Internal;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using Image = System.Drawing.Image;
using PropertyChangedEventArgs = NationalInstruments.Restricted.PropertyChangedEventArgs;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// Represents the base functionality of a WebForms control.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.ControlBaseDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    public abstract class ControlBase : DynamicWebImage, IControlBase
    {
        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the ControlBase class.
        /// </summary>
        protected ControlBase()
        {
            // CreateManager is virtual and runs before any derived constructor body, so an
            // override sees derived fields still at their defaults. The base version reads Broker,
            // which creates the WebControlBroker on first use, so the broker exists before the
            // manager that depends on it.
            m_manager = CreateManager();

            // Focus is never shown on these controls because they are rendered as a static image,
            // not as an interactive element.
            ControlElementManager.CanShowFocus = false;

            // Set default values.          
            Font = DefaultFont;
            // BackColor rejects transparent or partly transparent colours, so the default assigned
            // here must stay fully opaque or the constructor throws.
            BackColor = DefaultBackColor;
            ForeColor = DefaultForeColor;
            CaptionBackColor = DefaultCaptionBackColor;
            CaptionForeColor = DefaultCaptionForeColor;
            // Border is set before BorderStyle and BorderWidth. Those two properties are
            // overridden further down with empty setters, so assigning them here changes nothing
            // in the rendered control.
            Border = DefaultBorder;
            BorderColor = DefaultBorderColor;

            // In design mode, if you set the border style to "None", we use the border property. 
            // However, if you put this thing into view state, the control reloads its default
            // (Two Pixels Flat) and then changes the border style property from Flat to "None!"
            // This is why I did this here. It doesn't set view state (which it shouldn't because
            // it is the default).
            BorderStyle = BorderStyle.None;

            // The overridden setter ignores the value, and the getter always returns
            // DefaultBorderWidth, which is zero pixels.
            BorderWidth = DefaultBorderWidth;

            // Hook up the events at the control level for event management at the control level.
            ControlElementManager.PropertyChanged += HandleManagerPropertyChanged;
            // These handlers are attached once per instance and detached in Dispose. A handler
            // that is added here without a matching removal there keeps the manager holding a
            // reference back to this control.
            ControlBaseManager.BeforeDrawCaption += HandleManagerBeforeDrawCaption;
            ControlBaseManager.AfterDrawCaption  += HandleManagerAfterDrawCaption;
        }
        
        /// <summary>
        /// Releases the unmanaged and optionally managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged
        /// resources; false to release only unmanaged resources.</param>
        protected override void Dispose(
            bool disposing)
        {
            // The IsDisposed check makes a second Dispose call skip manager and broker cleanup, so
            // the handlers are never removed twice and the list is never disposed twice.
            if (disposing == true && IsDisposed == false)
            {
                // Remove the Handlers.
                ControlBaseManager.AfterDrawCaption -= HandleManagerAfterDrawCaption;
                // The handlers are removed before the manager is disposed, so a caption draw
                // raised while the manager shuts down cannot call back into a control that is half
                // torn down.
                ControlBaseManager.BeforeDrawCaption -= HandleManagerBeforeDrawCaption;
                ControlElementManager.PropertyChanged -= HandleManagerPropertyChanged;

                // Our manager has many things on it, dispose it.
                PropertyChangedEvents.Dispose();

                // The broker is disposed after the manager because the manager was built on top of
                // it in CreateManager.
                ControlElementManager.Dispose();

                // The broker is created lazily, so it can still be null if nothing ever read
                // Broker. Disposal must not create one just to dispose it.
                if (m_controlBroker != null)
                {
                    m_controlBroker.Dispose();
                }
            }

            // Dispose base.
            base.Dispose(disposing);
        }
        
        #endregion
        
        #region IControlBase

        /// <summary>
        /// The interface exposes width as whole pixels, not as a Unit. The getter returns
        /// PixelWidth, and the setter always stores a pixel Unit, so a value of 100 becomes
        /// Unit.Pixel(100).
        /// </summary>
        Int32 IControlBase.Width
        {
            get
            {
                ThrowExceptionIfDisposed();
                // Bug 182804
                // The original design was for the control to have a Unit structure (pixels, points, etc.).
                // After testing the rendering of the control, we chose to change the design for the following reason:
                // For example, say the user sets this control to a height of 100 points then packages the control.
                // Since the control is 100 points large, the application writer will choose to layout this large
                // control over their background. However, when the application writer discovered the control will 
                // be dropped onto a page that renders at something other that 100%, then the control will not render
                // correctly with respect to the application writer's application. 
                // Therefore, we changed the width property to an Int32 and represent the width of the control in pixels.
                // The pixels are relative to the computer producing the image, not the browser viewing the image.
                // Thus if the user sets a control width to 100 pixels then the control will be 100 pixels on any
                // system it renders on that supports HTML (including QWeb, which supports LabView control).
                return PixelWidth;
            }
            set
            {
                // Zero is rejected as well as negative values, so the smallest width accepted is 1
                // pixel.
                ThrowExceptionIfDisposed();

                // Pixel widths less than zero are invalid.
                if (value <= 0)
                {
                    throw ExceptionBuilder.ArgumentOutOfRange(@"value");
                }

                // Any other unit type that was set earlier, such as points, is replaced by a pixel
                // unit here.
                Width = Unit.Pixel(value);
            }
        }

        Int32 IControlBase.Height
        {
            get
            {
                ThrowExceptionIfDisposed();

                // See Bug 182804 above.
                return PixelHeight;
            }
            set
            {
                // As with width, both zero and negative heights throw, so the smallest accepted
                // height is 1.
                ThrowExceptionIfDisposed();

                // ImageHeight less than 0 are invalid.
                if (value <= 0)
                {
                    throw ExceptionBuilder.ArgumentOutOfRange(@"value");
                }

                Height = Unit.Pixel(value);
            }
        }
        
        #endregion
        
        #region Overrrides

        /// <summary>
        /// Retrieves the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">An object that specifies the type of service object to get.</param>
        /// <returns>A service object of type serviceType.-or- null if no service object of type serviceType.</returns>
        protected override object GetService(
            Type serviceType)
        {
            // A null service type returns null straight away instead of being passed to the base
            // lookup.
            if (serviceType != null)
            {
                // Design-time mode queries are answered by the manager object itself, which
                // implies it implements IDesignModeInfoProvider. All other service types go
                // through the normal control lookup.
                if (serviceType == typeof(IDesignModeInfoProvider))
                {
                    return Manager;
                }
                else
                {
                    return base.GetService(serviceType);
                }                
            }
            return null;
        }
        
        #endregion
              
        #region Properties
        
        /// <summary>
        /// Gets or sets the alignment of the background image of the control.
        /// </summary>
        [Category("Appearance")]
        [Browsable(false)]
        [Editor("NationalInstruments.UI.Internal.Design.ImageAlignmentEditor, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(UITypeEditor))]
        [Description("The alignment of the background image of the control.")]
        public ImageAlignment BackgroundImageAlignment
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlElementManager.BackgroundImageAlignment;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Enum.IsDefined catches integers cast to the enum that match no named member,
                // such as (ImageAlignment)99. The cast alone would accept them.
                if (!Enum.IsDefined(typeof(ImageAlignment), value))
                {
                    throw ExceptionBuilder.InvalidEnumArgument(@"value", (Int32)value, typeof(ImageAlignment));
                }
                ControlElementManager.BackgroundImageAlignment = value;
            }
        }

        private bool ShouldSerializeBackgroundImageAlignment()
        {
            // Whether to serialize is decided by the manager's own per-property tracking, not by
            // comparing against a constant default.
            return ControlElementManager.ShouldSerializeValue(ControlElement.PropertyBackgroundImageAlignment);
        }

        private void ResetBackgroundImageAlignment()
        {
            ControlElementManager.ResetValue(ControlElement.PropertyBackgroundImageAlignment);
        }

        /// <summary>
        /// Gets or sets the image that is displayed in the background of the control.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(Base64ImageConverter))]
        public Image BackgroundImage
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlElementManager.BackgroundImage;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ControlElementManager.BackgroundImage = value;
            }
        }

        private bool ShouldSerializeBackgroundImage()
        {
            return ControlElementManager.ShouldSerializeValue(ControlElement.PropertyBackgroundImage);
        }

        private void ResetBackgroundImage()
        {
            ControlElementManager.ResetValue(ControlElement.PropertyBackgroundImage);
        }

        /// <summary>
        /// Returns a string of the caption of the control.  Useful for debugging.
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            ThrowExceptionIfDisposed();
            // The name is taken from GetType, so derived controls report their own type name.
            // Formatting follows the current culture.
            return String.Format(
                CultureInfo.CurrentCulture,
                "{0}: Caption={1}",
                new Object[]{ GetType().Name, Caption });
        }

        #region Control Elements (Sorted by Display)

        ////////////////////////////////////////////////////////////////////////////////
        // Text Appearance
        // capton, caption visible, caption font, caption forecolor, caption backcolor,
        // caption position, caption vertical orientation
        // 
        // Control Appearance
        // background color, text, text color, font, border, border style,
        // border color, border width
        ////////////////////////////////////////////////////////////////////////////////
        
        ////////////////////////////////////////////////////////////////////////////////
        // Control Appearance
        ////////////////////////////////////////////////////////////////////////////////
        
        #region Font

        /// <summary>
        /// Gets or sets the font to apply to the text that is displayed by the control.
        /// </summary>
        [Category("Appearance")]
        [Description("The font to apply to the text that is displayed by the control.")]
        [Browsable(false)]
        [DefaultValue(typeof(Font), DefaultFontName)]
        public new Font Font
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlElementManager.Font;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ControlElementManager.Font = value;
            }
        }

        #endregion
        
        #region Background Color
        
        /// <summary>
        /// Gets or sets the background color of the control.
        /// </summary>
        [TypeConverter(typeof(WebColorConverter))]
        [DefaultValue(typeof(Color), DefaultBackColorName)]
        [Category("Appearance")]
        [Description("The background color of the control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public override Color BackColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlElementManager.BackColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Color.Empty has an alpha of zero, so the alpha test alone would catch it. All
                // three checks mean only fully opaque colours (alpha 255) are stored. For example,
                // Color.FromArgb(254, 255, 255, 255) throws.
                if (value == Color.Empty || value == Color.Transparent || value.A < 255)
                {
                    throw ExceptionBuilder.TransparentBackColorNotSupported();
                }
                ControlElementManager.BackColor = value;
            }
        }

        private new bool ShouldSerializeBackColor()
        {
            // Unlike the caption and image properties, this decides serialization by comparing
            // with the default colour. A control explicitly set to white is therefore not
            // serialized.
            return BackColor.Equals(DefaultBackColor) == false;
        }

        private new void ResetBackColor()
        {
            BackColor = DefaultBackColor;
        }

        #endregion

        #region Foreground Color

        /// <summary>
        /// Gets or sets the foreground color of the control.
        /// </summary>
        [TypeConverter(typeof(WebColorConverter))]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), DefaultForeColorName)]
        [Description("The foreground color of the control.")]
        public override Color ForeColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlElementManager.ForeColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ControlElementManager.ForeColor = value;
            }
        }

        private new bool ShouldSerializeForeColor()
        {
            return ForeColor.Equals(DefaultForeColor) == false;
        }

        private new void ResetForeColor()
        {
            ForeColor = DefaultForeColor;
        }

        #endregion

        #region Border Color overriden - hide from APP B22692

        /// <summary>
        /// Gets or sets the border color of the control. For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BorderColor
        {
            // This always reports Color.Empty and silently discards writes, so border colour is
            // taken only from Border. The same pattern holds for BorderStyle and BorderWidth
            // below.
            get { return DefaultBorderColor; }
            set { }
        }

        #endregion

        #region Border Style overriden - hide from APP B22692

        /// <summary>
        /// Gets or sets the border style of the control. For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override BorderStyle BorderStyle
        {
            // Fixed at None so that the border drawn in the image comes only from the Border
            // property, never from the HTML border style.
            get { return BorderStyle.None; }
            set { }
        }

        #endregion

        #region Border Width overriden - hide from APP B22692

        /// <summary>
        /// Gets or sets the border width of the control. For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Unit BorderWidth
        {
            get { return DefaultBorderWidth; }
            set { }
        }

        #endregion

        /// <summary>
        /// Gets or sets the control border.
        /// </summary>
        [Description("The border style of the control.")]
        [Category("Appearance")]
        public Border Border
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlElementManager.Border;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Null is rejected so the manager always has a border to draw. Border.None is the
                // way to show no border.
                if (value == null)
                {
                    throw ExceptionBuilder.ArgumentNull(@"value");
                }
                ControlElementManager.Border = value;
            }
        }

        /// <summary>
        /// Gets a border, either None or Simple, as appropriate.
        /// </summary>
        internal virtual Border DefaultBorder
        {
            // Derived controls may override this to return a different default.
            // ShouldSerializeBorder and ResetBorder both follow that override.
            get { return Border.None; }
        }

        private bool ShouldSerializeBorder()
        {
            // This uses reference inequality unless Border overloads the != operator. An equal but
            // separate Border instance may therefore still be serialized.
            return this.Border != DefaultBorder;
        }

        private void ResetBorder()
        {
            this.Border = DefaultBorder;
        }
        
        #endregion
        
        ////////////////////////////////////////////////////////////////////////////////
        // Text Appearance
        ////////////////////////////////////////////////////////////////////////////////

        #region Caption

        /// <summary>
        /// Gets or sets the caption for the control.
        /// </summary>
        [Description("The caption for the control.")]
        [Category("Appearance")]
        public String Caption
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlBaseManager.Caption;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ControlBaseManager.Caption = value;
            }
        }
        
        private bool ShouldSerializeCaption()
        {
            // The caption properties live on ControlBaseManager but are tracked through the
            // ControlElement serialization store, using the keys that ControlBaseManager defines.
            return ControlElementManager.ShouldSerializeValue(ControlBaseManager.PropertyCaption);
        }

        private void ResetCaption()
        {
            ControlElementManager.ResetValue(ControlBaseManager.PropertyCaption);
        }

        #endregion

        #region Caption Visible

        /// <summary>
        /// Gets or sets a value indicating if the caption is displayed by the control.
        /// </summary>
        [Category("Appearance")]
        [Description("A value indicating if the caption is displayed by the control.")]        
        public bool CaptionVisible
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlBaseManager.CaptionVisible;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ControlBaseManager.CaptionVisible = value;
            }
        }

        private bool ShouldSerializeCaptionVisible()
        {
            return ControlElementManager.ShouldSerializeValue(ControlBaseManager.PropertyCaptionVisible);
        }

        private void ResetCaptionVisible()
        {
            ControlElementManager.ResetValue(ControlBaseManager.PropertyCaptionVisible);
        }

        #endregion
            
        #region Caption Font

        /// <summary>
        /// Gets or sets the font of the caption that is displayed by the control.
        /// </summary>
        [Description("The font of the caption that is displayed by the control.")]
        [Category("Appearance")]                
        public Font CaptionFont
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlBaseManager.CaptionFont;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ControlBaseManager.CaptionFont = value;
            }
        }
        
        private bool ShouldSerializeCaptionFont()
        {
            return ControlElementManager.ShouldSerializeValue(ControlBaseManager.PropertyCaptionFont);
        }

        private void ResetCaptionFont()
        {
            ControlElementManager.ResetValue(ControlBaseManager.PropertyCaptionFont);
        }
        
        #endregion
        
        #region Caption Color
                
        /// <summary>
        /// Gets or sets the foreground color of the caption that is displayed by the control.
        /// </summary>
        [Description("The foreground color of the caption that is displayed by the control.")]
        [TypeConverter(typeof(WebColorConverter))]
        [Category("Appearance")]
        public Color CaptionForeColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlBaseManager.CaptionForeColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ControlBaseManager.CaptionForeColor = value;
            }
        }
        
        private bool ShouldSerializeCaptionForeColor()
        {
            return CaptionForeColor.Equals(DefaultCaptionForeColor) == false;
        }

        private void ResetCaptionForeColor()
        {
            CaptionForeColor = DefaultCaptionForeColor;
        }
        
        #endregion

        #region Caption Background Color

        /// <summary>
        /// Gets or sets the background color of the caption that is displayed by the control.
        /// </summary>
        [TypeConverter(typeof(WebColorConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The background color of the caption that is displayed by the control.")]
        public Color CaptionBackColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlBaseManager.CaptionBackColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ControlBaseManager.CaptionBackColor = value;
            }
        }
        
        private bool ShouldSerializeCaptionBackColor()
        {
            return CaptionBackColor.Equals(DefaultCaptionBackColor) == false;
        }

        private void ResetCaptionBackColor()
        {
            CaptionBackColor = DefaultCaptionBackColor;
        }
        
        #endregion

        #region Caption Position

        /// <summary>
        /// Gets or sets the position of the caption that is displayed by the control.
        /// </summary>
        [Description("The position of the caption that is displayed by the control.")]
        [Editor("NationalInstruments.UI.Internal.Design.ControlCaptionPositionEditor, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(UITypeEditor))]
        [Category("Appearance")]
        public CaptionPosition CaptionPosition
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlBaseManager.CaptionPosition;
            }
            set
            {
                ThrowExceptionIfDisposed();
                if (!Enum.IsDefined(typeof(CaptionPosition), value))
                {
                    throw ExceptionBuilder.InvalidEnumArgument(@"value", (Int32)value, typeof(CaptionPosition));
                }
                ControlBaseManager.CaptionPosition = value;
            }
        }
        
        private bool ShouldSerializeCaptionPosition()
        {
            return ControlElementManager.ShouldSerializeValue(ControlBaseManager.PropertyCaptionPosition);
        }

        private void ResetCaptionPosition()
        {
            ControlElementManager.ResetValue(ControlBaseManager.PropertyCaptionPosition);
        }

        #endregion

        #region Caption Vertical Orientation

        /// <summary>
        /// Gets or sets the orientation of the caption when displayed vertically to the left or right of the control.
        /// </summary>
        [Description("The orientation of the caption when displayed vertically to the left or right of the control.")]
        [Category("Appearance")]
        public VerticalCaptionOrientation CaptionVerticalOrientation
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ControlBaseManager.CaptionVerticalOrientation;
            }
            set
            {
                ThrowExceptionIfDisposed();
                if (!Enum.IsDefined(typeof(VerticalCaptionOrientation), value))
                {
                    throw ExceptionBuilder.InvalidEnumArgument(@"value", (Int32)value, typeof(VerticalCaptionOrientation));
                }
                ControlBaseManager.CaptionVerticalOrientation = value;
            }
        }
        
        private bool ShouldSerializeCaptionVerticalOrientation()
        {
            return ControlElementManager.ShouldSerializeValue(
                ControlBaseManager.PropertyCaptionVerticalOrientation);
        }

        private void ResetCaptionVerticalOrientation()
        {
            ControlElementManager.ResetValue(ControlBaseManager.PropertyCaptionVerticalOrientation);
        }

        #endregion
        
        #region Inner Bounds
        
        /// <summary>
        /// Retrieves the bounds of the area inside the control, not including the caption.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle InnerBounds
        {
            get
            {
                ThrowExceptionIfDisposed();
                // This returns the manager's external inner bounds, meaning the area that excludes
                // the caption.
                return ControlBaseManager.InnerBoundsExternal;
            }
        }

        #endregion

        #region View State

        /// <summary>
        /// Loads the saved view state and restores it to the control.
        /// </summary>
        /// <param name="savedState">An object that represents the control state to restore. </param>
        protected override void LoadViewState(
            Object savedState)
        {
            // Don't trigger invalidate/changed events while restoring state from view-state
            try
            {
                // The event lock is taken before BeginInit, and in finally it is released after
                // EndInit. This nesting means the invalidation that EndInit may raise still
                // happens under the lock, so no property-changed events fire while view state is
                // being restored.
                ControlElementManager.BeginEventLock();
                // Lock init, do not issue a red alert invalidation here.
                ControlElementManager.BeginInit();
                
                // Restore state from view state.
                base.LoadViewState(savedState);
            }
            finally
            {
                // End the init cycle so we can issue our red alert invalidation.
                ControlElementManager.EndInit();
                // The finally block releases the lock even when base.LoadViewState throws.
                // Otherwise the manager would stay locked and later changes would raise no events.
                ControlElementManager.EndEventLock();
            }
            
            // The broker is flushed only after the lock is released, so any changes it pushes run
            // with events enabled.
            Broker.Flush();
            
            // Derived controls handle their own restored state here, after the flush, so they see
            // the final property values.
            ProcessStatePostEventLock();
        }

        /// <summary>
        /// Override to process control-specific state after the event lock is released.
        /// </summary>
        internal virtual void ProcessStatePostEventLock()
        {
        }
        
        #endregion

        #region Public Methods
                            
        /// <summary>
        /// Draws the componenet to the given Graphics device.
        /// </summary>
        /// <param name="args">The draw arguments.</param>
        public void Draw(
            ComponentDrawArgs args)
        {
            // Drawing throws once the control is disposed rather than rendering defaults.
            ThrowExceptionIfDisposed();

            if (args == null)
            {
                // Args are checked before the manager is called, so a null never reaches
                // ComponentDrawArgsInternal.
                throw ExceptionBuilder.ArgumentNull(@"args");
            }            

            // Draw the control.
            ControlBaseManager.DrawControl(
                new ComponentDrawArgsInternal(args),
                false);

            // Draw the image on top of the control.
            OnDrawImage(new DrawImageEventArgs(
                args.Graphics,
                args.Bounds));
        }
        
        #region ToImage

        /// <summary>
        /// Converts the control into an image.
        /// </summary>
        /// <returns>An image of the control.</returns>
        public Image ToImage()
        {
            // With no size given, the current pixel width and height are used. A width of 200 and
            // height of 100 produce a 200 by 100 image.
            return ToImage(Size);
        }

        /// <summary>
        /// Converts the control into an image.
        /// </summary>
        /// <param name="size">The size of the image.</param>
        /// <returns>An image of the control.</returns>
        public Image ToImage(
            Size size)
        {
            ThrowExceptionIfDisposed();
            return ControlBaseManager.ToImage(size);
        }
        
        #endregion

        #region ToStream
        
        /// <summary>
        /// Converts the control into an image and saves it to a stream of the specified type.
        /// </summary>
        /// <param name="stream">The stream where the image will be saved.</param>
        /// <param name="type">The type of the image file.</param>
        public void ToStream(
            Stream stream,
            ImageType type)
        {
            // ToStream and ToFile delegate to their sized overloads, so the disposed and null
            // checks all happen in one place.
            ToStream(stream, type, Size);
        }
        
        /// <summary>
        /// Converts the control into an image and saves it to a stream of the specified type.
        /// </summary>
        /// <param name="stream">The stream where the image will be saved.</param>
        /// <param name="type">The type of the image file.</param>
        /// <param name="size">The size of the control image in pixels.</param>
        public void ToStream(
            Stream stream,
            ImageType type,
            Size size)
        {
            ThrowExceptionIfDisposed();
            
            if (stream == null)
            {
                throw ExceptionBuilder.ArgumentNull(@"stream");
            }
            
            // ImageType is compared with null, so it is a reference type. A null type is rejected
            // here before the manager tries to encode.
            if (type == null)
            {
                throw ExceptionBuilder.ArgumentNull(@"type");
            }
            
            ControlBaseManager.ToStream(stream, type, size);
        }
        
        #endregion
        
        #region ToFile
        
        /// <summary>
        /// Converts the control into an image and saves it to a file of the specified type.
        /// </summary>
        /// <param name="filename">The file where the image will be saved.</param>
        /// <param name="type">The type of the image file.</param>
        public void ToFile(
            String filename,
            ImageType type)
        {
            ToFile(filename, type, Size);
        }
        
        /// <summary>
        /// Converts the control into an image and saves it to a file of the specified type.
        /// </summary>
        /// <param name="filename">The file where the image will be saved.</param>
        /// <param name="type">The type of the image file.</param>
        /// <param name="size">The size of the control image in pixels.</param>
        public void ToFile(
            String filename,
            ImageType type,
            Size size)
        {
            ThrowExceptionIfDisposed();
            
            // Only null is checked here. An empty or invalid path is left for the manager and the
            // file system to report.
            if (filename == null)
            {
                throw ExceptionBuilder.ArgumentNull(@"filename");
            }
            
            if (type == null)
            {
                throw ExceptionBuilder.ArgumentNull(@"type");
            }
            
            ControlBaseManager.ToFile(filename, type, size);
        }        
        
        #endregion
        
        #endregion

        #endregion
        
        #region Events
        
        #region BeforeDrawCaption
        
        /// <summary>
        /// Occurs before the caption is drawn.
        /// </summary>
        [Description("Occurs before the caption is drawn.")]
        [Category("Appearance")]
        public event BeforeDrawCaptionEventHandler BeforeDrawCaption
        {
            add
            {
                // Handlers are kept in the control's Events list under the manager's key.
                // OnBeforeDrawCaption reads them back with that same key, so the two must stay in
                // step.
                AddEventHandler(ControlBaseManager.EventBeforeDrawCaption, value);
            }
            remove
            {
                RemoveEventHandler(ControlBaseManager.EventBeforeDrawCaption, value);
            }
        }
        
        /// <summary>
        /// Raises the BeforeDrawCaption event.
        /// </summary>
        /// <param name="e">A BeforeDrawCaptionEventArgs that contains the event data.</param>
        protected virtual void OnBeforeDrawCaption(
            BeforeDrawCaptionEventArgs e)
        {
            ThrowExceptionIfDisposed();

            // The handler is copied to a local before the null test, so a removal between the test
            // and the call cannot cause a null invocation.
            BeforeDrawCaptionEventHandler beforeDrawCaptionEvent =
                Events[ControlBaseManager.EventBeforeDrawCaption] as BeforeDrawCaptionEventHandler;

            if (beforeDrawCaptionEvent != null)
            {
                beforeDrawCaptionEvent(this, e);
            }
        }
        
        private void HandleManagerBeforeDrawCaption(
            Object sender,
            ControlElementDrawEventArgs e)
        {
            // The arguments are a snapshot of the caption settings taken when the event fires.
            // Changing them in a handler does not change what is drawn.
            BeforeDrawCaptionEventArgs eventArgs = CreateBeforeDrawCaptionEventArgs(e);
            OnBeforeDrawCaption(eventArgs);
            // Only Cancel flows back to the manager. A handler can suppress drawing of the caption
            // but cannot change any other drawing detail.
            e.Cancel = eventArgs.Cancel;
        }

        private BeforeDrawCaptionEventArgs CreateBeforeDrawCaptionEventArgs(
            ControlElementDrawEventArgs detail)
        {
            return new BeforeDrawCaptionEventArgs(
                Caption,
                CaptionBackColor,
                CaptionForeColor,
                CaptionFont,
                CaptionPosition,
                detail.Graphics,
                detail.Bounds,
                detail.Cancel);            
        }
        
        #endregion
        
        #region AfterDrawCaption

        /// <summary>
        /// Occurs after the caption is drawn.
        /// </summary>
        [Description("Occurs after the caption is drawn.")]
        [Category("Appearance")]
        public event AfterDrawCaptionEventHandler AfterDrawCaption
        {
            add
            {
                AddEventHandler(ControlBaseManager.EventAfterDrawCaption, value);
            }
            remove
            {
                RemoveEventHandler(ControlBaseManager.EventAfterDrawCaption, value);
            }
        }

        /// <summary>
        /// Raises the AfterDrawCaption event.
        /// </summary>
        /// <param name="e">A AfterDrawCaptionEventArgs that contains the event data.</param>
        protected virtual void OnAfterDrawCaption(
            AfterDrawCaptionEventArgs e)
        {
            ThrowExceptionIfDisposed();

            AfterDrawCaptionEventHandler afterDrawCaptionEvent =
                Events[ControlBaseManager.EventAfterDrawCaption] as AfterDrawCaptionEventHandler;

            if (afterDrawCaptionEvent != null)
            {
                afterDrawCaptionEvent(this, e);
            }
        }
        
        private void HandleManagerAfterDrawCaption(
            Object sender,
            ControlElementDrawEventArgs e)
        {
            // The after-draw event carries no Cancel value, because by this point the caption has
            // already been drawn.
            OnAfterDrawCaption(CreateAfterDrawCaptionEventArgs(e));
        }

        private AfterDrawCaptionEventArgs CreateAfterDrawCaptionEventArgs(
            ControlElementDrawEventArgs detail)
        {
            return new AfterDrawCaptionEventArgs(
                Caption,
                CaptionBackColor,
                CaptionForeColor,
                CaptionFont,
                CaptionPosition,
                detail.Graphics,
                detail.Bounds);            
        }
                
        #endregion
        
        #region Property Change Event Support

        internal EventHandlerList PropertyChangedEvents
        {
            get
            {
                return m_propertyChangedEvents;
            }
        }

        /// <summary>
        /// This looks up plain EventHandler delegates only. A key whose handler has a different
        /// delegate type is skipped without any error.
        /// </summary>
        internal void InvokeEventHandler(
            Object eventKey,
            EventArgs e)
        {
            EventHandler eventHandler =
               Events[eventKey] as EventHandler;

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        /// <summary>
        /// This maps property-change notifications from the manager to per-property listeners keyed
        /// by PropertyKey. A property with no registered listener is ignored.
        /// </summary>
        private void HandleManagerPropertyChanged(
            Object sender,
            PropertyChangedEventArgs e)
        {
            PropertyChangedNotificationHandler handler =
                PropertyChangedEvents[e.PropertyKey] as PropertyChangedNotificationHandler;

            if (handler != null)
            {
                // Listeners receive EventArgs.Empty. Which property changed is known only from the
                // key they registered under.
                handler(EventArgs.Empty);
            }
        }

        #endregion
        
        #endregion
        
        #region Support

        /// <summary>
        /// This is called from the base constructor, so an override runs before the derived class's
        /// field initializers and constructor body have completed.
        /// </summary>
        internal virtual ControlBaseManager CreateManager()
        {
            ThrowExceptionIfDisposed();

            return new ControlBaseManager(Broker);
        }

        /// <summary>
        /// The broker is created on first access and cached. Both CreateManager and LoadViewState
        /// rely on getting the same instance each time.
        /// </summary>
        internal WebControlBroker Broker
        {
            get
            {
                if (m_controlBroker == null)
                {
                    m_controlBroker = new WebControlBroker(this);
                }
                return m_controlBroker;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        // DynamicWebImage
        ////////////////////////////////////////////////////////////////////////////////
        #region DynamicWebImage

        internal override Image CreateCacheImage()
        {
            // The cached image is rendered at the control's current pixel size.
            return ToImage();
        }
        
        #endregion

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ControlBaseManager Manager
        {
            get
            {
                return m_manager;
            }
        }

        private ControlBaseManager ControlBaseManager
        {
            get
            {
                 // If an override of CreateManager ever returns something that is not a
                 // ControlBaseManager, this yields null, and every property accessor would then
                 // fail.
                 return Manager as ControlBaseManager;
            }
        }

        private ControlBaseManager ControlElementManager
        {
            get
            {
                return ControlBaseManager;
            }
        }

        internal bool DesignModeInternal
        {
            get
            {
                return DesignMode;
            }
        }

        /// <summary>
        /// Gets the size of the image.
        /// </summary>
        private Size Size
        {
            get
            {
                // This is always measured in pixels, matching the Int32 interface width and
                // height.
                return new Size(PixelWidth, PixelHeight);
            }
        }
        #endregion

        #region Data Members

        //////////////////////////////////////////////////////////////////////////
        // Default Values
        //////////////////////////////////////////////////////////////////////////

        // The default font.
        private static readonly Font DefaultFont = new Font("Verdana", 8.25f);
        /// <summary>
        /// This string must describe the same font as DefaultFont, because designers use it for the
        /// DefaultValue attribute on Font.
        /// </summary>
        private const    String DefaultFontName = "Verdana, 8.25pt";
        
        // The default background color.
        private static readonly Color DefaultBackColor = Color.White;
        /// <summary>
        /// These names must match the default colours, because the DefaultValue attributes on
        /// BackColor and ForeColor are built from them.
        /// </summary>
        private const    String DefaultBackColorName = "White";

        // The default foreground color
        private static readonly Color DefaultForeColor = Color.Black;
        private const    String DefaultForeColorName = "Black";

        // The default caption background color.
        private static readonly Color DefaultCaptionBackColor = Color.Black;
        // The default caption foreground color.
        private static readonly Color DefaultCaptionForeColor = Color.White;

        // The default border color.
        private static readonly Color DefaultBorderColor = Color.Empty;

        // The default border style.
        private const BorderStyle DefaultBorderStyle = BorderStyle.None;
        
        // The default border width.
        private static readonly Unit DefaultBorderWidth = Unit.Pixel(0);
        
        // Manager for dealing with inherited functionality.
        private ControlBaseManager m_manager;

        // The list of event handlers.
        private EventHandlerList m_propertyChangedEvents = new EventHandlerList();
        
        //Manages the controlBase property model
        private WebControlBroker m_controlBroker = null;
        
        #endregion
    }
}
