using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using System.Windows;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Represents the view-model of a button that appears inside a cell.
    /// </summary>
    public interface ICellButtonViewModel
    {
        /// <summary>
        /// Notifies the view model that the button was clicked.
        /// </summary>
        void Clicked(SctRowViewModel row, IDataColumn column);

        /// <summary>
        /// Gets the text of the button.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Gets the horizontal alignment of the button.
        /// </summary>
        /// <remarks>
        /// Usually this should be stretch and RelativePanel constraints should depend on this.
        /// </remarks>
        HorizontalAlignment HorizontalAlignment { get; }

        /// <summary>
        /// Gets the minimum width of the button, for column sizing.
        /// </summary>
        double MinWidth { get; }

    }
}
