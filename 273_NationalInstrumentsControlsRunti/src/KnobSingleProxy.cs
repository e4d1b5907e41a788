/*
 * Exposes a KnobSingle's value as a float for a running desktop panel. Each accessor calls
 * ThrowUnsupportedIfOnHtml first, so none of them works on an HTML panel. With HasRange true,
 * values go through GetNumericValue and SetNumericValue; otherwise they use the control's Value or
 * ValueSignaling.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Control proxy for single type knob.
	/// </summary>
	[HiddenInClassHierarchy]
	[HasLocalizableResources("KnobProxy")]
	public class KnobSingleProxy : RadialNumericPointerProxy
	{
		/// <summary>
		/// Value property of the knob.
		/// </summary>
		public float Value
		{
			get
			{
				ThrowUnsupportedIfOnHtml();
				// HasRange is evaluated inside the lambda, so the path is chosen at the moment of
				// each read.
				return InvokeGetter(() => { return HasRange ? GetNumericValue() : ((KnobSingle)ProxiedObject).Value; });
			}
			set
			{
				ThrowUnsupportedIfOnHtml();
				ForceInvokeSetter(() =>
				{
					if (HasRange)
					{
						SetNumericValue(value);
					}
					else
					{
						((KnobSingle)ProxiedObject).Value = value;
					}
				},
				false,
				true,
				ValuePropertyName);
			}
		}

		/// <summary>
		/// Value property of the knob.
		/// </summary>
		public float ValueSignaling
		{
			set
			{
				ThrowUnsupportedIfOnHtml();
				ForceInvokeSetter(() =>
				{
					if (HasRange)
					{
						// This write differs from the Value setter: it passes
						// SkipValueChangedOnClient, uses the control's ValueSignaling, and names
						// nameof(ValueSignaling) to ForceInvokeSetter.
						SetNumericValue(value, false, ValueChangedFlags.SkipValueChangedOnClient);
					}
					else
					{
						((KnobSingle)ProxiedObject).ValueSignaling = value;
					}
				},
				false,
				true,
				nameof(ValueSignaling));
			}
		}
	}
}
