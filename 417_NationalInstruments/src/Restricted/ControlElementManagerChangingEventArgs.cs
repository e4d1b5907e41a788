namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides data for the manager changing event of a <see cref="ControlElement"/>.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    public class ControlElementManagerChangingEventArgs
    {
		/// <summary>
		/// This class does not derive from EventArgs, unlike the other argument types. Its one
		/// value is read-only, so handlers can inspect the pending manager but cannot veto or
		/// replace it.
		/// </summary>
		private ControlManager newManager;
        #region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementManagerChangingEventArgs"/> class.
		/// </summary>
		/// <param name="newManager">
		/// The new <see cref="ControlManager"/> that will manage the <see cref="ControlElement"/>.
		/// </param>
		public ControlElementManagerChangingEventArgs(ControlManager newManager)
		{
			// Null is stored as it is, so the new manager may be absent.
			this.newManager = newManager;
		}
        #endregion

        #region Properties
		/// <summary>
		/// Gets the new <see cref="ControlManager"/> that will manage the <see cref="ControlElement"/>.
		/// </summary>
		public ControlManager NewManager
		{
			get { return this.newManager; }
		}
		#endregion
    }
}
