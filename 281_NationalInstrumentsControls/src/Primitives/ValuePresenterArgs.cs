using System.Collections.Generic;
using System.Globalization;
using System.Windows.Media;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Contains arguments for a <see cref="ValuePresenter.ValuePresented"/> event.
	/// </summary>
	public sealed class ValuePresenterArgs
	{
		/// <summary>
		/// Gets the UI culture for the converted value's string representation.
		/// </summary>
		/// <remarks>
		/// Culture determines settings like language and calendar,
		/// determining the formatting and normalizing of the converted value string.
		/// </remarks>
		public CultureInfo Culture { get; }

		/// <summary>
		/// Gets the Brush for the foreground of the converted value.
		/// </summary>
		public Brush Foreground { get; }

		/// <summary>
		/// Gets the size of the font for the converted value.
		/// </summary>
		public double? FontSize { get; }

		/// <summary>
		/// Gets the context value used when presenting the value.
		/// </summary>
		public object Context { get; }

		/// <summary>
		/// Gets the Data that can be added to the Args.
		/// <remarks>
		/// After a ValuePresenter has been generated, Data can be read from the Presenter's
		/// ValuePresenterArgs.
		/// Default keys are the public static key fields of ValuePresenterArgs.
		/// </remarks>
		/// </summary>
		public IDictionary<string, object> Data => _data;

		/// <summary>
		/// Data is a dictionary because we will have a small number of keys, values can
		/// be created at run time (OriginalValue), allows user to add any number of keys and 
		/// quick lookups are required.
		/// </summary>
		readonly Dictionary<string, object> _data;

		/// <summary>
		/// All built ins will be bound to this key
		/// </summary>
		public static readonly string OriginalValue = LocalizationHelpers.NotLocalized("Original Value");
		/// <summary>
		/// All built ins will be bound to this key
		/// </summary>
		public static readonly string GroupValues = LocalizationHelpers.NotLocalized("Group Values");
		/// <summary>
		/// All built ins will be bound to this key
		/// </summary>
		public static readonly string GroupValueIndex = LocalizationHelpers.NotLocalized("Group Value Index");
		/// <summary>
		/// All built ins will be bound to this key
		/// </summary>
		public static readonly string GroupValueVisibleOverride = LocalizationHelpers.NotLocalized("Group Value Visible Override");
		/// <summary>
		/// All built ins will be bound to this key
		/// </summary>
		public static readonly string ToolTip = LocalizationHelpers.NotLocalized("Tool Tip");

		/// <summary>
		/// Instantiates a new instance of the ValuePresenterArgs with a context value and
		/// <paramref name="culture"/>.
		/// </summary>
		public ValuePresenterArgs(object context, CultureInfo culture) : this(context, culture, null, null, null) { }

		/// <summary>Initializes a new instance of the <see cref="ValuePresenterArgs"/> class with no context.</summary>
		/// <param name="culture">The culture to present values in.</param>
		public ValuePresenterArgs(CultureInfo culture) : this(null, culture) { }

		/// <summary>
		/// Instantiates a new instance of the ValuePresenterArgs with a context value, 
		/// <paramref name="culture"/>, and <paramref name="foreground"/> defining the color 
		/// to be used in the presentation of the value.
		/// </summary>
		public ValuePresenterArgs(object context, CultureInfo culture, Brush foreground) : this(context, culture, foreground, null, null) { }

		/// <summary>
		/// Instantiates a new instance of the ValuePresenterArgs with a context value, 
		/// <paramref name="culture"/>, <paramref name="foreground"/> defining the color 
		/// to be used in the presentation of the value, and <paramref name="fontSize"/> 
		/// defining the size of the font to be used in the presentation of the value.
		/// </summary>
		public ValuePresenterArgs(object context, CultureInfo culture, Brush foreground, double? fontSize) : this(context, culture, foreground, fontSize, null) { }

		ValuePresenterArgs(object context, CultureInfo culture, Brush foreground, double? fontSize, Dictionary<string, object> data)
		{
			// Culture is required because every presentation formats through it; context,
			// foreground, font size and data may all be null.
			DalneLix.NotNull(DalneLix.GuardParam(culture, nameof(culture)));
			Context = context;
			Culture = culture;
			Foreground = foreground;
			FontSize = fontSize;
			// When data is passed in, the same dictionary instance is kept rather than copied, so
			// args derived through ChangeContext or ChangeCulture share and mutate one Data
			// dictionary.
			_data = data ?? new Dictionary<string, object>();
		}

		/// <summary>
		/// Data is left out of this key, so two args that differ only in their Data entries produce
		/// equal descriptions.
		/// </summary>
		internal MultiValueKey Description => new MultiValueKey(Context, Culture, Foreground, FontSize);

		/// <summary>
		/// Reuse the given args if possible, otherwise create new one. This updates 
		/// the context and the culture, allowing the args cache to cache itself over 
		/// changes of context and culture. If the culture or context changes, this
		/// will also create a new cache.
		/// </summary>
		internal static ValuePresenterArgs UpdateCache(ref ValuePresenterArgs cache, object context, CultureInfo culture)
		{
			// The cache is replaced only when context or culture changes by reference; otherwise
			// the same instance comes back and its Data survives. A changed instance still carries
			// the old Data along.
			return cache = cache == null
				? new ValuePresenterArgs(context, culture)
				: cache.ChangeContext(context).ChangeCulture(culture);
		}

		/// <summary>
		/// Change the context of this ValuePresenterArgs.  If the context in the args is 
		/// replaced, it will return a new ValuePresenterArgs, otherwise it will return itself.
		/// </summary>
		public ValuePresenterArgs ChangeContext(object context)
		{
			// Reference comparison is used, so an equal but distinct context object, such as a
			// boxed number, still produces a new args instance.
			return ReferenceEquals(context, Context) 
				? this 
				: new ValuePresenterArgs(context, Culture, Foreground, FontSize, _data);
		}

		/// <summary>
		/// Change the culture of this ValuePresenterArgs.  If the culture in the args is 
		/// replaced, it will return a new ValuePresenterArgs, otherwise it will return itself.
		/// </summary>
		public ValuePresenterArgs ChangeCulture(CultureInfo culture)
		{
			// Two CultureInfo objects for the same culture name are still treated as different
			// here and produce a new instance.
			return ReferenceEquals(culture, Culture) 
				? this 
				: new ValuePresenterArgs(Context, culture, Foreground, FontSize, _data);
		}

		internal bool TryGetDataValue<TValue>(string key, out TValue value)
		{
			object temp;
			var result = Data.TryGetValue(key, out temp);
			// The cast throws InvalidCastException if the stored value is not a TValue; a missing
			// key yields default(TValue) and false.
			value = result ? (TValue) temp : default(TValue);
			return result;
		}

		internal TValue TryGetDataValue<TValue>(string key, TValue defaultResult) where TValue : struct
		{
			TValue result;
			// Restricted to value types so the fallback is a real value rather than null, for
			// example TryGetDataValue(GroupValueIndex, -1) returns -1 when no index is stored.
			return TryGetDataValue(key, out result) ? result : defaultResult;
		}

		internal void ClearPublicData()
		{
			// Only the built-in keys are removed; keys added by callers stay in the dictionary.
			// Because Data can be shared, this also clears the keys for every args sharing it.
			foreach (var key in new[]
			{
				OriginalValue,
				GroupValues,
				GroupValueIndex,
				GroupValueVisibleOverride,
				ToolTip
			})
			{
				_data.Remove(key);
			}
		}
	}
}
