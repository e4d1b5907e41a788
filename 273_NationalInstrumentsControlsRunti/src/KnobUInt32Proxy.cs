using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
// The knob's own control: 013's KnobUInt32 is the numeric pointer these proxies read and write.
using NumericPointerControl = NationalInstruments.Controls.KnobUInt32;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Component that provides support for creating proxy references for KnobUInt32 controls.
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.KnobUInt32")]
	public class KnobUInt32ProxyFactory : ControlReferenceProxyFactory<KnobUInt32Proxy>
	{
		/// <summary>
		/// Runtime identifier for this control proxy.
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.KnobUInt32";

		/// <summary>
		/// Finds or creates a proxy that represents the control identified by modelId.
		/// The creation of the proxy is delegated to ControlReferenceExports.FindOrCreateControlReference.
		/// </summary>
		/// <param name="modelId">The runtime identifier of the control.</param>
		/// <param name="executable">The executable that is associated with the control.</param>
		/// <returns>The created proxy.</returns>
		public static KnobUInt32Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
			// The factory returns an untyped reference, so the cast goes through object first. It
			// throws if the registered proxy for modelId is not a KnobUInt32Proxy.
			return (KnobUInt32Proxy)(object)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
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
			// The reference is read as int and then reinterpreted as uint, so its bit pattern is
			// kept. For example, -1 becomes 4294967295.
			return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}

	/// <summary>
	/// Proxy class for <see cref="NationalInstruments.Controls.KnobUInt32"/>
	/// </summary>
	[HiddenInClassHierarchy]
	[HasLocalizableResources("KnobProxy")]
	public class KnobUInt32Proxy : RadialNumericPointerProxy
	{
		/// <summary>Gets or sets the value on the LabVIEW Block Diagram.</summary>
		public uint Value
		{
			get
			{
				ThrowUnsupportedIfOnHtml();
				return InvokeGetter<uint>(() =>
				{
					// The explicit cast narrows the control's wider stored value to uint. A
					// maintainer should keep the control's range within uint so this cast does not
					// truncate.
					return (uint)((NumericPointerControl)ProxiedObject).Value;
				});
			}
			set
			{
				ThrowUnsupportedIfOnHtml();
				// ValuePropertyName is the name that makes this a normal, fully signalling value
				// change. ValueSignaling below differs only in this name.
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
		public uint ValueSignaling
		{
			set
			{
				ThrowUnsupportedIfOnHtml();
				// Naming the change "ValueSignaling" limits events to this control and its own
				// terminal, which breaks rebinding loops.
				ForceInvokeSetter(() => { ((NumericPointerControl)ProxiedObject).Value = value; }, false, true, "ValueSignaling");
			}
		}
	}
}
