/*
 * Holds a set of rendering options for point shapes and resolves them lazily. Each option supplies
 * either a fixed value or a DependencyProperty read from Owner, and these are gathered into an
 * array indexed by RenderTargetOptionsProperty. Update never changes an instance's option list; it
 * builds a new instance with the merged options, and the single-option overload keeps the last
 * child it built. Colors and the point texture are cached, and a listener attached the first time
 * a dependency-property value is read clears the matching cache when that property changes. The
 * texture is drawn twice, once per color channel override, and the two pixel arrays are ORed
 * together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Direct3D.Shaders.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Provides options for configuring the rendering of points.
	/// </summary>
	public sealed class RenderTargetOptions
	{
		/// <summary>
		/// The property array is indexed by the enum's integer value, so its length is one more
		/// than the largest value; a largest value of 12, for example, gives 13 slots, indexed 0
		/// through 12.
		/// </summary>
		private static readonly int PropertyValuesLength =
			1 + EnumUtility.GetValues<RenderTargetOptionsProperty>().Cast<int>().Max();

		/// <summary>
		/// This is the default for the scoped override list, so outside a texture render
		/// SetPropertiesAndCallbacks applies no extra options.
		/// </summary>
		private static readonly RenderTargetOption[] EmptyOverrides = Default<RenderTargetOption>.EmptyArray;

		/// <summary>
		/// This pair is used for the stroke-only pass: stroke draws with the stroke channel value
		/// and fill is made transparent, so only stroke pixels carry data.
		/// </summary>
		private static readonly RenderTargetOption[] StrokeColorChannelOverride =
		{
			RenderTargetOption.CreateValue(RenderTargetOptionsProperty.Stroke, ShaderGroupManager.PointStrokeChannel),
			RenderTargetOption.CreateValue(RenderTargetOptionsProperty.Fill, Brushes.Transparent)
		};

		/// <summary>
		/// This is the fill-only counterpart: stroke is transparent and fill carries the fill
		/// channel value.
		/// </summary>
		private static readonly RenderTargetOption[] FillColorChannelOverride =
		{
			RenderTargetOption.CreateValue(RenderTargetOptionsProperty.Stroke, Brushes.Transparent),
			RenderTargetOption.CreateValue(RenderTargetOptionsProperty.Fill, ShaderGroupManager.PointFillChannel)
		};

		/// <summary>
		/// Options are kept in the order given; a later entry for the same property overwrites an
		/// earlier one when the property array is built.
		/// </summary>
		private readonly RenderTargetOption[] _options;
		/// <summary>
		/// Built on first use by PropertyValues and kept for the life of the instance; null means
		/// it has not been built yet.
		/// </summary>
		private PropertyValue[] _propertyValues;

		/// <summary>
		/// Gets the object that these options apply to.
		/// </summary>
		public object Owner { get; }

		/// <summary>
		/// Gets or sets whether a Smith chart draws with these options in impedance (true) or admittance (false) coordinates.
		/// </summary>
		internal bool IsImpedance { get; set; } = true;

		private Dictionary<RenderTargetOptionsSetting, object> _settingsValues;

		/// <summary>
		/// The key is shape type, screen size and anti-aliasing, plus the combined pixel array; it
		/// is set to null when a stroke geometry property changes, which forces a new render.
		/// </summary>
		private Tuple<ShapeType, Size, bool, int[]> _shapeCache;

		/// <summary>
		/// Holds a channel override pair only while GetPointTexturePixels renders;
		/// SetPropertiesAndCallbacks applies whatever it holds.
		/// </summary>
		private readonly ScopedVariable<RenderTargetOption[]> _colorChannelOverrides =
			new ScopedVariable<RenderTargetOption[]>("Color Channel Override Options", EmptyOverrides);

		/// <summary>
		/// One-entry cache keyed by the option's property, setting and value, so repeated Update
		/// calls with the same option and value return the same child instead of allocating.
		/// </summary>
		private KeyValuePair<object, RenderTargetOptions> _cachedChild;

		/// <summary>
		/// This is the size reported by the last RenderShapeToBitmap call; both passes write it, so
		/// callers get the fill pass's value.
		/// </summary>
		private Int32Size _shapeSize;

		/// <summary>
		/// Lazily built color caches; null means the color is recomputed from the Stroke or Fill
		/// value on the next VerifyColor.
		/// </summary>
		private ColorInfo _strokeColor;
		private ColorInfo _fillColor;

		/// <summary>
		/// Public construction validates the options; the private constructor lets the Update
		/// methods skip that check.
		/// </summary>
		public RenderTargetOptions(object owner, params RenderTargetOption[] options)
			: this(owner, options, true)
		{ }

		/// <summary>
		/// Except drops existing entries equal to any given one and collapses duplicates, then the
		/// given options are appended; for example [A, B] updated with [B, C] gives [A, B, C].
		/// </summary>
		public RenderTargetOptions Update(params RenderTargetOption[] options)
		{
			GuardOptions(Owner, options);
			if (options.Length == 0) { return this; }
			var newOptions = _options.Except(options).Concat(options).ToArray();
			return new RenderTargetOptions(Owner, newOptions, false);
		}

		/// <summary>
		/// Caching a shadow RenderTargetOptions object.
		/// We dont want everyone that chooses to bind to always create a new object when they call Update.
		/// </summary>
		/// <param name="option">The <see cref="RenderTargetOption"/> to update.</param>
		/// <returns>A <see cref="RenderTargetOptions"/> containing the update option.</returns>
		public RenderTargetOptions Update(RenderTargetOption option)
		{
			if (option == null) { throw ExceptionBuilderBase.ArgumentNull(nameof(option)); }
			// This makes the same checks GuardOptions makes, applied to the single option.
			if (!(Owner is DependencyObject) && option.RequiresDependencyObject)
			{
				throw ExceptionBuilderBase.InvalidArgument(nameof(option), "Owner must be a DependencyObject to use bindings.");
			}

			// A null Value gives a null key, which never counts as a match, so such options always
			// build a new child.
			var key = option.Value == null
				? null
				: Tuple.Create<object, object, object>(option.Property, option.Setting, option.Value);
			// A cache hit needs property, setting and value all equal to the last call's; the
			// default cache has a null key, so the first call always builds.
			if (!(key?.Equals(_cachedChild.Key) ?? false))
			{
				// The default return to -1 if not found
				var currentIndex = Array.IndexOf(_options, option);
				// This is true when an equal option is already present, which is then replaced in
				// place; otherwise the option is appended. For example, with three options and no
				// match the new array has four, and the option goes at index 3.
				var containsProperty = currentIndex != -1;
				var newOptions = containsProperty
					? new RenderTargetOption[_options.Length]
					: new RenderTargetOption[_options.Length + 1];

				Array.Copy(_options, newOptions, _options.Length);
				newOptions[containsProperty ? currentIndex : _options.Length] = option;

				var optionSet = new RenderTargetOptions(Owner, newOptions, false);
				// Only one child is kept, so alternating between two values rebuilds on every
				// call.
				_cachedChild = new KeyValuePair<object, RenderTargetOptions>(key, optionSet);
			}

			return _cachedChild.Value;
		}

		/// <summary>
		/// Every regular option is applied first, then any channel overrides active during a
		/// texture render, so the overrides are set after the regular Stroke and Fill.
		/// </summary>
		public void SetPropertiesAndCallbacks(Shape shape)
		{
			if (shape == null) { return; }
			foreach (var option in _options)
			{
				option.Set(shape, Owner);
			}

			foreach (var option in _colorChannelOverrides.Value)
			{
				option.Set(shape, Owner);
			}
		}

		/// <summary>
		/// Only the regular options are cleared; channel overrides live only for the duration of a
		/// render.
		/// </summary>
		public void RemoveBindingsAndCallbacks(Shape shape)
		{
			if (shape == null) { return; }
			foreach (var option in _options)
			{
				option.Clear(shape);
			}
		}

		public T GetSetting<T>(RenderTargetOptionsSetting setting)
		{
			object value;
			// A missing setting falls back to the setting's default; the cast throws if the stored
			// value is not a T.
			if (!SettingsValues.TryGetValue(setting, out value)) { value = setting.DefaultValue; }
			return (T)value;
		}

		public Color FillColor
		{
			get
			{
				// Without a phosphor effect, VerifyColor skips the effect-id check and only fills
				// a missing cache entry.
				VerifyColor(ref _fillColor, RenderTargetOptionsProperty.Fill);
				return _fillColor.OriginalBrushColor;
			}
		}

		internal PhosphorColorInfo GetFillInfo(PhosphorEffect phosphorEffect)
		{
			// Passing the effect lets VerifyColor drop both cached colors when the effect id
			// changes.
			return VerifyColor(ref _fillColor, RenderTargetOptionsProperty.Fill, phosphorEffect);
		}

		public Color StrokeColor
		{
			get
			{
				VerifyColor(ref _strokeColor, RenderTargetOptionsProperty.Stroke);
				return _strokeColor.OriginalBrushColor;
			}
		}

		internal PhosphorColorInfo GetStrokeInfo(PhosphorEffect phosphorEffect)
		{
			return VerifyColor(ref _strokeColor, RenderTargetOptionsProperty.Stroke, phosphorEffect);
		}

		/// <summary>
		/// Each of these stroke geometry reads goes through the cache, and the first read may
		/// attach a listener.
		/// </summary>
		internal double StrokeThickness => GetValueWithCaching<double>(RenderTargetOptionsProperty.StrokeThickness);

		internal PenLineJoin? StrokeLineJoin =>
			GetValueWithCaching<PenLineJoin?>(RenderTargetOptionsProperty.StrokeLineJoin);

		internal DoubleCollection StrokeDashArray =>
			GetValueWithCaching<DoubleCollection>(RenderTargetOptionsProperty.StrokeDashArray);

		/// <summary>
		/// This is black, the color GetColor falls back to for brushes that yield no color.
		/// </summary>
		internal static Color FallbackColor => ColorInfo.Default.OriginalBrushColor;

		private RenderTargetOptions(object owner, RenderTargetOption[] options, bool guardOptions)
		{
			if (guardOptions) { GuardOptions(owner, options); }
			Owner = owner;
			_options = options;
		}

		private static void GuardOptions(object owner, RenderTargetOption[] options)
		{
			var guard = DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam(options, nameof(options))));
			// The per-option check is needed only here, because dependency-property values are
			// read by casting Owner to DependencyObject.
			if (!(owner is DependencyObject))
			{
				foreach (var option in options)
				{
					if (option.RequiresDependencyObject) { guard.Satisfies(false, "Owner must be a DependencyObject to use bindings."); }
				}
			}
		}

		internal int[] GetPointColorChannelTexture(PointShape shape, Size screenSize, bool isAntiAliased,
			PhosphorEffect phosphorEffect, out Int32Size renderedSize)
		{
			// The shape is rendered again when it reports itself unstable, when nothing is cached,
			// or when shape type, screen size or anti-aliasing differ from the cached key;
			// otherwise the stored pixels are reused.
			if (!shape.IsStable || _shapeCache?.Item4 == null || _shapeCache.Item1 != shape.ShapeType ||
				_shapeCache.Item2 != screenSize || _shapeCache.Item3 != isAntiAliased)
			{
				// Every dependency-property value is read first so its listener exists, which lets
				// a later stroke geometry change clear _shapeCache.
				AddAllListeners();
				var strokePixels = GetPointTexturePixels(StrokeColorChannelOverride, shape, screenSize, isAntiAliased);
				var fillPixels = GetPointTexturePixels(FillColorChannelOverride, shape, screenSize, isAntiAliased);
				var combinedChannels = CombineColorChannels(ref strokePixels, ref fillPixels);
				// Both cached colors are refreshed for the given effect, and they are cleared
				// first if the effect id changed.
				VerifyColor(ref _strokeColor, RenderTargetOptionsProperty.Stroke, phosphorEffect);
				VerifyColor(ref _fillColor, RenderTargetOptionsProperty.Fill, phosphorEffect);
				_shapeCache = new Tuple<ShapeType, Size, bool, int[]>(shape.ShapeType, screenSize, isAntiAliased,
					combinedChannels);
			}

			// On a cache hit this is the size from the last render.
			renderedSize = _shapeSize;
			return _shapeCache?.Item4;
		}

		/// <summary>
		/// Render the shape to a small bitmap using RenderTargetHelper and return an array of colors in the shape.
		/// Uses the _colorChannelOverride to override the color channels we want to render ("Fill" and "Stroke" normally).
		/// </summary>
		/// <param name="colorChannelOverrides">
		/// The color channels to render e.g. "Fill" and "Stroke" normally.
		/// </param>
		/// <param name="shape">
		/// The shape we want to render.
		/// </param>
		/// <param name="screenSize">
		/// The size of the screen.
		/// </param>
		/// <param name="isAntiAliased">
		/// Whether or not the shape is anti-aliased.
		/// </param>
		/// <returns>
		/// An array of ints with the color channel data.
		/// </returns>
		private int[] GetPointTexturePixels(RenderTargetOption[] colorChannelOverrides, PointShape shape, Size screenSize,
			bool isAntiAliased)
		{
			// The override is in effect only for the duration of the using block around the
			// render.
			using (_colorChannelOverrides.SetValue(colorChannelOverrides))
			{
				return RenderTargetHelper.RenderShapeToBitmap(this, shape, screenSize, isAntiAliased, out _shapeSize);
			}
		}

		/// <summary>
		/// Each element of left is ORed into right, so right must be at least as long as left; a
		/// stroke pixel of 0b0100 and a fill pixel of 0b0001, for example, combine to 0b0101. Both
		/// refs are then set to null, so the caller's variables no longer point at the shared
		/// array.
		/// </summary>
		private static int[] CombineColorChannels(ref int[] left, ref int[] right)
		{
			for (var i = 0; i < left.Length; i++) { right[i] |= left[i]; }
			var result = right;
			left = right = null;
			return result;
		}

		private void AddAllListeners()
		{
			// A null slot is a property that no option set.
			foreach (var pv in PropertyValues) { pv?.CacheValue(this); }
		}

		private static ColorInfo GetColor(Brush brush, PhosphorEffect phosphorEffect)
		{
			// A null brush draws nothing, so it maps to Transparent.
			if (brush == null) { return ColorInfo.Transparent; }

			var solidBrush = brush as SolidColorBrush;
			if (solidBrush != null)
			{
				// A solid brush uses its premultiplied color; the phosphor info comes from the
				// effect when one is given, otherwise from the color itself.
				var color = ColorUtility.PreMultiplyColor(solidBrush.Color);
				return new ColorInfo(color,
					phosphorEffect?.GetPhosphorColor(solidBrush) ?? new PhosphorColorInfo(color.GetColorValue()));
			}

			// A gradient brush uses only its first stop, and no effect is applied to it.
			var gradientStops = (brush as GradientBrush)?.GradientStops;
			if (gradientStops?.Count > 0)
			{
				var color = ColorUtility.PreMultiplyColor(gradientStops[0].Color);
				return new ColorInfo(color, new PhosphorColorInfo(color.GetColorValue()));
			}

			// Any other brush, or a gradient with no stops, falls back to black.
			return ColorInfo.Default;
		}

		/// <summary>
		/// The method fills the given cache slot if it is empty and returns its phosphor info.
		/// Because color aliases _strokeColor or _fillColor, clearing both fields below also makes
		/// color null and forces the rebuild.
		/// </summary>
		private PhosphorColorInfo VerifyColor(ref ColorInfo color, RenderTargetOptionsProperty propertyEnum, PhosphorEffect phosphorEffect = null)
		{
            // If we're not updating the color, but the phosphorEffect has changed,
            // we need to invalidate the color.
			if (phosphorEffect != null && _lastEffectId != phosphorEffect.Id)
			{
				// Both colors are dropped, not only the one asked for, because one stored id
				// covers both.
				_lastEffectId = phosphorEffect.Id;
				_strokeColor = null;
				_fillColor = null;
			}

			if (color == null)
			{
				var value = GetValueWithCaching<Brush>(propertyEnum);
				color = GetColor(value, phosphorEffect);
			}

			return color.PhosphorColorInfo;
		}

		internal void UpdatePhosphor(PhosphorEffect phosphorEffect)
		{
            if (phosphorEffect == null) { return; }
            var fillBrush = GetValueWithCaching<Brush>(RenderTargetOptionsProperty.Fill) as SolidColorBrush;
            var strokeBrush = GetValueWithCaching<Brush>(RenderTargetOptionsProperty.Stroke) as SolidColorBrush;

            // When UpdatePhosphor returns true, the matching cached color is dropped and rebuilt
            // on the next read.
            if (phosphorEffect.UpdatePhosphor(fillBrush)) { _fillColor = null; }
            if (phosphorEffect.UpdatePhosphor(strokeBrush)) { _strokeColor = null; }
        }

		/// <summary>
		/// This is the id of the effect the cached colors were built for. It starts at 0 and
		/// becomes -1 after a Stroke or Fill change, so the next call carrying an effect whose Id
		/// is not -1 clears the colors.
		/// </summary>
		private int _lastEffectId;

		/// <summary>
		/// A PropertyValue listener calls this method. Stroke and Fill changes drop only the color
		/// caches, because the texture is drawn with channel overrides rather than the real
		/// brushes; stroke geometry changes drop the texture, and other properties invalidate
		/// nothing.
		/// </summary>
		private void CachedPropertyChanged(RenderTargetOptionsProperty propertyEnum)
		{
			switch (propertyEnum)
			{
				case RenderTargetOptionsProperty.Stroke:
					_strokeColor = null;
					_lastEffectId = -1;
					break;

				case RenderTargetOptionsProperty.Fill:
					_fillColor = null;
					_lastEffectId = -1;
					break;

				case RenderTargetOptionsProperty.StrokeDashArray:
				case RenderTargetOptionsProperty.StrokeDashCap:
				case RenderTargetOptionsProperty.StrokeDashOffset:
				case RenderTargetOptionsProperty.StrokeEndLineCap:
				case RenderTargetOptionsProperty.StrokeLineJoin:
				case RenderTargetOptionsProperty.StrokeMiterLimit:
				case RenderTargetOptionsProperty.StrokeStartLineCap:
				case RenderTargetOptionsProperty.StrokeThickness:
					_shapeCache = null;
					break;
			}
		}

		internal T GetValueForTesting<T>(RenderTargetOptionsProperty propertyEnum)
		{
			return GetValueWithCaching<T>(propertyEnum);
		}

		private T GetValueWithCaching<T>(RenderTargetOptionsProperty propertyEnum)
		{
			PropertyValue propertyValue = PropertyValues[(int)propertyEnum];
			// A missing slot yields default(T), for example 0 for StrokeThickness.
			return propertyValue == null ? default(T) : (T)propertyValue.GetValueWithCaching(this);
		}

		private PropertyValue[] BuildPropertyValuesCollection()
		{
			// A later option for the same property overwrites an earlier one, so entries appended
			// by Update win.
			var properties = new PropertyValue[PropertyValuesLength];
			foreach (var option in _options)
			{
				var property = option.Property;
				// Options with InvalidProperty carry only a Setting and are read through
				// SettingsValues instead.
				if (property != RenderTargetOption.InvalidProperty)
				{
					properties[(int)property] = PropertyValue.Create(property, option.Value);
				}
			}

			return properties;
		}

		private PropertyValue[] PropertyValues => _propertyValues ?? (_propertyValues = BuildPropertyValuesCollection());

		/// <summary>
		/// ToDictionary throws if two options share a Setting.
		/// </summary>
		private Dictionary<RenderTargetOptionsSetting, object> SettingsValues
			=> _settingsValues ?? (_settingsValues = _options
				.Where(option => option.Setting != null)
				.ToDictionary(option => option.Setting, option => option.Value));

		/// <summary>
		/// Each instance holds one property's value: either a raw value, or a DependencyProperty
		/// read from Owner on demand and cached until it changes.
		/// </summary>
		private sealed class PropertyValue
		{
			/// <summary>
			/// UncachedDependencyProperty becomes CachedDependencyProperty on a read and goes back
			/// when the listener fires; RawValue never changes.
			/// </summary>
			private enum PropertyValueType
			{
				RawValue,
				UncachedDependencyProperty,
				CachedDependencyProperty
			}

			private readonly RenderTargetOptionsProperty _propertyEnum;
			private readonly DependencyProperty _property;
			/// <summary>
			/// The listener is created on the first read and kept, so repeated invalidations do not
			/// add more listeners.
			/// </summary>
			private DependencyPropertyListener _listener;

			private PropertyValueType _valueType;
			private object _value;

			public static PropertyValue Create(RenderTargetOptionsProperty propertyEnum, object value)
			{
				// A DependencyProperty value means the value is read from Owner's property;
				// anything else is stored as-is.
				var dependencyProperty = value as DependencyProperty;
				return (dependencyProperty != null) ?
					new PropertyValue(propertyEnum, dependencyProperty, null, PropertyValueType.UncachedDependencyProperty) :
					new PropertyValue(propertyEnum, null, value, PropertyValueType.RawValue);
			}

			public object GetValueWithCaching(RenderTargetOptions parent)
			{
				CacheValue(parent);
				return _value;
			}

			public void CacheValue(RenderTargetOptions parent)
			{
				// RawValue entries and already-cached entries need no work.
				if (_valueType == PropertyValueType.UncachedDependencyProperty)
				{
					var owner = (DependencyObject)parent.Owner;

					_valueType = PropertyValueType.CachedDependencyProperty;
					_value = owner.GetValue(_property);
					// No listener is attached to a frozen Freezable owner, so its value is read
					// once and kept.
					if (_listener == null && !(owner as Freezable).SafeIsFrozen())
					{
						_listener = new DependencyPropertyListener(owner, _property);
						// The handler captures the parent from the first read; it clears this
						// entry and tells that parent which property changed.
						_listener.Changed += (sender, args) =>
						{
							InvalidateCache();
							parent.CachedPropertyChanged(_propertyEnum);
						};
					}
				}
			}

			private void InvalidateCache()
			{
				// The next read fetches the current value again.
				_valueType = PropertyValueType.UncachedDependencyProperty;
				_value = null;
			}

			private PropertyValue(RenderTargetOptionsProperty propertyEnum, DependencyProperty property, object value,
				PropertyValueType valueType)
			{
				_propertyEnum = propertyEnum;
				_property = property;

				_valueType = valueType;
				_value = value;
			}
		}

		/// <summary>
		/// Pairs a brush color with its phosphor info; GetColor and VerifyColor replace instances
		/// rather than changing them.
		/// </summary>
		private sealed class ColorInfo
		{
			public static readonly ColorInfo Default = new ColorInfo(Colors.Black,
				new PhosphorColorInfo(Colors.Black.GetColorValue()));

			/// <summary>
			/// This is used for a null brush, and its phosphor value is 0.
			/// </summary>
			public static readonly ColorInfo Transparent = new ColorInfo(new Color(),
				new PhosphorColorInfo(0));

			// For PhosphorEffect, use a dedicated class for color calculation.
			// The resulting color value will be cached for use until ColorInfo is
			// discarded.  ColorInfo will normally be discarded when the effect
			// is changed, or the color property changes.  This seems better than
			// using a dictionary lookup here.
			public PhosphorColorInfo PhosphorColorInfo { get; }

			public Color OriginalBrushColor { get; }

			public ColorInfo(Color originalBrushColor, PhosphorColorInfo phosphorColorInfo)
			{
				PhosphorColorInfo = phosphorColorInfo;
				OriginalBrushColor = originalBrushColor;
			}
		}
	}
}
