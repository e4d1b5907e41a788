using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>Represents an object that specifies how a control renders, measures, and arranges its content.</summary>
	public static class ControlConfiguration
	{
		// ControlConfiguration Attached Properties
		
		/// <summary>Registers a dependency property as backing store for the PreferSeparateVisuals attached property.</summary>
		public static readonly DependencyProperty PreferSeparateVisualsProperty = DependencyProperty.RegisterAttached(
			"PreferSeparateVisuals", typeof(bool?), typeof(ControlConfiguration), new PropertyMetadata(null));

		/// <summary>Registers a dependency property as backing store for the PreferSourceDataValues attached property.</summary>
		public static readonly DependencyProperty PreferSourceDataValuesProperty = DependencyProperty.RegisterAttached(
			"PreferSourceDataValues", typeof(bool?), typeof(ControlConfiguration), new PropertyMetadata(null, PreferSourceDataValuesChanged));
		
		/// <summary>Returns the value of the PreferSeparateVisuals attached property.</summary>
		/// <param name="element">The object to assign the property value to.</param>
		/// <returns>Value of PreferSeparateVisuals.</returns>
		public static bool? GetPreferSeparateVisuals(ScaleDivisions element)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			return (bool?)element.GetValue(PreferSeparateVisualsProperty);
		}
		
		/// <summary>Sets the value of the PreferSeparateVisuals attached property.</summary>
		/// <param name="element">The object to assign the property value to.</param>
		/// <param name="value">The value to assign to the attached property.</param>
		public static void SetPreferSeparateVisuals(ScaleDivisions element, bool? value)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			element.SetValue(PreferSeparateVisualsProperty, value);
		}

		/// <summary>Returns the value of the PreferSourceDataValues attached property.</summary>
		/// <param name="element">The object to assign the property value to.</param>
		/// <returns>Value of PreferSourceDataValues.</returns>
		public static bool? GetPreferSourceDataValues(DependencyObject element)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			return (bool?)element.GetValue(PreferSourceDataValuesProperty);
		}
		
		/// <summary>Sets the value of the PreferSourceDataValues attached property.</summary>
		/// <param name="element">The object to assign the property value to.</param>
		/// <param name="value">The value to assign to the attached property.</param>
		public static void SetPreferSourceDataValues(DependencyObject element, bool? value)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			element.SetValue(PreferSourceDataValuesProperty, value);
		}

		/// <summary>
		/// With no explicit preference, a solid color brush is drawn in one pass and any other
		/// brush gets separate visuals. For example, null with a SolidColorBrush gives false, and
		/// null with a gradient brush gives true.
		/// </summary>
		internal static bool UseSeparateVisuals(bool? preferSeparateVisuals, Brush visualBrush)
		{
			return preferSeparateVisuals ?? !(visualBrush is SolidColorBrush);
		}

		/// <summary>Determines if separate visuals are used.</summary>
		/// <param name="divisions">The Scale Divisions control.</param>
		/// <param name="visualBrush">The brush used to populate the visuals.</param>
		/// <returns>True if the separate visuals are used, false otherwise.</returns>
		public static bool UseSeparateVisuals(ScaleDivisions divisions, Brush visualBrush)
		{
			// The preference is read from the divisions element itself, so only an explicit true
			// or false overrides the brush-based default.
			return UseSeparateVisuals(GetPreferSeparateVisuals(divisions), visualBrush);
		}

		internal static object TryGetSourceDataStart(object context)
		{
			ISourceDataProvider sourceDataProvider;
			// A context that cannot be unwrapped to a source data provider yields null, which
			// callers treat as "no source data".
			if (!Proxy.TryUnwrapTo(context, out sourceDataProvider))
			{
				return null;
			}
			return sourceDataProvider.TryGetSourceDataStart();
		}
		
		private static bool GetPresenterPreferSourceDataValues(ValuePresenter presenter)
		{
			// An unset presenter preference defaults to true, so the presenter opts in unless it
			// is explicitly told not to.
			return presenter.GetValueOrDefault(GetPreferSourceDataValues) ?? true;
		}

		private static bool GetContextPreferSourceDataValues(object context)
		{
			DependencyObject dependencyObject;
			// The unwrap result is ignored, so a context that is not a DependencyObject leaves the
			// variable null and falls back to the null-context rule below.
			Proxy.TryUnwrapTo(context, out dependencyObject);
			// Without an explicit setting, source data is preferred only when a context exists.
			return dependencyObject.GetValueOrDefault(GetPreferSourceDataValues) ?? (context != null);
		}

		/// <summary>Determines if source data values is preferred to fast values.</summary>
		/// <param name="presenter">The Value Presenter control.</param>
		/// <param name="args">The value presenter arguments.</param>
		/// <param name="sourceDataStart">
		/// Data saved from last presentation. When this method returns, contains source data or null depending on the value of the return.</param>
		/// <returns>True if source data values is preferred to fast values, false otherwise.</returns>
		[SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Purpose of method is to return value of unknown type.")]
		public static bool TryGetSourceDataStart(ValuePresenter presenter, ValuePresenterArgs args, out object sourceDataStart)
		{
			// Only args is guarded here; presenter is passed straight on to the presenter lookup.
			DalneLix.NotNull(DalneLix.GuardParam(args, "args"));
			// Both the presenter and the context must prefer source data, so either one can veto
			// it.
			var preferSourceData = GetPresenterPreferSourceDataValues(presenter) && GetContextPreferSourceDataValues(args.Context);
			// A null start means either source data is not wanted or the provider has none, and
			// both cases report false.
			sourceDataStart = preferSourceData ? TryGetSourceDataStart(args.Context) : null;
			return sourceDataStart != null;
		}
		
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static ControlConfiguration()
		{
		}

		private static void PreferSourceDataValuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Only scales are notified; setting this property on other elements just stores the
			// value.
			var scale = d as IScale;
			if (scale != null)
			{
				var args = new PropertyChangedEventArgs(PreferSourceDataValuesProperty.Name);
				scale.OnInvalidated(args);
			}
		}
	}
}
