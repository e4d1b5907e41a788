/*
 * A user control with three object-valued dependency properties, Header, Controls and Body, each
 * defaulting to null, so their content can be set or bound from markup; the CLR properties below
 * only forward to GetValue and SetValue.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.LicenseManagement.UI.Views
{
  /// <summary>
  /// Interaction logic for ActivationPageTemplate.xaml.
  /// </summary>
  [ExcludeFromCodeCoverage]
  public partial class ActivationPageTemplate : UserControl
  {
    // Dependency properties
    public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(ActivationPageTemplate), new UIPropertyMetadata(null));
    public static readonly DependencyProperty ControlsProperty = DependencyProperty.Register("Controls", typeof(object), typeof(ActivationPageTemplate), new UIPropertyMetadata(null));
    public static readonly DependencyProperty BodyProperty = DependencyProperty.Register("Body", typeof(object), typeof(ActivationPageTemplate), new UIPropertyMetadata(null));

    // Constructor for ActivationPageTemplate
    public ActivationPageTemplate()
    {
      // Loads the control's XAML-defined visual tree; without it the template has nothing to show.
      InitializeComponent();
    }

    public object Header
    {
      // Returns null until a value is set, matching the default registered in the metadata.
      get { return GetValue(HeaderProperty); }
      set { SetValue(HeaderProperty, value); }
    }

    public object Controls
    {
      get { return GetValue(ControlsProperty); }
      set { SetValue(ControlsProperty, value); }
    }

    public object Body
    {
      get { return GetValue(BodyProperty); }
      set { SetValue(BodyProperty, value); }
    }
  }
}
