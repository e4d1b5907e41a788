using System;
using System.Drawing;
using NationalInstruments.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Represents a caption for a <see cref="CompositeChildModel"/>.
    /// </summary>
    internal class CaptionElement : ControlElement
    {

        #region Data
        // The Text value cannot be null.
        private const string DefaultText = "";
        private const CaptionPosition DefaultPosition = CaptionPosition.Top;
        private const VerticalCaptionOrientation DefaultCaptionVerticalOrientation = VerticalCaptionOrientation.TopToBottom;
        private const VerticalCaptionOrientation DefaultRightCaptionVerticalOrientation = VerticalCaptionOrientation.TopToBottom;
        private const VerticalCaptionOrientation DefaultLeftCaptionVerticalOrientation = VerticalCaptionOrientation.BottomToTop;
        
        /// <summary>
        /// Never null; setters and constructors replace null with DefaultText.
        /// </summary>
        private string text;
		private CaptionPosition position;
		private VerticalCaptionOrientation captionVerticalOrientation;
        #endregion

        #region Static

        public static readonly PropertyKey PropertyText = new PropertyKey("Text");
        public static readonly PropertyKey PropertyPosition = new PropertyKey("Position");
        public static readonly PropertyKey PropertyCaptionVerticalOrientation = new PropertyKey("CaptionVerticalOrientation");
        #endregion
        
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptionElement"/> class.
        /// </summary>
        public CaptionElement()
            : this(CaptionElement.DefaultText, CaptionPosition.Top)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptionElement"/> class.
        /// </summary>
		/// <param name="text">Initial <see cref="CaptionElement.Text"/> value.</param>
		/// <param name="position">Initial <see cref="CaptionElement.Position"/> value.</param>
		public CaptionElement(string text, CaptionPosition position)
            :this(text, position, VerticalCaptionOrientation.TopToBottom)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CaptionElement"/> class.
        /// </summary>
        /// <param name="text">Initial <see cref="CaptionElement.Text"/> value.</param>
        /// <param name="position">Initial <see cref="CaptionElement.Position"/> value.</param>
        /// <param name="captionVerticalOrientation">Initial <see cref="CaptionElement.CaptionVerticalOrientation"/> value.</param>
        public CaptionElement(string text, CaptionPosition position, VerticalCaptionOrientation captionVerticalOrientation)
        {
            // Events stay locked during setup so the initial property assignments raise no
            // notifications.
            using (GenericScope.CreateEventLockScope(this.Events))
            {
                this.DrawPhases = DrawPhases.Border | DrawPhases.Background | DrawPhases.BackgroundImage | DrawPhases.Foreground;
                this.PreDrawEventPhase = DrawEventPhase.BackgroundImage;
                this.text = text == null ? CaptionElement.DefaultText : text;
                this.position = position;
                this.captionVerticalOrientation = captionVerticalOrientation;
            }
        }
        #endregion

        #region Public Interface

        /// <summary>
        /// Gets or sets the string displayed in the element.
        /// </summary>
        public virtual string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                // A null value compares unequal to the stored text, but it is still stored as
                // DefaultText.
                if (this.text != value)
                {
                    this.text = value == null ? CaptionElement.DefaultText : value;
                    this.OnPropertyChanged(CaptionElement.PropertyText);
                    this.OnLayoutChanged();
                }
            }
        }

        /// <summary>
        /// The position of this caption relative to the associated component.
        /// For example, <see cref="CaptionPosition.Top"/> would be above the component.
        /// </summary>
        [Layout(LayoutImpact.LayoutChanged)]
		public virtual CaptionPosition Position
		{
			get
			{
				return this.position;
			}
			set
			{
				if (this.position != value)
				{
					this.position = value;
					this.OnPropertyChanged(CaptionElement.PropertyPosition);
					this.OnLayoutChanged();
				}
			}
		}

        /// <summary>
        /// Used to set the orientation of the caption text when either Left or Right position has been selected.
        /// </summary>
		public virtual VerticalCaptionOrientation CaptionVerticalOrientation
		{
			get
			{
				return this.captionVerticalOrientation;
			}
			set
			{
				if (this.captionVerticalOrientation != value)
				{
					this.captionVerticalOrientation = value;
					this.OnPropertyChanged(CaptionElement.PropertyCaptionVerticalOrientation);

                    // Orientation only affects drawing for the left and right positions, so other
                    // positions skip the repaint.
                    if (this.Position == CaptionPosition.Right || this.Position == CaptionPosition.Left)
                    {
                        this.OnAppearanceChanged();
                    }
                }
			}
        }

        #endregion


        #region Virtual Method Overrides

		/// <summary>
		/// Creates a cloned shallow copy.
		/// </summary>
        protected override ControlElement CreateClone()
        {
            return new CaptionElement();
        }

		/// <summary>
		/// Copies the current instance properties to the specified clone.
		/// </summary>
		/// <param name="clone">Cloned shallow copy</param>
        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);

            CaptionElement cloneElement = clone as CaptionElement;
			// HACK - This probably shouldn't be needed, but null Text was crashing
			if (this.text != null)
			{
				cloneElement.text = this.text;
			}
			cloneElement.position = this.position;
			cloneElement.captionVerticalOrientation = this.captionVerticalOrientation;
		}

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Moving the caption to the left or right resets the orientation to that side's
            // default. This also overwrites any orientation set earlier.
            if (e.PropertyKey == PropertyPosition)
            {
                if (this.Position == CaptionPosition.Left)
                {
                    this.CaptionVerticalOrientation = VerticalCaptionOrientation.BottomToTop;
                }
                else if (this.Position == CaptionPosition.Right)
                {
                    this.CaptionVerticalOrientation = VerticalCaptionOrientation.TopToBottom;
                }
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Gets a value indicating whether the property should be
        /// included in design-time code generation.
        /// </summary>
        /// <param name="propertyKey">Key used to access the property.</param>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == CaptionElement.PropertyText)
            {
				return this.Text != CaptionElement.DefaultText;
            }
            else if (propertyKey == CaptionElement.PropertyPosition)
            {
				return Position != CaptionPosition.Top;
            }
            else if (propertyKey == CaptionElement.PropertyCaptionVerticalOrientation)
            {
                // The default depends on position, matching the orientation that OnPropertyChanged
                // assigns.
                switch (this.Position)
                {
                    case CaptionPosition.Left:
                        return this.CaptionVerticalOrientation != VerticalCaptionOrientation.BottomToTop;
                    case CaptionPosition.Right:
                        return this.CaptionVerticalOrientation != VerticalCaptionOrientation.TopToBottom; 
                    default:
                        return this.CaptionVerticalOrientation != VerticalCaptionOrientation.TopToBottom;
                }
            }
            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the value as a member of a parent ModelElement
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
			if (propertyKey == CaptionElement.PropertyText)
            {
                this.Text = CaptionElement.DefaultText;
            }
            else if (propertyKey == CaptionElement.PropertyPosition)
            {
				Position = CaptionPosition.Top;
            }
            else if (propertyKey == CaptionElement.PropertyCaptionVerticalOrientation)
            {
                switch (this.Position)
                {
                    case CaptionPosition.Left:
                        this.CaptionVerticalOrientation = VerticalCaptionOrientation.BottomToTop;
                        break;
                    case CaptionPosition.Right:
                        this.CaptionVerticalOrientation = VerticalCaptionOrientation.TopToBottom;
                        break;
                    default:
                        this.CaptionVerticalOrientation = VerticalCaptionOrientation.TopToBottom;
                        break;
                }
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }

        /// <summary>
        /// <see cref="ControlElement.DrawForeground"/>
        /// </summary>
		protected override void DrawForeground(ComponentDrawArgsInternal args)
        {
            if (this.Visible)
            {
                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;

                GraphicsInternal.DrawCaptionText(this.Text, this.Position,CaptionVerticalOrientation, graphics, this.Font, this.ForeColor, bounds);
            }
        }

        /// <summary>
        /// Gets a <see cref="Size"/> value that represents the
        /// preferred size of the element.
        /// </summary>
        /// <param name="layoutArgs"><see cref="LayoutArgs"/> value that
        /// specifies the tools for measuring and layout</param>
        /// <returns><see cref="Size"/> value that represents the
        /// preferred size of the control.
        /// </returns>
		internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
        {
            Size size = GraphicsInternal.GetCaptionSize(layoutArgs.Graphics, this.Text, this.Font, this.Position);
			Size result = Size.Empty;
            // An empty measured size gives Size.Empty. For other sizes, the side along the edge
            // takes the client width or height when that is nonzero.
            if (size != Size.Empty)
            {
                switch (this.Position)
                {
                    case CaptionPosition.Top:
                    case CaptionPosition.Bottom:
						result = new Size(
                            layoutArgs.ClientRectangle.Width == 0 ? size.Width : layoutArgs.ClientRectangle.Width,
                            size.Height);
						break;
					case CaptionPosition.Left:
                    case CaptionPosition.Right:
						result = new Size(
                            size.Width,
                            layoutArgs.ClientRectangle.Height == 0 ? size.Height : layoutArgs.ClientRectangle.Height);
						break;
                }
			}
			return result;
        }

        /// <summary>
        /// <see cref="ControlElement.PreDraw"/>
        /// </summary>
		protected override bool PreDraw(ComponentDrawArgsInternal args)
        {
            bool result = false;

            if (this.Visible)
            {
                result = this.InternalPreDraw(args);
            }
            else
            {
                result = base.PreDraw(args);
            }

            return result;
        }

        /// <summary>
        /// <see cref="ControlElement.PostDraw"/>
        /// </summary>
		protected override void PostDraw(ComponentDrawArgsInternal args)
        {
            if (this.Visible)
            {
                this.InternalPostDraw(args);
            }
        }
        #endregion
    }
}
