/*
 * Slide pointer element. Its constructor applies three defaults (pointer color, drag-and-snap
 * interaction mode and a raised rounded-grip 3D style) inside a scope created over Events.
 * ShouldSerializeValue and ResetValue test the same three property keys against the same default
 * fields, so a default changed in one field stays consistent across both. Any other key goes to
 * the base class.
 */
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.Design;

namespace NationalInstruments.UI.Internal
{
	internal class SlideElement : LinearNumericPointerElement
	{
		private const LinearNumericPointerInteractionModes defaultInteractionMode = LinearNumericPointerInteractionModes.DragPointer | LinearNumericPointerInteractionModes.SnapPointer;
		private static readonly Color defaultPointerColor = SystemColors.Window;
		private static readonly SlideStyle defaultSlideStyle = SlideStyle.RaisedWithRoundedGrip3D;

		public SlideElement(ISlide slide)
			: base(slide)
		{
			using (GenericScope.CreateEventLockScope(Events))
			{
				this.PointerColor = defaultPointerColor;
				this.InteractionMode = defaultInteractionMode;
				this.SlideStyle = defaultSlideStyle;
			}
		}

		protected override ControlElement CreateClone()
		{
			// The clone is built without a slide, so null goes to the base constructor.
			return new SlideElement(null);
		}

		#region Public Non-Static

		public SlideStyle SlideStyle
		{
			get
			{
				// Yields null when the current Style is not a SlideStyle.
				return this.Style as SlideStyle;
			}
			set
			{
				this.Style = value;
			}
		}

		#endregion Public Non-Static

		#region Default value tester and reset methods

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyPointerColor)
			{
				return this.PointerColor != defaultPointerColor;
			}
			if (propertyKey == PropertyInteractionMode)
			{
				return this.InteractionMode != defaultInteractionMode;
			}
			if (propertyKey == PropertyStyle)
			{
				return this.SlideStyle != defaultSlideStyle;
			}
			return base.ShouldSerializeValue (propertyKey);
		}
		
		/// <summary>
		/// Each handled key returns right after its default is restored, so base.ResetValue runs
		/// only for other keys.
		/// </summary>
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyPointerColor)
			{
				this.PointerColor = defaultPointerColor;
				return;
			}
			if (propertyKey == PropertyInteractionMode)
			{
				this.InteractionMode = defaultInteractionMode;
				return;
			}
			if (propertyKey == PropertyStyle)
			{
				this.SlideStyle = defaultSlideStyle;
				return;
			}
			base.ResetValue(propertyKey);
		}
		#endregion Default value tester and reset methods
	}
}
