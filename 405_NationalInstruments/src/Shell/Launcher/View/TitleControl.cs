using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Shell.Launcher.Model;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Provides a container for a launcher page's title that is dependent on the header element. This container functions in a similar fashion to an expander whose size is dependent on the size of the text elements but has a set maximum size.
    /// </summary>
    public class TitleControl : UserControl
    {
        /// <summary>
        /// Dependency property for <see cref="TextHeight"/>.
        /// </summary>
        public static readonly DependencyProperty TextHeightProperty = DependencyProperty.Register("TextHeight", typeof(double), typeof(TitleControl), new PropertyMetadata(0.0));

        /// <summary>
        /// Dependency property for <see cref="PanelMargin"/>.
        /// </summary>
        public static readonly DependencyProperty PanelMarginProperty = DependencyProperty.Register("PanelMargin", typeof(Thickness), typeof(TitleControl), new PropertyMetadata(new Thickness()));

        /// <summary>
        /// Dependency property for <see cref="PanelMaxWidth"/>.
        /// </summary>
        public static readonly DependencyProperty PanelMaxWidthProperty = DependencyProperty.Register("PanelMaxWidth", typeof(double), typeof(TitleControl), new PropertyMetadata((double)0));

        /// <summary>
        /// Gets or sets <see cref="ILauncherPageModelProvider.HeaderTextSize"/>.
        /// </summary>
        public double TextHeight
        {
            // Bound to the header text size from the page model; the template sizes the title area
            // from it.
            get
            {
                return (double)GetValue(TextHeightProperty);
            }

            set
            {
                SetValue(TextHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets <see cref="ILauncherPageModelProvider.PanelMargin"/>.
        /// </summary>
        public Thickness PanelMargin
        {
            // Outer margin of the title panel, supplied by the page model.
            get
            {
                return (Thickness)GetValue(PanelMarginProperty);
            }

            set
            {
                SetValue(PanelMarginProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets <see cref="ILauncherPageModelProvider.PanelMaxWidth"/>.
        /// </summary>
        public double PanelMaxWidth
        {
            // Upper limit on the panel width; the default of 0 only makes sense once a value is
            // bound.
            get
            {
                return (double)GetValue(PanelMaxWidthProperty);
            }

            set
            {
                SetValue(PanelMaxWidthProperty, value);
            }
        }

        /// <summary>
        /// Provides a default implementation for class inheritance.
        /// </summary>
        public TitleControl()
        {
            // Points the control at its themed style, which supplies the template that uses these
            // properties.
            DefaultStyleKey = typeof(TitleControl);
        }
    }
}
