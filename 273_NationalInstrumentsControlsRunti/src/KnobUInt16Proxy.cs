using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
// The knob's own control: 013's KnobUInt16 is the numeric pointer these proxies read and write.
using NumericPointerControl = NationalInstruments.Controls.KnobUInt16;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Component that provides support for creating proxy references for KnobUInt16 controls.
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.KnobUInt16")]
	public class KnobUInt16ProxyFactory : ControlReferenceProxyFactory<KnobUInt16Proxy>
	{
		/// <summary>
		/// Runtime identifier for this control proxy.
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.KnobUInt16";

		/// <summary>
		/// Finds or creates a proxy that represents the control identified by modelId.
		/// The creation of the proxy is delegated to ControlReferenceExports.FindOrCreateControlReference.
		/// </summary>
		/// <param name="modelId">The runtime identifier of the control.</param>
		/// <param name="executable">The executable that is associated with the control.</param>
		/// <returns>The created proxy.</returns>
		public static KnobUInt16Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
			// The double cast is needed because the factory result is not statically typed as this
			// proxy. A wrong registration fails here with an invalid cast.
			return (KnobUInt16Proxy)(object)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
		}

		/// <summary>
		/// Finds or creates a proxy reference that represents the control identified by modelId.
		/// The creation of the proxy is delegated to ControlReferenceExports.FindOrCreateControlReference.
		/// </summary>
		/// <param name="modelId">The runtime identifier of the control.</param>
		/// <param name="executable">The executable that is associated with the control.</param>
		/// <returns>The proxy reference.</returns>
		public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{
			// The int-to-uint cast keeps the bits, so a negative reference comes back as a large
			// unsigned number. For example, -2 becomes 4294967294.
			return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}

	/// <summary>
	/// Proxy class for <see cref="NationalInstruments.Controls.KnobUInt16"/>
	/// </summary>
	[HiddenInClassHierarchy]
	[HasLocalizableResources("KnobProxy")]
	public class KnobUInt16Proxy : RadialNumericPointerProxy
	{
		/// <summary>Gets or sets the value on the LabVIEW Block Diagram.</summary>
		public UInt16 Value
		{
			get
			{
				ThrowUnsupportedIfOnHtml();
				return InvokeGetter<UInt16>(() =>
				{
					// The explicit cast narrows the control's stored value to UInt16, covering the
					// range 0 to 65535.
					return (UInt16)((NumericPointerControl)ProxiedObject).Value;
				});
			}
			set
			{
				ThrowUnsupportedIfOnHtml();
				// Passing ValuePropertyName keeps ordinary change signalling for all views.
				ForceInvokeSetter(() => { ((NumericPointerControl)ProxiedObject).Value = value; }, false, true, ValuePropertyName);
			}
		}

		/// <summary>
		/// Sets the <see cref="Value"/> property with "signaling" suppressed.
		/// </summary>
		/// <remarks>
		/// Suppressing "signaling" means generating the appropriate change events for the 
		/// target control and only its associated terminal. This prevents the all generated controls from receiving 
		/// notifications after a change is made. This is important for breaking out of rebinding loops that can 
		/// occur if a diagram constant and a control are bound to a reference's value simulaneously.
		/// </remarks>
		public UInt16 ValueSignaling
		{
			set
			{
				ThrowUnsupportedIfOnHtml();
				// Using the "ValueSignaling" name restricts change events to this control and its
				// terminal.
				ForceInvokeSetter(() => { ((NumericPointerControl)ProxiedObject).Value = value; }, false, true, "ValueSignaling");
			}
		}
	}
}
