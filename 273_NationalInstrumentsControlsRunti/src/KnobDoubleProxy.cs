/*
 * Exposes a KnobDouble's value as a double for a running desktop panel. Every accessor first calls
 * ThrowUnsupportedIfOnHtml, so none of them works on an HTML panel. When HasRange is true, reads
 * and writes go through GetNumericValue and SetNumericValue; otherwise they use the control's own
 * properties.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Control proxy for  double type radial data type.
	/// </summary>
	[HiddenInClassHierarchy]
	[HasLocalizableResources("KnobProxy")]
	public class KnobDoubleProxy : RadialNumericPointerProxy
	{
		/// <summary>
		/// Value property of the knob.
		/// </summary>
		public double Value
		{
			get
			{
				ThrowUnsupportedIfOnHtml();
				// HasRange is tested inside the lambda, so each read picks its path at the time it
				// runs.
				return InvokeGetter(() => { return HasRange ? GetNumericValue() : ((KnobDouble)ProxiedObject).Value; });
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
						((KnobDouble)ProxiedObject).Value = value;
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
		public double ValueSignaling
		{
			set
			{
				ThrowUnsupportedIfOnHtml();
				ForceInvokeSetter(() =>
				{
					if (HasRange)
					{
						// The signaling write passes SkipValueChangedOnClient, falls back to the
						// control's ValueSignaling, and reports nameof(ValueSignaling) rather than
						// ValuePropertyName.
						SetNumericValue(value, false, ValueChangedFlags.SkipValueChangedOnClient);
					}
					else
					{
						((KnobDouble)ProxiedObject).ValueSignaling = value;
					}
				},
				false,
				true,
				nameof(ValueSignaling));
			}
		}
	}
}
