using System.ComponentModel;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides a key to use for uniquely identifing a property.
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    public class PropertyKey
	{
  
		/// <summary>
		/// The name is stored as given and may be null; the class defines no equality, so two keys
		/// with the same name count as equal only when they are the same object.
		/// </summary>
		private string _propertyName;

		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="propertyName">Name of the property to create the key for.</param>
		public PropertyKey(string propertyName)
		{
			_propertyName = propertyName;
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		public string PropertyName
		{
			get { return _propertyName; }
		}
	}
}
