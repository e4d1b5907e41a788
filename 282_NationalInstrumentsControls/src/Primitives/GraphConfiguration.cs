using System;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Provides controls for configuring a
	/// <see cref="LayeredGraph"/>
	/// .
	/// </summary>
	public static class GraphConfiguration
	{
		#region Drawing

		/// <summary>
		/// Default for the DrawVisualCacheSize attached property, in kilobytes, so 256 here means
		/// 256 KB rather than 256 bytes. The registration below rejects negative values, which
		/// leaves zero as the smallest accepted size.
		/// </summary>
		internal const int DefaultDrawVisualCacheSizeKilobytes = 256;

		/// <summary>
		/// Identifies the <see cref="DrawVisualCacheSize"/> attached property.
		/// </summary>
		public static readonly DependencyProperty DrawVisualCacheSizeProperty =
			DependencyProperty.RegisterAttached(
				"DrawVisualCacheSize",
				typeof(int),
				typeof(GraphConfiguration),
				new PropertyMetadata(DefaultDrawVisualCacheSizeKilobytes),
				DependencyPropertyCallbacks.IsNotNegative<int>
				);

		/// <summary>
		/// Identifies the <see cref="IsAntiAliased"/> attached property.
		/// </summary>
		public static readonly DependencyProperty IsAntiAliasedProperty =
			DependencyProperty.RegisterAttached(
				"IsAntiAliased",
				typeof(bool),
				typeof(GraphConfiguration),
				new PropertyMetadata(true)
				);

		/// <summary>
		/// Identifies the <see cref="AttemptRawDataRendering"/> attached property.
		/// </summary>
		public static readonly DependencyProperty AttemptRawDataRenderingProperty =
			DependencyProperty.RegisterAttached(
				"AttemptRawDataRendering",
				typeof(bool),
				typeof(GraphConfiguration),
				new PropertyMetadata(true)
				);

		/// <summary>
		/// Kept as a named constant for callers that need the default; the UseBackgroundRendering
		/// registration below repeats the literal true, so changing one does not change the other.
		/// </summary>
		internal const bool DefaultUseBackgroundRendering = true;

		/// <summary>
		/// Starting cap on vertices for anti-aliased drawing, 1048576 or 2 to the 20th. Tests can
		/// override it through the scoped variable below without touching this constant.
		/// </summary>
		private const int DefaultMaximumAntiAliasedVertexCount = 1048576;
		/// <summary>
		/// Always reads the scoped variable, so while a test scope overrides the count every reader
		/// sees the overridden value, and outside such a scope it falls back to the default above.
		/// </summary>
		internal static int MaximumAntiAliasedVertexCount
		{
			get { return UpdateMaximumAntiAliasedVertexCountForTesting.Value; }
		}

		/// <summary>
		/// The property has only a getter and is initialized once, so the ScopedVariable instance
		/// is shared for the life of the process; overrides change its value, never the instance.
		/// </summary>
		internal static ScopedVariable<int> UpdateMaximumAntiAliasedVertexCountForTesting
		{
			get;
		} = new ScopedVariable<int>("MaximumAntiAliasedVertexCount", DefaultMaximumAntiAliasedVertexCount);

		/// <summary>
		/// Identifies the <see cref="UseBackgroundRendering"/> attached property.
		/// </summary>
		public static readonly DependencyProperty UseBackgroundRenderingProperty =
			DependencyProperty.RegisterAttached(
				"UseBackgroundRendering",
				typeof(bool),
				typeof(GraphConfiguration),
				new PropertyMetadata(true)
				);

		/// <summary>
		/// Identifies the <see cref="ProcessUpdatesWhenUnloaded"/> attached property.
		/// </summary>
		public static readonly DependencyProperty ProcessUpdatesWhenUnloadedProperty =
			DependencyProperty.RegisterAttached(
				"ProcessUpdatesWhenUnloaded",
				typeof(bool),
				typeof(GraphConfiguration),
				new PropertyMetadata(false)
				);

		#endregion Drawing

		#region Cached Data Processing

		/// <summary>
		/// Identifies the <see cref="MinimumObservedDataProcessingGap"/> attached property.
		/// </summary>
		public static readonly DependencyProperty MinimumObservedDataProcessingGapProperty =
			DependencyProperty.RegisterAttached(
				"MinimumObservedDataProcessingGap",
				typeof(TimeSpan),
				typeof(GraphConfiguration),
				new PropertyMetadata(TimeSpan.FromMilliseconds(10)),
				DependencyPropertyCallbacks.IsNotNegative<TimeSpan>
				);

		/// <summary>
		/// Identifies the <see cref="UseBackgroundProcessing"/> attached property.
		/// </summary>
		public static readonly DependencyProperty UseBackgroundProcessingProperty =
			DependencyProperty.RegisterAttached(
				"UseBackgroundProcessing",
				typeof(bool),
				typeof(GraphConfiguration),
				new PropertyMetadata(
					true
					)
				);

		/// <summary>
		/// Identifies the <see cref="ProcessAllAsynchronousUpdates"/> attached property.
		/// </summary>
		public static readonly DependencyProperty ProcessAllAsynchronousUpdatesProperty =
			DependencyProperty.RegisterAttached(
				"ProcessAllAsynchronousUpdates",
				typeof(bool),
				typeof(GraphConfiguration),
				new PropertyMetadata(
					false
					)
				);

		/// <summary>
		/// Identifies the <see cref="MinimumAsynchronousUpdateProcessingInterval"/> attached property.
		/// </summary>
		public static readonly DependencyProperty MinimumAsynchronousUpdateProcessingIntervalProperty =
			DependencyProperty.RegisterAttached(
				"MinimumAsynchronousUpdateProcessingInterval",
				typeof(TimeSpan),
				typeof(GraphConfiguration),
				new PropertyMetadata(
					TimeSpan.FromMilliseconds(33)
					),
				DependencyPropertyCallbacks.IsNotNegative<TimeSpan>
				);

		#endregion Cached Data Processing

		#region Plots and Decorations

		/// <summary>
		/// Identifies the <see cref="MetadataAlwaysOverridesPlotLabels"/> attached property.
		/// </summary>
		public static readonly DependencyProperty MetadataAlwaysOverridesPlotLabelsProperty =
			DependencyProperty.RegisterAttached(
				"MetadataAlwaysOverridesPlotLabels",
				typeof(bool),
				typeof(GraphConfiguration),
				new PropertyMetadata(false));

		#endregion Plots and Decorations

		/// <summary>
		/// Gets or sets a value indicating whether the hardware rendering session is kept alive for the lifetime of the process.
		/// </summary>
		public static bool MaintainGlobalLifetimeHardwareSession
		{
			// Has no per-graph storage: it reads and writes one static switch on the renderer, so
			// a change here affects every graph in the process, not just one element.
			get { return Direct3DRenderer.UseLiveDeviceWorkaround; }
			set { Direct3DRenderer.UseLiveDeviceWorkaround = value; }
		}

		#region Conversion

		/// <summary>
		/// Identifies the <see cref="ConvertedDataNormalization"/> attached property.
		/// </summary>
		public static readonly DependencyProperty ConvertedDataNormalizationProperty =
			DependencyProperty.RegisterAttached(
				"ConvertedDataNormalization",
				typeof(DataNormalization),
				typeof(GraphConfiguration),
				new PropertyMetadata(null)
				);
		#endregion Conversion

		/// <summary>
		/// Gets the <see cref="LayeredGraph.DrawVisualCacheSize"/> value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of <see cref="LayeredGraph.DrawVisualCacheSize"/> stored on the element.</returns>
		public static int GetDrawVisualCacheSize(LayeredGraph element)
		{
			// Each accessor checks for null before touching the dependency property, so a null
			// element fails on validation naming the parameter instead of on the GetValue call.
			element.ValidateNotNull(nameof(element));
			return (int)element.GetValue(DrawVisualCacheSizeProperty);
		}

		/// <summary>
		/// Sets the <see cref="LayeredGraph.DrawVisualCacheSize"/> value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for <see cref="LayeredGraph.DrawVisualCacheSize"/> stored on the element.</param>
		public static void SetDrawVisualCacheSize(LayeredGraph element, int value)
		{
			element.ValidateNotNull(nameof(element));
			// A negative value is rejected by the IsNotNegative validation callback during
			// SetValue, so the stored value is never below zero.
			element.SetValue(DrawVisualCacheSizeProperty, value);
		}

		/// <summary>
		/// Gets the <see cref="LayeredGraph.IsAntiAliased"/> value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of <see cref="LayeredGraph.IsAntiAliased"/> stored on the element.</returns>
		public static bool GetIsAntiAliased(LayeredGraph element)
		{
			element.ValidateNotNull(nameof(element));
			return (bool)element.GetValue(IsAntiAliasedProperty);
		}

		/// <summary>
		/// Sets the <see cref="LayeredGraph.IsAntiAliased"/> value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for <see cref="LayeredGraph.IsAntiAliased"/> stored on the element.</param>
		public static void SetIsAntiAliased(LayeredGraph element, bool value)
		{
			element.ValidateNotNull(nameof(element));
			element.SetValue(IsAntiAliasedProperty, value);
		}

		/// <summary>
		/// Gets the <see cref="LayeredGraph.AttemptRawDataRendering"/> value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of <see cref="LayeredGraph.AttemptRawDataRendering"/> stored on the element.</returns>
		public static bool GetAttemptRawDataRendering(LayeredGraph element)
		{
			element.ValidateNotNull(nameof(element));
			return (bool)element.GetValue(AttemptRawDataRenderingProperty);
		}

		/// <summary>
		/// Sets the <see cref="LayeredGraph.AttemptRawDataRendering"/> value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for <see cref="LayeredGraph.AttemptRawDataRendering"/> stored on the element.</param>
		public static void SetAttemptRawDataRendering(LayeredGraph element, bool value)
		{
			element.ValidateNotNull(nameof(element));
			element.SetValue(AttemptRawDataRenderingProperty, value);
		}

		/// <summary>
		/// Gets the <see cref="LayeredGraph.UseBackgroundRendering"/> value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of <see cref="LayeredGraph.UseBackgroundRendering"/> stored on the element.</returns>
		public static bool GetUseBackgroundRendering(LayeredGraph element)
		{
			element.ValidateNotNull(nameof(element));
			return (bool)element.GetValue(UseBackgroundRenderingProperty);
		}

		/// <summary>
		/// Sets the <see cref="LayeredGraph.UseBackgroundRendering"/> value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for <see cref="LayeredGraph.UseBackgroundRendering"/> stored on the element.</param>
		public static void SetUseBackgroundRendering(LayeredGraph element, bool value)
		{
			element.ValidateNotNull(nameof(element));
			element.SetValue(UseBackgroundRenderingProperty, value);
		}

		/// <summary>
		/// Gets the <see cref="LayeredGraph.ProcessUpdatesWhenUnloaded"/> value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of <see cref="LayeredGraph.ProcessUpdatesWhenUnloaded"/> stored on the element.</returns>
		public static bool GetProcessUpdatesWhenUnloaded(LayeredGraph element)
		{
			element.ValidateNotNull(nameof(element));
			return (bool)element.GetValue(ProcessUpdatesWhenUnloadedProperty);
		}

		/// <summary>
		/// Sets the <see cref="LayeredGraph.ProcessUpdatesWhenUnloaded"/> value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for <see cref="LayeredGraph.ProcessUpdatesWhenUnloaded"/> stored on the element.</param>
		public static void SetProcessUpdatesWhenUnloaded(LayeredGraph element, bool value)
		{
			element.ValidateNotNull(nameof(element));
			element.SetValue(ProcessUpdatesWhenUnloadedProperty, value);
		}

		/// <summary>
		/// Gets the <see cref="LayeredGraph.MinimumObservedDataProcessingGap"/> value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of <see cref="LayeredGraph.MinimumObservedDataProcessingGap"/> stored on the element.</returns>
		public static TimeSpan GetMinimumObservedDataProcessingGap(LayeredGraph element)
		{
			element.ValidateNotNull(nameof(element));
			// The cast is safe because the registration types this property as TimeSpan with a 10
			// ms default, and the validation callback rejects negative spans.
			return (TimeSpan)element.GetValue(MinimumObservedDataProcessingGapProperty);
		}

		/// <summary>
		/// Sets the <see cref="LayeredGraph.MinimumObservedDataProcessingGap"/> value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for <see cref="LayeredGraph.MinimumObservedDataProcessingGap"/> stored on the element.</param>
		public static void SetMinimumObservedDataProcessingGap(LayeredGraph element, TimeSpan value)
		{
			element.ValidateNotNull(nameof(element));
			// Zero passes validation, since only negative gaps are rejected.
			element.SetValue(MinimumObservedDataProcessingGapProperty, value);
		}

		/// <summary>
		/// Gets the <see cref="LayeredGraph.UseBackgroundProcessing"/> value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of <see cref="LayeredGraph.UseBackgroundProcessing"/> stored on the element.</returns>
		public static bool GetUseBackgroundProcessing(LayeredGraph element)
		{
			element.ValidateNotNull(nameof(element));
			return (bool)element.GetValue(UseBackgroundProcessingProperty);
		}

		/// <summary>
		/// Sets the <see cref="LayeredGraph.UseBackgroundProcessing"/> value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for <see cref="LayeredGraph.UseBackgroundProcessing"/> stored on the element.</param>
		public static void SetUseBackgroundProcessing(LayeredGraph element, bool value)
		{
			element.ValidateNotNull(nameof(element));
			element.SetValue(UseBackgroundProcessingProperty, value);
		}
		/// <summary>
		/// Gets the <see cref="LayeredGraph.ProcessAllAsynchronousUpdates"/> value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of <see cref="LayeredGraph.ProcessAllAsynchronousUpdates"/> stored on the element.</returns>
		public static bool GetProcessAllAsynchronousUpdates(LayeredGraph element)
		{
			element.ValidateNotNull(nameof(element));
			return (bool)element.GetValue(ProcessAllAsynchronousUpdatesProperty);
		}

		/// <summary>
		/// Sets the <see cref="LayeredGraph.ProcessAllAsynchronousUpdates"/> value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for <see cref="LayeredGraph.ProcessAllAsynchronousUpdates"/> stored on the element.</param>
		public static void SetProcessAllAsynchronousUpdates(LayeredGraph element, bool value)
		{
			element.ValidateNotNull(nameof(element));
			element.SetValue(ProcessAllAsynchronousUpdatesProperty, value);
		}
		/// <summary>
		/// Gets the <see cref="LayeredGraph.MinimumAsynchronousUpdateProcessingInterval"/> value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of <see cref="LayeredGraph.MinimumAsynchronousUpdateProcessingInterval"/> stored on the element.</returns>
		public static TimeSpan GetMinimumAsynchronousUpdateProcessingInterval(LayeredGraph element)
		{
			element.ValidateNotNull(nameof(element));
			// The default here is 33 ms, which allows roughly 30 processing passes per second
			// (1000 / 33 ≈ 30).
			return (TimeSpan)element.GetValue(MinimumAsynchronousUpdateProcessingIntervalProperty);
		}

		/// <summary>
		/// Sets the <see cref="LayeredGraph.MinimumAsynchronousUpdateProcessingInterval"/> value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for <see cref="LayeredGraph.MinimumAsynchronousUpdateProcessingInterval"/> stored on the element.</param>
		public static void SetMinimumAsynchronousUpdateProcessingInterval(LayeredGraph element, TimeSpan value)
		{
			element.ValidateNotNull(nameof(element));
			element.SetValue(MinimumAsynchronousUpdateProcessingIntervalProperty, value);
		}

		/// <summary>
		/// Gets the <see cref="LayeredGraph.MetadataAlwaysOverridesPlotLabels"/> value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of <see cref="LayeredGraph.MetadataAlwaysOverridesPlotLabels"/> stored on the element.</returns>
		public static bool GetMetadataAlwaysOverridesPlotLabels(LayeredGraph element)
		{
			element.ValidateNotNull(nameof(element));
			return (bool)element.GetValue(MetadataAlwaysOverridesPlotLabelsProperty);
		}

		/// <summary>
		/// Sets the <see cref="LayeredGraph.MetadataAlwaysOverridesPlotLabels"/> value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for <see cref="LayeredGraph.MetadataAlwaysOverridesPlotLabels"/> stored on the element.</param>
		public static void SetMetadataAlwaysOverridesPlotLabels(LayeredGraph element, bool value)
		{
			element.ValidateNotNull(nameof(element));
			element.SetValue(MetadataAlwaysOverridesPlotLabelsProperty, value);
		}
		/// <summary>
		/// Gets the ConvertedDataNormalization value of the given element.
		/// </summary>
		/// <param name="element">element to retrieve property from</param>
		/// <returns>The value of ConvertedDataNormalization stored on the element.</returns>
		public static DataNormalization GetConvertedDataNormalization(DependencyObject element)
		{
			// Unlike the other accessors, this pair accepts any DependencyObject, not only a
			// LayeredGraph, so the normalization can be attached to other elements as well. The
			// default is null, and the getter returns null when no value has been set.
			element.ValidateNotNull(nameof(element));
			return (DataNormalization)element.GetValue(ConvertedDataNormalizationProperty);
		}

		/// <summary>
		/// Sets the ConvertedDataNormalization value of a given element.
		/// </summary>
		/// <param name="element">The element to set an attached property value on</param>
		/// <param name="value">The value for ConvertedDataNormalization stored on the element.</param>
		public static void SetConvertedDataNormalization(DependencyObject element, DataNormalization value)
		{
			element.ValidateNotNull(nameof(element));
			element.SetValue(ConvertedDataNormalizationProperty, value);
		}
	}
}
