/*
 * Provides a WPF base dialog for choosing a new host name for the controller described by the
 * diagram content. The constructor records the current alias and fetches the remote-systems and
 * scheduled-activity managers from the composition host. A subclass must call
 * RegisterDialogControls once its controls exist; that call hooks the handlers and seeds the text
 * box. Each edit re-enables the update button and clears the warning. Clicking update runs alias
 * validation and a name-collision check before setting DialogResult, and OnClosed unhooks the
 * handlers and drops the references.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
	internal class BaseHostNameDialog : BaseWindow
	{
		/// <summary>
		/// This constructor assumes that if you are in a system that has any hardware matched, then you must distinctively rename
		/// your controller.
		/// </summary>
		protected BaseHostNameDialog(ICompositionHost host, ISystemModelContent diagramContent)
			: this(host, diagramContent, HardwareMatchStateExtensions.IsMatchedAny(HardwareMatchmaker.GetMatchState(diagramContent)))
		{
		}

		/// <summary>
		/// requireUniqueHostName only affects IsHostNameInUse. The shorter constructor passes true
		/// when any hardware in the diagram is matched.
		/// </summary>
		protected BaseHostNameDialog(ICompositionHost host, ISystemModelContent diagramContent, bool requireUniqueHostName)
		{
			_diagramContent = diagramContent;
			diagramContent.TryGetValue(DiscoverySymbols.HardwareAlias, out string oldHostName);
			OriginalHostName = oldHostName;

			_requireUniqueHostName = requireUniqueHostName;

			RemoteSystemsManager = host.GetSharedExportedValue<IRemoteSystemsManager>();
			ScheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
		}

		protected IRemoteSystemsManager RemoteSystemsManager { get; private set; }

		protected IScheduledActivityManager ScheduledActivityManager { get; private set; }

		public string OriginalHostName { get; }

		/// <summary>
		/// Returns a value which should be set after a dialog is completed.
		/// </summary>
		public virtual string RequestedHostName
		{
			get
			{
				// Valid only after RegisterDialogControls has assigned the text box; before that
				// this read fails on a null field.
				return _hostNameTextBox.Text;
			}
		}

		/// <summary>
		/// Specifies if we should attempt to deploy/stop a deployment after a hostname change.
		/// </summary>
		public virtual bool ShouldDeployHostNameChange
		{
			get
			{
				return true;
			}
		}

		internal string CurrentWarningText
		{
			get
			{
				return _warningMessageTextBlock.Text;
			}
		}

		internal PlatformBrush CurrentWarningMessageColor
		{
			get
			{
				return (PlatformBrush)_warningMessageTextBlock.Foreground;
			}
		}

		protected virtual string DefaultWarningText
		{
			get
			{
				return string.Empty;
			}
		}

		protected void RegisterDialogControls(ShellTextBox hostNameTextBox, ShellTextBlock warningMessageTextBlock, Button updateButton)
		{
			_hostNameTextBox = hostNameTextBox;
			_warningMessageTextBlock = warningMessageTextBlock;
			_updateButton = updateButton;

			_hostNameTextBox.TextChanged += HostNameTextBox_TextChanged;
			_updateButton.Click += UpdateButton_Click;

			// The handlers are attached first, so setting Text here runs UpdateValidationState and
			// the button state matches the initial name.
			InitializeHostNameTextBox();
		}

		protected override void OnClosed(EventArgs e)
		{
			// Assumes RegisterDialogControls ran, since the control fields are dereferenced
			// without null checks.
			_hostNameTextBox.TextChanged -= HostNameTextBox_TextChanged;
			_updateButton.Click -= UpdateButton_Click;
			_diagramContent = null;

			Owner = null;

			RemoteSystemsManager = null;
			ScheduledActivityManager = null;

			base.OnClosed(e);
		}

		protected void InitializeHostNameTextBox()
		{
			_hostNameTextBox.Text = OriginalHostName;
			// The length limit comes from the alias service for this diagram, so longer names
			// cannot be typed at all.
			_hostNameTextBox.MaxLength = HardwareAliasService.GetMaximumAliasLength(_diagramContent);
			_hostNameTextBox.Focus();
			_hostNameTextBox.SelectAll();
		}

		protected virtual void HostNameTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			UpdateValidationState();
		}

		protected void UpdateValidationState()
		{
			// Returns early if called before RegisterDialogControls has stored the button.
			if (_updateButton is null)
			{
				return;
			}
			// For example, "   " or an empty box disables the button, while any non-whitespace
			// text enables it.
			_updateButton.IsEnabled = !string.IsNullOrWhiteSpace(RequestedHostName);
			ClearWarningMessage();
		}

		/// <summary>
		/// On update button click ensure that the new hostname is valid and that it does not conflict with other known hostnames.
		///
		/// NOTE: We do not need to perform these validation checks if the HostName does not need to be changed on the device.
		/// </summary>
		private void UpdateButton_Click(object sender, RoutedEventArgs e)
		{
			// When a subclass returns false, any text is accepted with no validation or uniqueness
			// check.
			if (ShouldDeployHostNameChange)
			{
				var hostname = _hostNameTextBox.Text;
				if (IsHostNameInvalid(hostname, out string warning))
				{
					DisplayWarningMessage(warning);
					return;
				}

				if (IsHostNameInUse(hostname))
				{
					DisplayWarningMessage(Restricted.SystemDesigner.Resources.LocalizedStrings.UpdateControllerDialog_NameInUseMessage);
					return;
				}
			}

			DialogResult = true;
		}

		private bool IsHostNameInUse(string name)
		{
			// Case-insensitive on both checks: keeping the original name, even retyped as "CTRL1"
			// for "ctrl1", never counts as a conflict.
			return _requireUniqueHostName &&
				   !string.Equals(OriginalHostName, name, StringComparison.InvariantCultureIgnoreCase) &&
				   RemoteSystemsManager.RemoteSystems.Any(x => string.Equals(x.Hostname, name, StringComparison.InvariantCultureIgnoreCase));
		}

		private bool IsHostNameInvalid(string name, out string warning)
		{
			warning = null;
			// If no HardwareAliasService is found, every name passes this check.
			var hardwareAliasService = _diagramContent.QueryService<HardwareAliasService>().FirstOrDefault();
			if (hardwareAliasService != null && !hardwareAliasService.ValidateHardwareAlias(name, _diagramContent, out warning))
			{
				// Falls back to a generic message when the validator rejects the name without
				// giving a reason.
				if (string.IsNullOrEmpty(warning))
				{
					warning = Restricted.SystemDesigner.Resources.LocalizedStrings.UpdateControllerDialog_NameInvalidMessage;
				}

				return true;
			}
			return false;
		}

		private void DisplayWarningMessage(string message)
		{
			_warningMessageTextBlock.Text = message;
			_warningMessageTextBlock.Foreground = PlatformBrushes.NIWarningBrush;
			// ClearWarningMessage resets this state to null on the next edit.
			_hostNameTextBox.State = "Warning";
		}

		private void ClearWarningMessage()
		{
			_warningMessageTextBlock.Text = DefaultWarningText;
			_warningMessageTextBlock.Foreground = PlatformBrushes.NIBlackBrush;
			_hostNameTextBox.State = null;
		}

		private bool _requireUniqueHostName;

		private ISystemModelContent _diagramContent;
		private ShellTextBox _hostNameTextBox;
		private ShellTextBlock _warningMessageTextBlock;
		private Button _updateButton;
	}
}
