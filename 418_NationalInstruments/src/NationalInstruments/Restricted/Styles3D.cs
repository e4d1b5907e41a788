using yl;


namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Each member picks the pointer picture that DrawSlidePointer draws; Bottom maps to SliderT23D
	/// and Left to LabSliderT3D.
	/// </summary>
	public enum SlidePointerStyle3D
	{
		/// <summary>
		/// Picture for slider with pointer pointing to the left.
		/// </summary>
		Left,

		/// <summary>
		/// Picture for slider with pointer pointing to the bottom.
		/// </summary>
		Bottom
	}

	/// <summary>
	/// The values 9 and 10 match RoundLED3D and SquareLED3D in PiccComponentWorks, so keep both
	/// enums in step when renumbering.
	/// </summary>
	public enum LedStyle3D
	{
		Round = 9,

		Square = 10
	}

	public enum MeterStyle3D
	{
		Top,

		Right,

		Bottom,

		Left
	}

	/// <summary>
	/// Each value matches the PiccComponentWorks member of the same widget, e.g. VerticalRocker =
	/// 22 is VerticalRocker3D and HorizontalToggle = 20 is HorizontalToggle3D.
	/// </summary>
	public enum SwitchStyle3D
	{
		/// <summary>
		/// Push button (circular).
		/// </summary>
		PushButton = 1,

		/// <summary>
		/// Horizontal style rocker.
		/// </summary>
		HorizontalRocker = 2,

		/// <summary>
		/// Vertical style rocker.
		/// </summary>
		VerticalRocker = 22,

		///<summary>
		/// Vertical toggle.
		///</summary>
		VerticalToggle = 3,

		/// <summary>
		/// Horizontal toggle.
		/// </summary>
		HorizontalToggle = 20,

		/// <summary>
		/// Horizontal slide switch.
		/// </summary>
		HorizontalSlide = 8,

		/// <summary>
		/// Vertical slide switch.
		/// </summary>
		VerticalSlide = 23
	}

	public enum ThermometerStyle3D
	{
		Top,

		FillArea,

		Bottom
	}
}
