// Written new: declared nowhere in the tree; SelectorItemListener calls it, LVSelector and IONameControl implement it.
namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A control that a <see cref="SelectorItemListener"/> tells when an item of its selector is
    /// clicked again.
    /// </summary>
    public interface ISelectorItemListenerTarget
    {
        /// <summary>Gets whether the listener watches the items' preview mouse-down.</summary>
        bool ListenToSelectorPreviewMouseDown { get; }

        /// <summary>Raises the value-changing notification for an unchanged value.</summary>
        void CallValueChangingWithSameValue();
    }
}
