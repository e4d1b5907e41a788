using System;
using NationalInstruments.UI;
using System.Security.Permissions;
using System.Security;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides information about a change of value in a numeric control before the change takes place.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class BeforeChangeNumericControlValueEventArgs : BeforeChangeNumericValueEventArgs
	{
		/// <summary>
		/// Fixed at construction, with no setter, so handlers can read the change's origin but
		/// cannot alter it.
		/// </summary>
		bool externalSource;

		/// <summary>
		/// Initializes a new instance of the <see cref="BeforeChangeNumericControlValueEventArgs" /> class.
		/// </summary>
		/// <param name="oldValue">Value contained in the control before the value has changed.</param>
		/// <param name="newValue">Value passed to the control that it should change to.</param>
		/// <param name="action">Activity that led to the change.</param>
		/// <param name="cancel">Determines whether a change in value should be allowed.</param>
		/// <param name="externalSource">Determines whether the source of the change was outside the control.</param>
		public BeforeChangeNumericControlValueEventArgs(double oldValue, double newValue, NationalInstruments.UI.Action action, bool cancel, bool externalSource)
			:base(oldValue, newValue, action, cancel)
		{
			// Only this flag is added here; old value, new value, action and the initial cancel
			// state are held by the base class.
			this.externalSource = externalSource;
		}

		/// <summary>
		/// Gets a value indicating whether the source of the change was outside the control.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the change came from outside the control; otherwise, <see langword="false"/>.
		/// </value>
		public bool ExternalSource
		{
			get { return externalSource; }
		}
	}
}
