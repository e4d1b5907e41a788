using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design;

/// <summary>
/// A static class containing the operator images for use with the Numeric breakpoint condition control.
/// </summary>
internal static class NumericBreakpointConditionOperatorImages
{
	#region Static  Fields

	private static PlatformImage _equalImage;
	private static PlatformImage _greaterThanImage;
	private static PlatformImage _greaterThanOrEqualImage;
	private static PlatformImage _lessThanImage;
	private static PlatformImage _lessThanOrEqualImage;
	private static PlatformImage _notEqualImage;
	private static NineGridData _circleFilledImageData;
	private static NineGridData _circleOpenImageData;

	#endregion Static  Fields

	#region Properties

	/// <summary>
	/// Gets the image data for the inclusive number line circle
	/// </summary>
	private static NineGridData CircleFilledImageData
	{
		get
		{
			// Images are loaded lazily on first use and then cached for the lifetime of the
			// process.
			return _circleFilledImageData ?? (_circleFilledImageData = LoadCircleImage(@"Resources/Debugging/NumericLineCircleFilled.xml"));
		}
	}

	/// <summary>
	/// Gets the image data for the non-inclusive number line circle
	/// </summary>
	private static NineGridData CircleOpenImageData
	{
		get
		{
			return _circleOpenImageData ?? (_circleOpenImageData = LoadCircleImage(@"Resources/Debugging/NumericLineCircleOpen.xml"));
		}
	}

	/// <summary>
	/// Gets the image size of a number line circle image
	/// </summary>
	public static SMSize CircleImageSize
	{
		// The filled image's size is also used for the open circle, so both circle resources must
		// share one size.
		get { return CircleFilledImageData.ImageSize; }
	}

	#endregion Properties

	#region Public Functions

	/// <summary>
	/// Loads image data corresponding to the supplied circle state
	/// </summary>
	/// <param name="circleState">The line circle state to load image data for</param>
	/// <returns>A nine grid data object corresponding to the supplied circle state</returns>
	public static NineGridData GetCircleImageData(NumericLineCircleState circleState)
	{
		// Any state other than inclusive or exclusive returns null, and then no circle is drawn.
		if (circleState == NumericLineCircleState.Inclusive)
		{
			return CircleFilledImageData;
		}
		if (circleState == NumericLineCircleState.Exclusive)
		{
			return CircleOpenImageData;
		}
		return null;
	}

	/// <summary>
	/// Loads a small image corresponding to the supplied NumericComparisonOperator enum value
	/// </summary>
	/// <param name="comparisonOperator">The operator to load an image for.</param>
	/// <returns>A platform image corresponding to the supplied operator.  Returns null if the value is not supported</returns>
	public static PlatformImage LoadSmallImage(NumericComparisonOperator comparisonOperator)
	{
		// Each operator image is loaded once on first request and cached in its field; an
		// unsupported operator returns null.
		switch (comparisonOperator)
		{
			case NumericComparisonOperator.Equal:
				if (_equalImage == default(ImageSource))
				{
					_equalImage = LoadImage(@"Resources/Debugging/Equal.xml");
				}
				return _equalImage;

			case NumericComparisonOperator.GreaterThan:
				if (_greaterThanImage == default(ImageSource))
				{
					_greaterThanImage = LoadImage(@"Resources/Debugging/Greater.xml");
				}
				return _greaterThanImage;

			case NumericComparisonOperator.GreaterThanOrEqual:
				if (_greaterThanOrEqualImage == default(ImageSource))
				{
					_greaterThanOrEqualImage = LoadImage(@"Resources/Debugging/GreaterEqual.xml");
				}
				return _greaterThanOrEqualImage;

			case NumericComparisonOperator.LessThan:
				if (_lessThanImage == default(ImageSource))
				{
					_lessThanImage = LoadImage(@"Resources/Debugging/Less.xml");
				}
				return _lessThanImage;

			case NumericComparisonOperator.LessThanOrEqual:
				if (_lessThanOrEqualImage == default(ImageSource))
				{
					_lessThanOrEqualImage = LoadImage(@"Resources/Debugging/LessEqual.xml");
				}
				return _lessThanOrEqualImage;

			case NumericComparisonOperator.NotEqual:
				if (_notEqualImage == default(ImageSource))
				{
					_notEqualImage = LoadImage(@"Resources/Debugging/NotEqual.xml");
				}
				return _notEqualImage;
		}
		return null;
	}
	#endregion Public Functions

	#region Private Functions

	/// <summary>
	/// Loads the supplied relative path immage from the breakpoint condition images resource base
	/// </summary>
	private static PlatformImage LoadImage(string path)
	{
		// Resources are resolved relative to the assembly of DebuggingItemViewModel.
		return ResourceHelpers.LoadImage(typeof(DebuggingItemViewModel), path);
	}

	/// <summary>
	/// Loads an immage as a NineGridData object with the supplied resource path
	/// </summary>
	private static NineGridData LoadCircleImage(string resourcePath)
	{
		return new NineGridData
		{
			VectorSource = NineGridParsing.LoadVectorImage(typeof(DebuggingItemViewModel), resourcePath)
		};
	}
	#endregion Private Functions
}
