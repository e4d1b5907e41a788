using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace NationalInstruments.SourceModel.Designer
{
/// <summary>
/// A floating tool bar that hosts a tool bar element in a panel whose orientation can be changed.
/// </summary>
[ContentProperty("ToolBar")]
public class FloatingToolBar : UserControl
{
    // the framework toolbar was not liking to have its orientation changed on the fly
    // this is our hacked-in replacement
    readonly FloatingToolBarContent _contentControl;

    /// <summary>
    /// The constructor wraps a FloatingToolBarContent in a Grid. Both the toolbar element and the
    /// orientation are applied to its ContentPanel, not to this control's Content.
    /// </summary>
    public FloatingToolBar()
    {
        _contentControl = new FloatingToolBarContent();
        Content = new Grid();
        ((Grid)Content).Children.Add(_contentControl);
    }

    /// <summary>
    /// Gets or sets the tool bar that this control should display.
    /// </summary>
    /// <value>The toolbar that the control should display.</value>
    public UIElement ToolBar
    {
        get { return (UIElement)GetValue(ToolBarProperty); }
        set { SetValue(ToolBarProperty, value); }
    }

    /// <summary>
    /// Identifies the ToolBar dependency property.
    /// </summary>
    public static readonly DependencyProperty ToolBarProperty =
        DependencyProperty.Register("ToolBar",
                                    typeof(UIElement),
                                    typeof(FloatingToolBar),
                                    new PropertyMetadata(OnToolBarPropertyChanged));

    private static void OnToolBarPropertyChanged(DependencyObject source,
                                                DependencyPropertyChangedEventArgs e)
    {
        var me = (FloatingToolBar)source;
        me.ToolBarPropertyChanged(e);
    }

    private void ToolBarPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        // make sure we get the element as content
        _contentControl.ContentPanel.Children.Clear();
        // The panel is cleared first, so it holds only the latest toolbar element. A value that is
        // not a UIElement becomes null through the cast.
        var element = e.NewValue as UIElement;
        if (element != null)
        {
            _contentControl.ContentPanel.Children.Add(element);
        }
    }

    /// <summary>
    /// Gets or sets the Orientation of the toolbar content.
    /// </summary>
    /// <value>The orientation of the content. Can be horizontal (like a top or bottom bar) or vertical (like left and right).</value>
    public Orientation Orientation
    {
        get { return (Orientation)GetValue(OrientationProperty); }
        set
        {
            // The margin is updated on this setter path. Setting OrientationProperty through
            // SetValue or a binding runs OrientationPropertyChanged, which changes the orientation
            // and the margin as well.
            SetValue(OrientationProperty, value);
            _contentControl.ContentPanel.Orientation = value;
            // The 8 pixels of padding always go on the two ends along the stacking direction.
            if (_contentControl.ContentPanel.Orientation == Orientation.Vertical)
            {
                // put extra space at top/bottom
                _contentControl.ContentPanel.Margin = new Thickness(0, 8, 0, 8);
            }
            else
            {
                // put extra space at left/right
                _contentControl.ContentPanel.Margin = new Thickness(8, 0, 8, 0);
            }
        }
    }

    /// <summary>
    /// Identifies the Orientation dependency property.
    /// </summary>
    public static readonly DependencyProperty OrientationProperty =
        DependencyProperty.Register("Orientation",
                                    typeof(Orientation),
                                    typeof(FloatingToolBar),
                                    new PropertyMetadata(OnOrientationPropertyChanged));

    private static void OnOrientationPropertyChanged(DependencyObject source,
                                                    DependencyPropertyChangedEventArgs e)
    {
        FloatingToolBar me = (FloatingToolBar)source;
        me.OrientationPropertyChanged(e);
    }

    private void OrientationPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        _contentControl.ContentPanel.Orientation = (Orientation) e.NewValue;
        _contentControl.ContentPanel.Margin = _contentControl.ContentPanel.Orientation == Orientation.Vertical
            ? new Thickness(0, 8, 0, 8)
            : new Thickness(8, 0, 8, 0);
    }
}
}
