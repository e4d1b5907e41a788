using System;

namespace NationalInstruments.Controls.Internal
{
	internal static class ObserverConstants
	{
		#region Fields

		/// <summary>
		/// Common dependency properties for all plots
		/// </summary>
		private static String[] _plotBaseProperties;

		private static String[] _renderablePlotProperties;
		
		private static String[] _defaultRenderablePlotProperties;

		/// <summary>
		/// All properties of the CartesianPlot
		/// </summary>
		private static String[] _cartesianPlotProperties;
		
		/// <summary>
		/// Properties of cartesian plots that have the property IsValueChanges=false
		/// </summary>
		private static String[] _defaultCartesianPlotProperties;
		
		/// <summary>
		/// Cartesian scale properties
		/// </summary>
		private static String[] _cartesianScaleProperties;
		
		/// <summary>
		/// Polar and Smith scales properties
		/// </summary>
		private static String[] _nonCartesianScaleProperties;
		
		/// <summary>
		/// Digital axis properites.
		/// </summary>
		private static String[] _digitalAxisProperties;
		
		/// <summary>
		/// Mixed plot properties
		/// </summary>
		private static String[] _mixedPlotProperties;
		
		/// <summary>
		/// Properties of mixed plots that have the property IsValueChanges=false
		/// </summary>
		private static String[] _defaultMixedPlotProperties;
		
		/// <summary>
		/// Color scales properties
		/// </summary>
		private static String[] _colorScaleProperties;
		#endregion
		
		#region Properties
		/// <summary>
		/// Common plot properties
		/// </summary>
		public static String[] PlotBaseProperties
		{
			// The first two entries of CartesianPlotProperties, "Index" and "Visibility";
			// reordering that array changes this subset.
			get { return _plotBaseProperties ?? (_plotBaseProperties = GetPropertySubset(CartesianPlotProperties, 0, 2)); }
		}
		
		public static String[] RenderablePlotProperties
		{
			// The first four entries of CartesianPlotProperties, from "Index" through "ZIndex",
			// leaving out the two scale properties.
			get { return _renderablePlotProperties ?? (_renderablePlotProperties = GetPropertySubset(CartesianPlotProperties, 0, 4)); }
		}
		
		public static String[] DefaultRenderablePlotProperties
		{
			// RenderablePlotProperties without its first entry, "Index": Visibility,
			// ActualRenderer and ZIndex.
			get { return _defaultRenderablePlotProperties ?? (_defaultRenderablePlotProperties = GetDefaultProperties(RenderablePlotProperties)); }
		}
		
		/// <summary>
		/// All properties of CartesianPlot
		/// </summary>
		public static String[] CartesianPlotProperties
		{
			// Order matters: PlotBaseProperties and RenderablePlotProperties take leading slices
			// of this array, and the Default lists drop element 0.
			get { return _cartesianPlotProperties ?? (_cartesianPlotProperties = new String[]{ "Index", "Visibility", "ActualRenderer", "ZIndex", "HorizontalScale", "VerticalScale" }); }
		}
		
		/// <summary>
		/// Properties of cartesian plots that have the property IsValueChanges=false
		/// </summary>
		public static String[] DefaultCartesianPlotProperties
		{
			// Every CartesianPlotProperties entry except "Index", so five names.
			get { return _defaultCartesianPlotProperties ?? (_defaultCartesianPlotProperties = GetDefaultProperties(CartesianPlotProperties)); }
		}
		
		/// <summary>
		/// Cartesian scale properties
		/// </summary>
		public static String[] CartesianScaleProperties
		{
			get { return _cartesianScaleProperties ?? (_cartesianScaleProperties = new String[] { "Adjuster", "Visibility", "Location", "Orientation" }); }
		}
		
		/// <summary>
		/// Polar and Smith scales properties
		/// </summary>
		public static String[] NonCartesianScaleProperties
		{
			// Every CartesianScaleProperties entry but the last, so "Orientation" is left out; it
			// must stay last for this to hold.
			get { return _nonCartesianScaleProperties ?? (_nonCartesianScaleProperties = GetPropertySubset(CartesianScaleProperties, 0, CartesianScaleProperties.Length - 1)); }
		}
		
		/// <summary>
		/// Digital axis properites.
		/// </summary>
		public static String[] DigitalAxisProperties
		{
			get { return _digitalAxisProperties ?? (_digitalAxisProperties = new String[] { "Visibility", "ScaleMode" }); }
		}
		
		/// <summary>
		/// Mixed plot properties
		/// </summary>
		public static String[] MixedPlotProperties
		{
			get { return _mixedPlotProperties ?? (_mixedPlotProperties = new String[] { "Index", "ActualPlot" }); }
		}
		
		/// <summary>
		/// Properties of mixed plots that have the property IsValueChanges=false
		/// </summary>
		public static String[] DefaultMixedPlotProperties
		{
			// MixedPlotProperties without "Index", leaving only "ActualPlot".
			get { return _defaultMixedPlotProperties ?? (_defaultMixedPlotProperties = GetDefaultProperties(MixedPlotProperties)); }
		}
		
		/// <summary>
		/// Color scales properties
		/// </summary>
		public static String[] ColorScaleProperties
		{
			get { return _colorScaleProperties ?? (_colorScaleProperties = new String[] { "Adjuster", "HighColor", "LowColor" }); }
		}
		#endregion
		
		#region Utility
		/// <summary>
		/// Drops element 0 and keeps the rest; every list passed here starts with "Index". An empty
		/// input gives a count of -1 and the array allocation throws.
		/// </summary>
		private static String[] GetDefaultProperties(String[] standardProperties)
		{
			var count = standardProperties.Length - 1;
			return GetPropertySubset(standardProperties, 1, count);
		}

		/// <summary>
		/// Returns a new array each time it is called, but the callers cache the result, so each
		/// getter copies only on first use. Each getter caches without locking, so concurrent first
		/// reads may build the array twice.
		/// </summary>
		private static String[] GetPropertySubset(String[] properties, Int32 offset, Int32 count)
		{
			var arr = new String[count];
			Array.Copy(properties, offset, arr, 0, count);
			return arr;
		}
		#endregion
		
		/// <summary>
		/// Shared marker object; observers compare against this reference identity, never its
		/// contents.
		/// </summary>
		public static readonly Object AllPlotsChangingSentinel = new Object();
	}
}
