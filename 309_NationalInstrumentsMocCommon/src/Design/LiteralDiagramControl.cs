using System.Windows;
using NationalInstruments.Design;

namespace NationalInstruments.MocCommon.Design
{
  /// <summary>DiagramControl that activates the necessary triggers to visualize Framed Literal styling (nub and hover effects)</summary>
  public class LiteralDiagramControl : DiagramControl
  {
    /// <summary>DependencyProperty to provide binding to the view model</summary>
    public static readonly DependencyProperty BindableViewModelProperty;

    /// <summary>
    /// Registers the bindable property with no metadata, so it has no default value or change
    /// callback and starts out null.
    /// </summary>
    static LiteralDiagramControl()
    {
      BindableViewModelProperty = DependencyProperty.Register("BindableViewModel", typeof (object), typeof (LiteralDiagramControl), (PropertyMetadata) null);
      // Points the default style key at this type, so WPF looks for an implicit style keyed on
      // LiteralDiagramControl rather than falling back to DiagramControl's style.
      DefaultStyleKeyProperty.OverrideMetadata(typeof (LiteralDiagramControl), (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (LiteralDiagramControl)));
    }

    /// <summary>View model bindable property</summary>
    public object BindableViewModel
    {
      get => this.GetValue(LiteralDiagramControl.BindableViewModelProperty);
      set => this.SetValue(LiteralDiagramControl.BindableViewModelProperty, value);
    }
  }
}
