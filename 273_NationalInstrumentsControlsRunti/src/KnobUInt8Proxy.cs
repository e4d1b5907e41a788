using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
// The knob's own control: 013's KnobUInt8 is the numeric pointer these proxies read and write.
using NumericPointerControl = NationalInstruments.Controls.KnobUInt8;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Component that provides support for creating proxy references for KnobUInt8 controls.
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.KnobUInt8")]
	public class KnobUInt8ProxyFactory : ControlReferenceProxyFactory<KnobUInt8Proxy>
	{
		/// <summary>
		/// Runtime identifier for this control proxy.
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.KnobUInt8";

		/// <summary>
		/// Finds or creates a proxy that represents the control identified by modelId.
		/// The creation of the proxy is delegated to ControlReferenceExports.FindOrCreateControlReference.
		/// </summary>
		/// <param name="modelId">The runtime identifier of the control.</param>
		/// <param name="executable">The executable that is associated with the control.</param>
		/// <returns>The created proxy.</returns>
		public static KnobUInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
			// The cast through object is needed because the factory's return type is not this
			// proxy. It throws if the model id maps to another proxy kind.
			return (KnobUInt8Proxy)(object)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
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
			// Reinterpreting the int as uint keeps the bit pattern, so -1 becomes 4294967295.
			return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}

	/// <summary>
	/// Proxy class for <see cref="NationalInstruments.Controls.KnobUInt8"/>
	/// </summary>
	[HiddenInClassHierarchy]
	[HasLocalizableResources("KnobProxy")]
	public class KnobUInt8Proxy : RadialNumericPointerProxy
	{
		/// <summary>Gets or sets the value on the LabVIEW Block Diagram.</summary>
		public byte Value
		{
			get
			{
				ThrowUnsupportedIfOnHtml();
				return InvokeGetter<byte>(() =>
				{
					// The explicit cast to byte narrows the stored value to the range 0 to 255.
					return (byte)((NumericPointerControl)ProxiedObject).Value;
				});
			}
			set
			{
				ThrowUnsupportedIfOnHtml();
				// The byte widens implicitly when assigned to the control's value.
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
		public byte ValueSignaling
		{
			set
			{
				ThrowUnsupportedIfOnHtml();
				// Using "ValueSignaling" as the property name keeps events local to this control
				// and its terminal.
				ForceInvokeSetter(() => { ((NumericPointerControl)ProxiedObject).Value = value; }, false, true, "ValueSignaling");
			}
		}
	}
}
