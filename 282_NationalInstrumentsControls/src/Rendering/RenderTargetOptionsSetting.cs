using System;
using System.ComponentModel;
using System.Windows.Media;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;


namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Encapsulates a type and validation information for a <see cref="RenderTargetOptions"/> setting.
	/// </summary>
	/// <remarks>
	/// This class provides strongly typed and extensible access to the settings supported by <see cref="RenderTargetOptions"/>.
	/// </remarks>
	[TypeConverter(typeof(EnumObjectConverter<RenderTargetOptionsSetting>))]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes", Justification = "Implemented by EnumObject.")]
	public abstract class RenderTargetOptionsSetting : EnumObject
	{
		/// <summary>
		/// Gets the default value for this setting.
		/// </summary>
		public abstract object DefaultValue { get; }

		/// <summary>
		/// Determines whether the value is valid for this setting.
		/// </summary>
		/// <param name="value">
		/// The value to check for validity.
		/// </param>
		/// <returns>
		/// A <see cref="Boolean"/> value indicating whether the value is valid for this setting.
		/// </returns>
		public abstract bool IsValid(object value);

		/// <summary>
		/// Gets the single instance that represents the FillRule setting.
		/// </summary>
		public static RenderTargetOptionsSetting FillRule { get { return FillRuleSetting.Instance; } }

		/// <summary>
		/// Gets the single instance that represents the GraphLayerPosition setting.
		/// </summary>
		public static RenderTargetOptionsSetting GraphLayerPosition { get { return GraphLayerPositionSetting.Instance; } }

		/// <inheritdoc/>
		public sealed override Type UnderlyingType
		{
			get
			{
				return typeof(RenderTargetOptionsSetting);
			}
		}

		/// <summary>
		/// Only the nested setting classes can derive from this type, which keeps the set of
		/// settings closed to the instances exposed here.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Microsoft.Design",
			"CA2222:ExposedNestedTypeVisibilityShouldNotBeWeakened",
			Justification = "For internal implementaiton only.")]
		private RenderTargetOptionsSetting()
		{
			// Hide construction from users. 
		}

		/// <summary>
		/// Gets the single instance that represents the IsClosed setting.
		/// </summary>
		public static RenderTargetOptionsSetting IsClosed { get; } = new Setting<bool>("IsClosed", false);

		/// <summary>
		/// Gets the single instance that represents the EnableHitTesting setting.
		/// </summary>
		public static RenderTargetOptionsSetting EnableHitTesting { get; } = new Setting<bool>("EnableHitTesting", true);

		/// <summary>
		/// Validity is a plain type test, so a null value is never valid for a non-nullable T and a
		/// boxed value of another type is always rejected.
		/// </summary>
		private class Setting<T> : RenderTargetOptionsSetting
		{
			public Setting(string name, T defaultValue)
			{
				Name = name;
				DefaultValue = defaultValue;
			}

			public sealed override string Name { get; }

			public sealed override object DefaultValue { get; }

			public override bool IsValid(object value)
			{
				return value is T;
			}
		}

		private sealed class FillRuleSetting : Setting<FillRule>
		{
			public static readonly FillRuleSetting Instance = new FillRuleSetting();

			/// <summary>
			/// EvenOdd is the value used when no FillRule is given.
			/// </summary>
			private FillRuleSetting() : base("FillRule", System.Windows.Media.FillRule.EvenOdd) { }

			public override bool IsValid(object value)
			{
				// The nullable cast yields null for anything that is not a boxed FillRule, so only
				// defined enum members of the right type pass.
				FillRule? fillRule = value as FillRule?;
				return fillRule != null && EnumUtility.IsDefined(fillRule.GetValueOrDefault());
			}
		}

		/// <summary>
		/// The nullable type argument makes null the default, and validity goes through the
		/// nullable enum check instead of the plain type test.
		/// </summary>
		private sealed class GraphLayerPositionSetting : Setting<GraphLayerPosition?>
		{
			public static readonly GraphLayerPositionSetting Instance = new GraphLayerPositionSetting();

			private GraphLayerPositionSetting() : base("GraphLayerPosition", null) { }

			public override bool IsValid(object value)
			{
				return DependencyPropertyCallbacks.IsValidNullableEnum<NationalInstruments.Controls.GraphLayerPosition>(value);
			}
		}
	}
}
