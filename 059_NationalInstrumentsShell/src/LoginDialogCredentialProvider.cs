using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Core;


namespace NationalInstruments.Shell
{
	/// <summary>
	/// Displays the login dialog to obtain the needed credentials.
	/// </summary> 
	[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
	public class LoginDialogCredentialProvider : IProvideCredentials
	{
		/// <summary>
		/// Gets/sets the host for creating types and getting a reference to SourceModel.Shell.IUserInterface.
		/// </summary> 
		[Import]
		public ICompositionHost Host { get; set; }

		/// <summary>
		/// Gets if this provider is currently able to get credentials. 
		/// For example, if there is no UI visible it will return false.
		/// </summary> 
		public bool CanProvideCredentials
		{
			get
			{
				// False when there is no host or no active root visual, since the dialog needs an
				// owner to show modally.
				if (Host != null)
				{
					IUserInterface ui = Host.GetExportedValue<IUserInterface>();
					if (ui != null && ui.ActiveRootVisual != null)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Gets user credentials.  This may or may not be asynchronous depending on the implementation.
		/// </summary> 
		/// <param name="forceNewCredentials">Indicates if saved credentials should be ignored, requiring the user to login again.</param> 
		/// <param name="onComplete">The callback with results of the operation.</param> 
		public void GetCredentials(bool forceNewCredentials, Action<Credentials> onComplete)
		{
			// PlatformBeginInvokeBackground since we may be called from Restricted.PlatformSupport.ContextSwitchResult
			PlatformSupport.BeginInvokeBackground(Host.Dispatcher, () =>
				{
					// Created through the host so its imports are satisfied and the auth client
					// exists.
					LoginDialog dlg = Host.CreateInstance<LoginDialog>();

					// Must precede ShowModal so a forced re-login clears the token before Loaded
					// tries auto sign-in.
					dlg.Initialize(forceNewCredentials);
					IUserInterface ui = Host.GetExportedValue<IUserInterface>();
					dlg.ShowModal(
						ui.ActiveRootVisual,
						(BaseWindow window, object obj) =>
						{
							// Runs on every close; the credentials are passed only when DialogOK
							// is set, otherwise null.
							onComplete(dlg.DialogOK == true ? dlg.Credentials : null);
						},
						null);
				});
		}
	}
}
