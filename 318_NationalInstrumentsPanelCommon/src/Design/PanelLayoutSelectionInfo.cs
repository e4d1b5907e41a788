/*
 * Holds one selected element for the panel layout adorner: its view model, the rectangle drawn
 * around it and whether the selection is soft. Equality compares all three values, and the
 * adorner's list lookups (IndexOf, Remove) depend on it, so an entry is found only by an exact
 * match.
 */
using System;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.Design;
namespace NationalInstruments.PanelCommon.Design
{
  public struct PanelLayoutSelectionInfo : 
    IEquatable<PanelLayoutSelectionInfo>
  {
    /// <summary>
    /// A default instance has a null ViewModel, which the adorner treats as "not found".
    /// </summary>
    public IElementViewModel ViewModel { get; set; }
    public Rectangle SelectionRect { get; private set; }
    public bool IsSoftSelected { get; private set; }
    public PanelLayoutSelectionInfo(
      IElementViewModel viewModel,
      Rectangle selectionRect,
      bool softSelected)
    {
      this.ViewModel = viewModel;
      this.SelectionRect = selectionRect;
      this.IsSoftSelected = softSelected;
    }
    public bool Equals(PanelLayoutSelectionInfo other)
    {
      // Unequal hash codes end the comparison early; matching hashes still need all three fields
      // to be equal.
      if (this.GetHashCode() != other.GetHashCode())
        return false;
      // SelectionRect is compared with object.Equals, which for a WPF Rectangle means the same
      // instance.
      return this.ViewModel == other.ViewModel && object.Equals((object) this.SelectionRect, (object) other.SelectionRect) && this.IsSoftSelected.Equals(other.IsSoftSelected);
    }
    public override bool Equals(object obj)
    {
      return obj is PanelLayoutSelectionInfo other && this.Equals(other);
    }
    public override int GetHashCode()
    {
      // The hash mixes the ValueType hash with the hash of each field, using 0 for a null
      // ViewModel or SelectionRect.
      return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(base.GetHashCode(), this.ViewModel?.GetHashCode() ?? 0), this.SelectionRect?.GetHashCode() ?? 0), this.IsSoftSelected.GetHashCode());
    }
    public static bool operator ==(
      PanelLayoutSelectionInfo left,
      PanelLayoutSelectionInfo right)
    {
      return left.Equals(right);
    }
    public static bool operator !=(
      PanelLayoutSelectionInfo left,
      PanelLayoutSelectionInfo right)
    {
      return !(left == right);
    }
  }
}
