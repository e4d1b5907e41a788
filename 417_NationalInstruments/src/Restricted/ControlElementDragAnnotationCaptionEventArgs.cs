using System;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides data for the OnBeforeDragAnnotationCaption event of a <see cref="ControlElement"/>.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class ControlElementDragAnnotationCaptionEventArgs : ControlElementEventArgs
	{
		/// <summary>
		/// This second copy of the element is separate from the base field. Annotation reads this
		/// copy while Element reads the base copy; both get the same constructor argument.
		/// </summary>
		private ControlElement element;
		/// <summary>
		/// The offsets are floats in pixels and can be negative or zero; they are not checked.
		/// </summary>
		private float xOffset;
		private float yOffset;
		/// <summary>
		/// Cancel starts out false unless the five-argument constructor is used, and a handler can
		/// change it.
		/// </summary>
		private bool cancelled;
		private NationalInstruments.UI.Action action;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementDragAnnotationCaptionEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		/// <param name="xOffset">
		/// The pixel difference in the horizontal direction between the user's mouse and the 
		/// location of the annotation caption, measured from the nearest caption edge.
		/// </param>
		/// <param name="yOffset">
		/// The pixel difference in the vertical direction between the user's mouse and the 
		/// location of the annotation caption, measured from the nearest caption edge.
		/// </param>
		/// <param name="action">
		/// The action that initiated the event.
		/// </param>
		public ControlElementDragAnnotationCaptionEventArgs(ControlElement element, float xOffset, float yOffset, NationalInstruments.UI.Action action)
            : this(element, xOffset, yOffset, action, false)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementDragAnnotationCaptionEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		/// <param name="xOffset">
		/// The pixel difference in the horizontal direction between the user's mouse and the 
		/// location of the annotation caption, measured from the nearest caption edge.
		/// </param>
		/// <param name="yOffset">
		/// The pixel difference in the vertical direction between the user's mouse and the 
		/// location of the annotation caption, measured from the nearest caption edge.
		/// </param>
		/// <param name="action">
		/// The action that initiated the event.
		/// </param>
		/// <param name="cancel">
		/// If <b>true</b>, the action that initiated the event should be cancelled.
		/// </param>
		public ControlElementDragAnnotationCaptionEventArgs(ControlElement element, float xOffset, float yOffset, NationalInstruments.UI.Action action, bool cancel)
            : base(element)
		{
			// Both this field and base.Element hold the same reference. Changing one of them alone
			// would make Annotation and Element return different objects.
			this.element = element;
			this.xOffset = xOffset;
			this.yOffset = yOffset;
			this.cancelled = cancel;
			this.action = action;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="ControlElement"/> for which to provide data.
		/// </summary>
		public ControlElement Annotation { get { return this.element; } }

		/// <summary>
		/// Gets the pixel difference in the horizontal direction between the user's mouse and the location of the annotation caption, measured from the nearest caption edge.
		/// </summary>
		public float XOffset { get { return this.xOffset; } }

		/// <summary>
		/// Gets the pixel difference in the vertical direction between the user's mouse and the location of the annotation caption, measured from the nearest caption edge.
		/// </summary>
		public float YOffset { get { return this.yOffset; } }

		/// <summary>
		/// Gets or sets a value indicating that the action that initiated the event should be cancelled.
		/// </summary>
		public bool Cancel { get { return this.cancelled; } set { this.cancelled = value; } }

		/// <summary>
		/// Gets the action that initiated the event.
		/// </summary>
		public NationalInstruments.UI.Action Action { get { return this.action; } }
		#endregion
	}
}
