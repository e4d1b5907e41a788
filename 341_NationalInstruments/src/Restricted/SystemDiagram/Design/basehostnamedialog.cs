/*
 * Base window for dialogs that edit a hardware alias used as a host name. The constructor reads
 * the current alias from the diagram content and resolves the remote-system services. A derived
 * window must call RegisterDialogControls once its controls exist. That call hooks the events and
 * fills the text box. Each edit enables the update button only for non-blank text and resets the
 * warning. Clicking update checks the name with the HardwareAliasService and then for uniqueness
 * among known remote systems. It shows a warning or sets DialogResult to true. OnClosed unhooks
 * the events and drops the references.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Identity;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Util;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal class BaseHostNameDialog : BaseWindow
  {
    /// <summary>
    /// When true, the update click rejects a name already used by a known remote system, unless it
    /// equals the original name ignoring case.
    /// </summary>
    private readonly bool _requireUniqueHostName;
    private ISystemModelContent _diagramContent;
    private ShellTextBox _hostNameTextBox;
    private ShellTextBlock _warningMessageTextBlock;
    private Button _updateButton;

    /// <summary>
    /// Uniqueness is required here only when the content's match state reports IsMatchedAny.
    /// </summary>
    protected BaseHostNameDialog(ICompositionHost host, ISystemModelContent diagramContent)
      : this(host, diagramContent, diagramContent.GetMatchState().IsMatchedAny())
    {
    }

    protected BaseHostNameDialog(
      ICompositionHost host,
      ISystemModelContent diagramContent,
      bool requireUniqueHostName)
    {
      this._diagramContent = diagramContent;
      string str;
      // The TryGetValue result is ignored, so OriginalHostName is whatever the out parameter
      // holds.
      this._diagramContent.TryGetValue<string>(DiscoverySymbols.HardwareAlias, out str);
      this.OriginalHostName = str;
      this._requireUniqueHostName = requireUniqueHostName;
      // Both services are resolved once, at construction, from the composition host.
      this.RemoteSystemsManager = host.GetSharedExportedValue<IRemoteSystemsManager>();
      this.ScheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
    }

    protected IRemoteSystemsManager RemoteSystemsManager { get; }

    protected IScheduledActivityManager ScheduledActivityManager { get; }

    public string OriginalHostName { get; }

    /// <summary>
    /// Reads the live text box, so it needs RegisterDialogControls to have run first.
    /// </summary>
    public virtual string RequestedHostName
    {
      get
      {
        return this._hostNameTextBox.Text;
      }
    }

    /// <summary>
    /// Derived dialogs may return false so that a click accepts the name without validation; the
    /// base always validates.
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
        return this._warningMessageTextBlock.Text;
      }
    }

    internal PlatformBrush CurrentWarningMessageColor
    {
      get
      {
        // DisplayWarningMessage and ClearWarningMessage set Foreground to PlatformBrushes values,
        // which this cast reads back.
        return (PlatformBrush) this._warningMessageTextBlock.Foreground;
      }
    }

    /// <summary>
    /// Text shown while no warning is active; the base shows nothing.
    /// </summary>
    protected virtual string DefaultWarningText
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// The other members read these controls. The TextChanged handler is attached before
    /// InitializeHostNameTextBox, so putting the original name into the box runs
    /// UpdateValidationState whenever that text differs from the current one.
    /// </summary>
    protected void RegisterDialogControls(
      ShellTextBox hostNameTextBox,
      ShellTextBlock warningMessageTextBlock,
      Button updateButton)
    {
      this._hostNameTextBox = hostNameTextBox;
      this._warningMessageTextBlock = warningMessageTextBlock;
      this._updateButton = updateButton;
      this._hostNameTextBox.TextChanged += new TextChangedEventHandler(this.HostNameTextBox_TextChanged);
      this._updateButton.Click += new RoutedEventHandler(this.UpdateButton_Click);
      this.InitializeHostNameTextBox();
    }

    /// <summary>
    /// Unhooks the handlers added in RegisterDialogControls and clears the content and Owner
    /// references held by the window.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      this._hostNameTextBox.TextChanged -= new TextChangedEventHandler(this.HostNameTextBox_TextChanged);
      this._updateButton.Click -= new RoutedEventHandler(this.UpdateButton_Click);
      this._diagramContent = (ISystemModelContent) null;
      this.Owner = (Window) null;
      base.OnClosed(e);
    }

    protected void InitializeHostNameTextBox()
    {
      this._hostNameTextBox.Text = this.OriginalHostName;
      HardwareAliasService hardwareAliasService = this._diagramContent.QueryService<HardwareAliasService>().FirstOrDefault<HardwareAliasService>();
      // Without an alias service the text box keeps its default length limit.
      if (hardwareAliasService != null)
        this._hostNameTextBox.MaxLength = hardwareAliasService.GetMaximumAliasLength(this._diagramContent);
      this._hostNameTextBox.Focus();
      // Selecting all the text makes the first keystroke replace the original name.
      this._hostNameTextBox.SelectAll();
    }

    protected virtual void HostNameTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
      this.UpdateValidationState();
    }

    protected void UpdateValidationState()
    {
      // Returns quietly if it is called before the controls are registered.
      if (this._updateButton == null)
        return;
      // A whitespace-only name disables the update button, and each edit resets any earlier
      // warning to the default text.
      this._updateButton.IsEnabled = !string.IsNullOrWhiteSpace(this.RequestedHostName);
      this.ClearWarningMessage();
    }

    private void UpdateButton_Click(object sender, RoutedEventArgs e)
    {
      // Validity is checked before uniqueness, so an invalid name shows the validation warning
      // even if it is also taken.
      if (this.ShouldDeployHostNameChange)
      {
        string hostName = this._hostNameTextBox.Text;
        string warning;
        if (this.IsHostNameInvalid(hostName, out warning))
        {
          this.DisplayWarningMessage(warning);
          return;
        }
        if (this.IsHostNameInUse(hostName))
        {
          this.DisplayWarningMessage(LocalizedStrings.UpdateControllerDialog_NameInUseMessage);
          return;
        }
      }
      // Setting DialogResult on a window shown as a dialog closes it with a true result.
      this.DialogResult = new bool?(true);
    }

    private bool IsHostNameInUse(string name)
    {
      // Example: original "rio-a" and typed "RIO-A" are equal ignoring case, so the name counts as
      // free; typed "rio-b" with a remote system named "RIO-B" counts as taken.
      return this._requireUniqueHostName && !string.Equals(this.OriginalHostName, name, StringComparison.InvariantCultureIgnoreCase) && this.RemoteSystemsManager.RemoteSystems.Any<IRemoteSystem>((Func<IRemoteSystem, bool>) (x => string.Equals(x.HostName, name, StringComparison.InvariantCultureIgnoreCase)));
    }

    private bool IsHostNameInvalid(string name, out string warning)
    {
      warning = (string) null;
      HardwareAliasService hardwareAliasService = this._diagramContent.QueryService<HardwareAliasService>().FirstOrDefault<HardwareAliasService>();
      // A missing alias service counts as valid; a failed check with an empty warning gets the
      // generic invalid-name message.
      if (hardwareAliasService == null || hardwareAliasService.ValidateHardwareAlias(name, this._diagramContent, out warning))
        return false;
      if (string.IsNullOrEmpty(warning))
        warning = LocalizedStrings.UpdateControllerDialog_NameInvalidMessage;
      return true;
    }

    private void DisplayWarningMessage(string message)
    {
      this._warningMessageTextBlock.Text = message;
      this._warningMessageTextBlock.Foreground = (Brush) PlatformBrushes.NIWarningBrush;
      // The text box State "Warning" is cleared back to null by ClearWarningMessage.
      this._hostNameTextBox.State = "Warning";
    }

    private void ClearWarningMessage()
    {
      this._warningMessageTextBlock.Text = this.DefaultWarningText;
      this._warningMessageTextBlock.Foreground = (Brush) PlatformBrushes.NIBlackBrush;
      this._hostNameTextBox.State = (string) null;
    }
  }
}
