using NationalInstruments.Restricted;
using NationalInstruments;
using NationalInstruments.UI;
using System.Drawing;


namespace NationalInstruments.UI.Internal
{
	internal class AxisCaptionElement : CaptionElement
	{
		/// <summary>
		/// Specifies the default value for the <see cref="VerticalCaptionOrientation"/> property.
		/// </summary>
		private const VerticalCaptionOrientation DefaultVerticalCaptionOrientation = VerticalCaptionOrientation.BottomToTop;

		private VerticalCaptionOrientation _verticalCaptionOrientation;

		/// <summary>
		/// Initializes a new instance of the <see cref="AxisCaptionElement"/> class.
		/// </summary>
		public AxisCaptionElement()
		{
			_verticalCaptionOrientation = DefaultVerticalCaptionOrientation;
		}

		/// <summary>
		/// Specifies the key for the <see cref="VerticalCaptionOrientation"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyVerticalCaptionOrientation = 
			new	PropertyKey("VerticalCaptionOrientation");

		#region VerticalCaptionOrientation Property

			/// <summary>
		/// Gets or sets the vertical caption orientation.
		/// </summary>
		/// <value>
		/// The vertical caption orientation. The default value is a value with 
		/// type <see cref="VerticalCaptionOrientation"/> 
		/// and initialized to VerticalCaptionOrientation.BottomToTop.
		/// </value>
		/// <seealso cref="VerticalCaptionOrientation"/>
		public VerticalCaptionOrientation VerticalCaptionOrientation
		{
			get
			{
				return _verticalCaptionOrientation;
			}
			set
			{
				// Assigning the current value again is ignored, so no change notice or redraw
				// fires.
				if (_verticalCaptionOrientation != value)
				{
					_verticalCaptionOrientation = value;
					// The change notice is raised before the redraw request, so listeners already
					// see the new value when the appearance update runs.
					OnPropertyChanged(PropertyVerticalCaptionOrientation);
					OnAppearanceChanged();
				}
			}
		}
		#endregion

		#region Override

		/// <summary>
		/// Returns a value indicating whether to serialize the current value of the specified property. 
		/// If the property state should be serialized, true; otherwise, false.
		/// </summary>
		/// <param name="propertyKey">
		/// A key that refers to the property to check.
		/// </param>
		/// <returns>
		/// <c>true</c> to indicate the property state should be serialized; otherwise, <c>false</c>.
		/// </returns>
		public override bool ShouldSerializeValue(object propertyKey)
		{
			// The key is compared by reference, so only the static
			// PropertyVerticalCaptionOrientation instance matches; any other key goes to the base
			// class.
			if(propertyKey == PropertyVerticalCaptionOrientation)
			{
				// Only a value other than BottomToTop is persisted, so a designer file that omits
				// this property still loads as BottomToTop; changing the default constant changes
				// how older saved forms read.
				return this.VerticalCaptionOrientation != DefaultVerticalCaptionOrientation;
			}
			else
			{
				return base.ShouldSerializeValue (propertyKey);
			}
		}

		/// <summary>
		/// Resets the property of the element to its default values.
		/// </summary>
		/// <param name="propertyKey">
		/// The key of the property that is reset.
		/// </param>
		public override void ResetValue(object propertyKey)
		{
			if(propertyKey == PropertyVerticalCaptionOrientation)
			{
				// Goes through the property setter so a reset raises the same change notice and
				// redraw as a user edit, and does nothing when the value is already the default.
				this.VerticalCaptionOrientation = DefaultVerticalCaptionOrientation;
			}
			else
			{
				base.ResetValue (propertyKey) ;
			}
		}
        #endregion


        #region DrawForeground Method

        /// <summary>
        /// Draws the foreground of the element.
        /// </summary>
        /// <param name="args">
        /// <see cref="ComponentDrawArgsInternal"/> instance containing the event data.
        /// </param>
        protected override void DrawForeground(ComponentDrawArgsInternal args)
        {
			// A hidden element draws nothing, though its text and orientation are kept.
			if(this.Visible)
			{
				Graphics graphics = args.Graphics;
				Rectangle clipRectangle = args.Bounds;

				GraphicsInternal.DrawCaptionText(
					Text, 
					Position, 
					VerticalCaptionOrientation,
					graphics,
					Font, 
					ForeColor, 
					clipRectangle);
			}
        }
        #endregion
	}
}
