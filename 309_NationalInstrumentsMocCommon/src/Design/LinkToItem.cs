using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// LinkToItem base class
    /// </summary>
    public abstract class LinkToItem
    {
        /// <summary>
        /// Provides the indented name of an item.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public virtual string IndentedName => string.Empty;

        /// <summary>
        /// Gets whether the specified LinkToItems are not equal.
        /// </summary>
        /// <param name="one">The first item to compare.</param>
        /// <param name="two">The second item to compare.</param>
        /// <returns>True when the two links are not equal; false otherwise.</returns>
        public static bool operator !=(LinkToItem one, LinkToItem two)
        {
            // Defined through == so the two operators always agree, including on null operands.
            return !(one == two);
        }

        /// <summary>
        /// Gets whether the specified LinkToItems are equal.
        /// </summary>
        /// <param name="one">The first item to compare.</param>
        /// <param name="two">The second item to compare.</param>
        /// <returns>True when the two links are equal; false otherwise.</returns>
        public static bool operator ==(LinkToItem one, LinkToItem two)
        {
            // A null left operand cannot dispatch to Equals, so two nulls are equal and null never
            // equals an instance. The check uses "is null" because "== null" here would call this
            // operator again and recurse.
            if (!(one is null))
                return one.Equals(two);
            return two is null;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns a LinkToItem for a DataItemParameter.
        /// </summary>
        /// <param name="dataItem">The DataItem parameter for which to get the LinkToItem.</param>
        public static LinkToItem GetLinkToItem(DataItem dataItem)
        {
            /* Link to the bound control if there is exactly one binding, otherwise to the data item itself. */

            LinkToItem linkTo = null;
            // A data item bound to two or more controls, or to none, links to the data item
            // because no single control represents it. GetBindings is evaluated again on the next
            // line.
            if (DataItemHelpers.GetBindings(dataItem).HasExactly(1))
                linkTo = new LinkToControl(DataItemHelpers.GetBindings(dataItem).First().Bindable);
            else
                linkTo = new LinkToDataItem(dataItem);

            return linkTo;
        }

        /// <summary>
        /// Sets the LinkTo relationship between a DataAccessorEditor and the LinkToItem.
        /// </summary>
        /// <param name="editor">The paramter whose LinkToItem is being updated.</param>
        public virtual void LinkTo(DataAccessorEditor editor)
        {
            // The base link clears the editor's link; subclasses replace this with a real
            // connection.
            editor.LinkTo = null;
        }

        /// <summary>
        /// Returns the human readable label for this property. Used for the WPFPropertyEditor
        /// combobox.
        /// </summary>
        public override string ToString()
        {
            // The property editor combobox shows this text, so subclasses set their label through
            // IndentedName.
            return IndentedName;
        }
    }

    /// <summary>
    /// LinkToItem representing the <see cref="DataAccessorEditor"/> as a place holder for additional
    /// data to be linked to.
    /// </summary>
    public class LinkToPlaceholder : LinkToItem
    {
        /// <summary>
        /// Provides a place holder for adding additional data to be linked to.
        /// </summary>
        public static readonly LinkToPlaceholder OtherData = new LinkToPlaceholder(
            LocalizedStrings.LinkToPlaceholder_OtherData);

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.MocCommon.Design.LinkToPlaceholder"/>
        /// class.
        /// </summary>
        /// <param name="name">Name of the LinkToPlaceholder.</param>
        public LinkToPlaceholder(string name)
        {
            // This same text is the displayed label through IndentedName.
            Name = name;
        }

        /// <summary>
        /// Returns the name of the <see cref="NationalInstruments.MocCommon.Design.LinkToPlaceholder"/>.
        /// </summary>
        public override string IndentedName => Name;

        /// <summary>
        /// Gets the name of the <see cref="NationalInstruments.MocCommon.Design.LinkToPlaceholder"/>.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// LinkToItem representing a link to <see cref="DataItem"/>.
    /// </summary>
    public class LinkToDataItem : LinkToItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.MocCommon.Design.LinkToDataItem"/> class.
        /// </summary>
        /// <param name="item"><see cref="DataItem"/> to link to.</param>
        public LinkToDataItem(DataItem item)
        {
            // IndentedName reads DataItem.Name, so a null item fails once the label is shown.
            DataItem = item;
        }

        /// <summary>
        /// The <see cref="DataItem"/> to link to.
        /// </summary>
        public DataItem DataItem { get; set; }

        /// <summary>
        /// Returns a string suitable for displaying in this item in a UI.
        /// </summary>
        public override string IndentedName => $"    {DataItem.Name}";

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj is LinkToDataItem otherDataItem)
                return otherDataItem.DataItem == DataItem;

            // A non-LinkToDataItem falls back to reference equality, so a data-item link never
            // equals a control link or placeholder.
            return base.Equals(obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Equal links can return different hash codes because this stays per-instance while
            // Equals compares the data item, so these links are not reliable as hash keys.
            return base.GetHashCode();
        }

        /// <inheritdoc/>
        public override void LinkTo(DataAccessorEditor editor)
        {
            editor.ConnectToDataItem(DataItem);
        }
    }

    /// <summary>
    /// LinkToItem representing a link to <see cref="IPanelBindable"/>.
    /// </summary>
    public class LinkToControl : LinkToItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.MocCommon.Design.LinkToControl"/> class.
        /// </summary>
        /// <param name="proxy"><see cref="IPanelBindable"/> to link to.</param>
        public LinkToControl(IPanelBindable proxy)
        {
            Proxy = proxy;
        }

        /// <summary>
        /// Provides the indented name of the control.
        /// </summary>
        public override string IndentedName => Proxy.IndentedControlName;

        /// <summary>
        /// The <see cref="IPanelBindable"/> to link to.
        /// </summary>
        public IPanelBindable Proxy { get; set; }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Equality follows the proxy's own Equals, so two links built separately for the same
            // control compare equal; Proxy must not be null on the compared instance.
            if (obj is LinkToControl otherControl)
                return otherControl.Proxy.Equals(Proxy);

            return base.Equals(obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // As with LinkToDataItem, the per-instance hash does not follow the proxy-based
            // Equals.
            return base.GetHashCode();
        }

        /// <inheritdoc/>
        public override void LinkTo(DataAccessorEditor editor)
        {
            // The current property is null when the data item has no single binding;
            // ChoosePropertyForNewControl receives that null.
            var currentProperty = editor.DataItemEditor.SingleBinding?.PropertySymbol;
            var properties = Proxy.BindablePropertyList;

            var newProperty = editor.DataItemEditor.ChoosePropertyForNewControl(Proxy,
                properties, currentProperty);

            // Replaces the binding with exactly one binding to this proxy on the chosen property.
            editor.SetSingleBinding(Proxy, newProperty);
        }
    }
}
