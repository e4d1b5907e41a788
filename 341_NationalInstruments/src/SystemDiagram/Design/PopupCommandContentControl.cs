/*
 * A user control shown inside a popup, with an optional header, a panel of command visuals and a
 * close button. At construction it finds the command content placed under RootCommand in the edit
 * site's selection context, and builds visuals for it. When the control is placed in a Popup, it
 * records that popup so the close button can shut it. It drops the Closed subscription again when
 * the popup closes or the parent changes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
  /// <summary>
  /// Interaction logic for PopupCommandContentControl.xaml.
  /// </summary>
  internal partial class PopupCommandContentControl : UserControl
  {
    /// <summary>
    /// Lookup key: the popup shows only content whose RootCommandContent has exactly this command
    /// instance.
    /// </summary>
    public static readonly ICommandEx RootCommand = new ShellRelayCommand()
    {
      LabelTitle = string.Empty,
      UniqueId = "NI.PopupCommandContentControl:Root"
    };

    private const string GestureLocation = "SystemHardware";

    /// <summary>
    /// The recycler builds and reuses the command visuals. GestureLocation is passed to it to tag
    /// where the visuals live.
    /// </summary>
    private readonly VisualRecycler _recycler = new VisualRecycler(GestureLocation);
    private Action _closeParentAction;
    private Popup _parentPopup;

    public PopupCommandContentControl(string header, DocumentEditSite editSite)
    {
      InitializeComponent();
      InitializeHeader(header);
      PopulateCommands(editSite);
    }

    private void InitializeHeader(string header)
    {
      // A null or empty header hides the whole header section instead of showing a blank title.
      if (string.IsNullOrEmpty(header))
      {
        _headerSection.Visibility = Visibility.Collapsed;
        return;
      }

      _header.Text = header;
    }

    /// <summary>
    /// The old popup is always unhooked before the new parent is checked, so moving the control
    /// never leaves two Closed subscriptions.
    /// </summary>
    protected override void OnVisualParentChanged(DependencyObject oldParent)
    {
      base.OnVisualParentChanged(oldParent);

      if (_parentPopup is Popup oldParentPopup)
        oldParentPopup.Closed -= OnParentPopupClosed;
      _parentPopup = null;

      // The logical parent is checked, not the visual one. Only a Popup parent sets up the close
      // action.
      if (LogicalTreeHelper.GetParent(this) is Popup newParentPopup)
      {
        newParentPopup.Closed += OnParentPopupClosed;
        _parentPopup = newParentPopup;
        _closeParentAction = () => newParentPopup.IsOpen = false;
      }
    }

    private void PopulateCommands(DocumentEditSite editSite)
    {
      var context = editSite.CommandContentManager.SelectionContext;
      // The interface == is a reference comparison, so content built with a different command
      // object that has the same UniqueId is not found. Without a match the panel stays empty.
      var rootCommand = context.CommandContents.OfType<RootCommandContent>().FirstOrDefault(i => i.Command == RootCommand);
      if (rootCommand is null)
        return;

      var collectionProvider = new CollectionOrderVisualCollectionProvider(_contentPanel.Children);
      _recycler.PopulateVisuals(collectionProvider, rootCommand.Content, context);
    }

    /// <summary>
    /// Does nothing if the control was never hosted in a Popup.
    /// </summary>
    private void CloseButton_Click(object sender, RoutedEventArgs e) => _closeParentAction?.Invoke();

    /// <summary>
    /// The handler unsubscribes itself, so each popup raises it at most once for this control.
    /// </summary>
    private void OnParentPopupClosed(object sender, EventArgs e) => ((Popup)sender).Closed -= OnParentPopupClosed;
  }
}
