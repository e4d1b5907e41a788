/*
 * Binds a property of a XAML element to a DataItem in both directions. Changes to the data item's
 * CurrentValue are pushed to every proxy of the owner. A new proxy either seeds an empty data item
 * from its own property value or receives the item's value. Edits flow back through
 * TryReplaceValue. When written to XAML, the binding becomes a Binding markup extension with Mode
 * TwoWay.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Class for data item bindings.
    /// </summary>
    public class DataItemBindingExpression : PropertyExpression
    {
        /// <summary>
        /// Gets the data item.
        /// </summary>
        public DataItem DataItem { get; private set; }

        /// <summary>
        /// Owner element and bound property, kept so that CurrentValue changes can be pushed to all
        /// of the owner's proxies.
        /// </summary>
        private XamlElement _owner;
        private PropertyIdentifier _property;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">The XAML element.</param>
        /// <param name="property">The property to bind to.</param>
        /// <param name="source">Data item to bind to.</param>
        public DataItemBindingExpression(XamlElement owner, PropertyIdentifier property, DataItem source)
        {
            _owner = owner;
            _property = property;
            this.DataItem = source;
            // Subscribing here means every later CurrentValue change on the data item is forwarded
            // by DataItem_PropertyChanged.
            this.DataItem.PropertyChanged += new PropertyChangedEventHandler(DataItem_PropertyChanged);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catch exception until we can report the data binding error to the user.")]
        private void DataItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CurrentValue changes are forwarded; other data item properties such as
            // DefaultValue do not reach the proxies.
            if (e.PropertyName == "CurrentValue")
            {
                try
                {
                    // Any exception from the push is swallowed, so whoever changed the data item
                    // never sees a failing push.
                    _owner.ProxiedObjectManager.PushPropertyToAll(new PropertyPushInfo() { FavorDependencyProperty = true, Property = _property, Value = DataItem.CurrentValue });
                }
                catch (Exception)
                {
                }
            }
        }

        /// <inheritdoc/>
        public override object GetXamlWritableValue(XamlGeneratingHints hints)
        {
            MarkupExtension bindingExtension = new MarkupExtension() { Name = "Binding" };
            // With the FavorRelativeNames hint set, the path is the compiled name; otherwise it is
            // only the leaf of the item's name.
            bindingExtension.Properties["Path"] = ((hints & XamlGeneratingHints.FavorRelativeNames) != XamlGeneratingHints.None) ? DataItem.CompiledName : DataItem.Name.Leaf;
            bindingExtension.Properties["Mode"] = "TwoWay";
            return bindingExtension;
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catch exception until we can report the data binding error to the user.")]
        public override void UpdateProxiedEntry(XamlElement owner, ProxiedElementEntry entry, PropertyIdentifier property, bool isNew)
        {
            // Seeding happens only for a new proxy when the data item has neither a current nor a
            // default value; otherwise the data item's value wins over the element's.
            if (isNew && this.DataItem.CurrentValue == null && this.DataItem.DefaultValue == null)
            {
                // For a new bound element, we push the value from its property to the data item.
                object xamlValue = property.GetPropertyObject(owner.ReflectedType, true);
                object propertyValue = XamlElement.ExistingValue(xamlValue, entry.ProxiedElement);
                try
                {
                    // If conversion to the item's data type throws, neither value is set and the
                    // data item stays null.
                    propertyValue = DataServices.ConvertData(propertyValue, this.DataItem.DataType);

                    // Set both current value and default value in one step, so that there will be no dirty flag in this scenario.
                    this.DataItem.CurrentValue = propertyValue;
                    this.DataItem.DefaultValue = propertyValue;
                }
                catch (Exception)
                {
                }
            }

            // This push runs even when seeding failed, and in that case the proxy receives the
            // null current value.
            try
            {
                // Always push data item de-facto value to the new proxy.
                owner.ProxiedObjectManager.PushPropertyToEntry(entry, new PropertyPushInfo() { FavorDependencyProperty = true, Property = property, Value = this.DataItem.CurrentValue });
            }
            catch (Exception)
            {
            }
        }

        /// <inheritdoc/>
        public override bool TryReplaceValue(object newValue)
        {
            // Unless a transaction may begin, the new value is dropped, yet true is still
            // returned, so callers cannot tell that nothing changed.
            if (this.DataItem.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Yes)
            {
                this.DataItem.CurrentValue = newValue;
            }
            return true;
        }

        /// <inheritdoc/>
        public override object CurrentValue
        {
            get { return this.DataItem.CurrentValue; }
        }
    }
}
