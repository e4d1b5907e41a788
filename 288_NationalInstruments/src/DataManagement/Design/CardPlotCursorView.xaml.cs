/*
 * Cursor information bar that sets its two labels from localized strings and binds each cursor
 * value text to the binding it is given. Both bindings must be non-null; if either is null,
 * neither value text is bound.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides a view for the plot cursor information bar.
    /// </summary>
    [StableApi]
    public partial class CardPlotCursorView
    {
        public CardPlotCursorView(Binding cursor1ValueBinding, Binding cursor2ValueBinding)
        {
            InitializeComponent();

            Cursor1Label.Text = LocalizedStrings.Cursor1Label;
            Cursor2Label.Text = LocalizedStrings.Cursor2Label;
            
            if (cursor1ValueBinding != null && cursor2ValueBinding != null)
            {
                Cursor1ValueText.SetBinding(TextBox.TextProperty, cursor1ValueBinding);
                Cursor2ValueText.SetBinding(TextBox.TextProperty, cursor2ValueBinding);
            }
        }
    }
}
