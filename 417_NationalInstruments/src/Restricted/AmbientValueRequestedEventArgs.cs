using System;
using NationalInstruments.UI;
using System.Security.Permissions;
using System.Security;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides information about a request for the ambient value of a property.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class AmbientValueRequestedEventArgs : EventArgs
	{
		private object propertyKey;
		private object ambientValue;


		/// <summary>
		/// Initializes a new instance of the <see cref="AmbientValueRequestedEventArgs" /> class.
		/// </summary>
		/// <param name="propertyKey">The key of the property for which the ambient value was requested</param>
		public AmbientValueRequestedEventArgs(object propertyKey)
		{
			this.propertyKey = propertyKey;
			// The ambient value starts as null; a handler that sets nothing leaves null for the
			// requester to treat as no ambient value supplied.
			this.ambientValue = null;
		}

		/// <summary>
		/// Gets the key of the property for which the ambient value was requested
		/// </summary>
		public object PropertyKey
		{
			get { return propertyKey; }
		}

		/// <summary>
		/// Gets or sets the ambient value for the specific property key.
		/// </summary>
		public object AmbientValue
		{
			get { return ambientValue; }
			// Any handler may overwrite the value, so with several handlers the last one to set it
			// wins.
			set { ambientValue = value; }
		}

		/// <summary>
		/// Creates a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
            // ToString shows only the ambient value, not the property key.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Value={1}", this.GetType().Name, this.AmbientValue);
		}
	}
}
