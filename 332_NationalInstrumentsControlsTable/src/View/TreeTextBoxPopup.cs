using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Controls.Tables.Model;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
  /// <summary>
  /// TextBox popup to edit a SctTreeCell.
  /// </summary>
  public class TreeTextBoxPopup : TextBoxPopup
  {
    #region Constants

    private const double TextBlockToTextBoxWordShift = 3;
    private const double TreeTextBoxPopupHorizontalOffset = 15;
    private const double IconOffset = 16;

    #endregion

    #region Properties

    /// <summary>
    /// Specifies whether the cell has an icon or not.
    /// </summary>
    public bool HasIcon { get; }

    #endregion

    #region Fields

    private double _excessHorizontalWidth = double.NaN;

    #endregion

    #region Construction

    /// <summary>
    /// Initializes a new instance of <see cref="TreeTextBoxPopup"/> class.
    /// </summary>
    /// <param name="table">The edited Table.</param>
    /// <param name="cell">The edited Cell.</param>
    /// <param name="hasIcon">Specifies whether the cell has an icon or not.</param>
    public TreeTextBoxPopup(IScalableConfigurationTable table, ICell cell, bool hasIcon) : base(table, cell)
    {
      HasIcon = hasIcon;
    }

    #endregion

    #region Overrides

    /// <inheritdoc/>
    protected override TextBox CreateTextBox()
    {
      var textBox = new TextBox
      {
        TextAlignment = TextAlignment.Left,
        Padding = new Thickness(4, 1, 0, 0),             // 4 is the width of picture + 3 pixels from the TextBlock below (XAML property)
        Margin = new Thickness(0, 0, 0, 0),
        VerticalContentAlignment = VerticalAlignment.Center,
      };

      return textBox;
    }

    /// <inheritdoc/>
    protected override double CalculateIndent()
    {
      // For a cell that is not frozen, horizontal scrolling moves the tree indent left, so the
      // scroll amount is subtracted.
      var horOffset = GetHorizontalScroll(Cell as SctDataViewerCell);
      double inCellOffset = CalculateInCellOffset() - horOffset;

      // When the indent has scrolled out of view, the popup sits at the cell edge. The hidden part
      // is kept so the width can be reduced by the same amount. For example, an indent of 31 with
      // a scroll of 40 gives an offset of 0 and an excess of 9.
      if (inCellOffset < 0)
      {
        _excessHorizontalWidth = -inCellOffset;
        inCellOffset = 0;
      }
      else
      {
        _excessHorizontalWidth = 0;
      }

      return inCellOffset;
    }

    /// <inheritdoc/>
    protected override double CalculateTextBoxWidth()
    {
      var horOffset = GetHorizontalScroll(Cell as SctDataViewerCell);

      // Requires CalculateIndent to have run first, because Edit positions the popup before sizing
      // it; until then the excess is NaN and the width would be NaN.
      return base.CalculateTextBoxWidth() - CalculateInCellOffset() + horOffset - _excessHorizontalWidth;
    }

    private static double GetHorizontalScroll(SctDataViewerCell cell)
    {
      // Frozen columns do not move when the table scrolls.
      if (cell.IsFrozen)
        return 0;
      return cell.Table.HorizontalOffset;
    }

    /// <summary>
    /// Calculates the indentation of the SCT textbox.
    /// </summary>
    /// <returns>The amount of offset.</returns>
    protected virtual double CalculateInCellOffset()
    {
      var cell = Cell as SctDataViewerCell;
      if (cell != null)
      {
        // 16 per ancestor level. For example, two ancestors with an icon give 32 + 15 + 16 = 63.
        var treeLevelMultiplier = 16 * cell.RowViewModel.GetNumberOfAncestors();
        var iconOffset = HasIcon ? IconOffset : 0;

        // offset from specific tree
        return treeLevelMultiplier + TreeTextBoxPopupHorizontalOffset + iconOffset;
      }
      return 0;
    }

    #endregion
  }
}
