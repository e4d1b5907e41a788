using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Represents a cell in a <see cref="ShellTable"/>.
    /// </summary>
    public class ShellTableCell : ContentControl
    {
        /// <summary>
        /// Defines the Indent property.
        /// </summary>
        public static readonly DependencyProperty IndentProperty;

        /// <summary>
        /// Defines the ShowSeparator property.
        /// </summary>
        public static readonly DependencyProperty ShowSeparatorProperty;

        static ShellTableCell()
        {
            IndentProperty = DependencyProperty.Register("Indent", typeof(double), typeof(ShellTableCell), new PropertyMetadata(0.0));
            // Indent defaults to 0 and is set by the row presenter from the accumulated indent of
            // the row's cell. ShowSeparator defaults to true, so separators show unless a style or
            // caller turns them off.
            ShowSeparatorProperty = DependencyProperty.Register("ShowSeparator", typeof(bool), typeof(ShellTableCell), new PropertyMetadata(true));
            
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ShellTableCell), new FrameworkPropertyMetadata(typeof(ShellTableCell)));
        }

        /// <summary>
        /// Gets or sets the cell indent.
        /// </summary>
        public double Indent
        {
            get { return (double)GetValue(IndentProperty); }
            set { SetValue(IndentProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether or not to show the cell separator.
        /// </summary>
        public bool ShowSeparator
        {
            get { return (bool)GetValue(ShowSeparatorProperty); }
            set { SetValue(ShowSeparatorProperty, value); }
        }
    }
}
