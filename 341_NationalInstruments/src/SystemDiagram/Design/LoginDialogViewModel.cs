using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
	/// <summary>
	/// View model to represent the LoginDialog.
	/// </summary>
	internal class LoginDialogViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// The content may be null-checked only via the argument verifier on the action; hostname
		/// and address are filled only when the content is rooted, otherwise they stay null.
		/// </summary>
		public LoginDialogViewModel(ISystemModelContent deviceDiagramContent,
			Func<ISystemModelContent, string, string, Task<bool>> actionRequiringCredentials, string message)
		{
			Verifier.VerifyArgumentIsNotNull(actionRequiringCredentials, nameof(actionRequiringCredentials));

			_deviceDiagramContent = deviceDiagramContent;
			ActionRequiringCredentials = actionRequiringCredentials;

			DescriptionText = string.IsNullOrEmpty(message) ? LocalizedStrings.LoginDialog_Description : message;
			if (_deviceDiagramContent.IsRooted())
			{
				var discoverySourceModel = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(_deviceDiagramContent);
				Hostname = discoverySourceModel.TryGetValue(DiscoverySymbols.ConnectionHostname, out string hostname) ? hostname : string.Empty;
				// Only the first discovered IP address is shown.
				Address = discoverySourceModel.TryGetValue(DiscoverySymbols.ConnectionIPAddress, out IReadOnlyList<IPAddress> addressList) ? addressList.First().ToString() : string.Empty;
			}
		}

		/// <summary>
		/// Event fired when the property of this view model changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Event fired when the dialog should close.
		/// </summary>
		public event EventHandler CloseDialog;

		/// <summary>
		/// Username credential for device.
		/// </summary>
		public string UserName { get; set; } = "admin";

		public string Hostname { get; private set; }

		public string Address { get; private set; }

		public string DescriptionText
		{
			get { return _descriptionText; }
			private set
			{
				if (_descriptionText != value)
				{
					_descriptionText = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Password credential for device.
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Dialog return value for this dialog.
		/// Returns <c>true</c> if the user is logged in and can execute the <see cref="ActionRequiringCredentials"/>.
		/// </summary>
		public bool DialogResult { get; set; }

		/// <summary>
		/// Input to this dialog, which represents the action that requires the login credentials.
		/// </summary>
		public Func<ISystemModelContent, string, string, Task<bool>> ActionRequiringCredentials { get; }

		/// <summary>
		/// Invokes this viewmodel's "ActionRequiringCredentials" with the approperiate parameters.
		/// </summary>
		/// <returns>True if the result of the <see cref="ActionRequiringCredentials"/> is True.</returns>
		private async Task<bool> InvokeActionRequiringCredentialsAsync()
		{
			// A second login while one is running returns false instead of queueing, which
			// LogInAsync then reports as a failed login.
			if (IsBusy)
			{
				// Don't interrupt the other execution
				return false;
			}

			// Disposing restores IsBusy and the cursor even when the action throws.
			using (SetBusy())
			{
				return await ActionRequiringCredentials(_deviceDiagramContent, UserName, Password);
			}
		}

		/// <summary>
		/// Returns true if this view model is connecting.
		/// </summary>
		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				if (_isBusy != value)
				{
					_isBusy = value;
					NotifyPropertyChanged(nameof(IsBusy));
				}
			}
		}

		/// <summary>
		/// Attempts to logIn with the current credentials.
		/// </summary>
		/// <returns>Task that returns ResultStatus.</returns>
		public async Task LogInAsync()
		{
			var success = false;
			try
			{
				// Send the action with credentials to the diagram model.
				success = await InvokeActionRequiringCredentialsAsync();
			}
			catch (UnauthorizedAccessException)
			{
				// Could not log in with given credentials : logging in occurs on background thread.
			}

			DialogResult = success;

			if (success)
			{
				CloseDialog?.Invoke(this, EventArgs.Empty);
				return;
			}

			// A failed attempt replaces the description with the error text and switches State to
			// "Error" for the view to style; the dialog stays open for another try.
			DescriptionText = LocalizedStrings.LoginDialog_ErrorDescription;
			State = "Error";
		}

		/// <summary>
		/// The state of this element
		/// </summary>
		public string State
		{
			get { return _state; }
			set
			{
				if (_state != value)
				{
					_state = value;
					NotifyPropertyChanged(nameof(State));
				}
			}
		}

		private readonly ISystemModelContent _deviceDiagramContent;
		private bool _isBusy;
		private string _state = string.Empty;
		private string _descriptionText = string.Empty;

		/// <summary>
		/// Notifies any bindings to this view model they should update their current values.
		/// </summary>
		protected virtual void NotifyPropertyChanged([CallerMemberName] string name = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}

		private IDisposable SetBusy()
		{
			IsBusy = true;
			var mouseDisposable = PlatformMouse.SetMouseCursor(System.Windows.Input.Cursors.Wait);

			return new DisposeAction(() =>
			{
				IsBusy = false;
				mouseDisposable.Dispose();
			});
		}
	}
}
