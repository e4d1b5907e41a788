using System;

namespace NationalInstruments.Restricted
{
	// The event handler delegates of the events whose arguments this assembly declares (written new: their
	// declarations stand nowhere in the tree; the events and their callers give the signatures).
	public delegate void AfterChangeNumericControlValueEventHandler(object sender, AfterChangeNumericControlValueEventArgs e);

	public delegate void AmbientValueRequestedEventHandler(object sender, AmbientValueRequestedEventArgs e);

	public delegate void AppearanceChangedEventHandler(object sender, AppearanceChangedEventArgs e);

	public delegate void BeforeChangeNumericControlValueEventHandler(object sender, BeforeChangeNumericControlValueEventArgs e);

	public delegate void ControlElementEventHandler(object sender, ControlElementEventArgs e);

	public delegate void ControlElementActionCancelEventHandler(object sender, ControlElementActionCancelEventArgs e);

	public delegate void ControlElementCursorMoveEventHandler(object sender, ControlElementCursorMoveEventArgs e);

	public delegate void ControlElementDragAnnotationCaptionEventHandler(object sender, ControlElementDragAnnotationCaptionEventArgs e);

	public delegate void ControlElementDrawEventHandler(object sender, ControlElementDrawEventArgs e);

	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

	/// <summary>Called when the property a control registered it under changes (the controls keep one a property key).</summary>
	public delegate void PropertyChangedNotificationHandler(EventArgs e);
}
