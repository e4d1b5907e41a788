using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Keeps a name element's InstanceData dictionary and its InstanceDataEntryModel components in
    /// step.
    /// </summary>
    public static class InstanceDataDictionaryHelper
    {
        /// <summary>
        /// Synchronizes changes to the InstanceData dictionaries on INameElements that have InstanceDataEntryModel children of their their NameElement Owner.
        /// </summary>
        public static void SynchronizeInstanceDataDictionaryChangesIfNecessary(this INameElement nameElement, NotifyCollectionChangedEventArgs e)
        {
            Element element = nameElement.Element;

            // Recommit and rollback replay their own recorded changes, so mirroring them here
            // would apply each change twice.
            if (element == null
                || element.State != ElementState.Attached
                || element.TransactionManager.IsInRecommit
                || element.TransactionManager.IsInRollback
                || !AreNewChangesToInstanceDataDictionary(element, e))
            {
                return;
            }

            // The work runs as a non-user transaction and may be deferred, so the element state is
            // checked again inside the action.
            element.TransactionManager.TransactWhenPossibleAndRecommitIfNecessary(
                "Update instance data",
                TransactionPurpose.NonUser,
                () =>
                {
                    if (element.State != ElementState.Attached)
                    {
                        return;
                    }

                    // For a Replace, the old items share keys with the new ones;
                    // AddInstanceDataEntryModel handles them, so nothing is removed first.
                    if (e.OldItems != null && e.Action != NotifyCollectionChangedAction.Replace)
                    {
                        foreach (KeyValuePair<string, object?> removedItem in e.OldItems.OfType<KeyValuePair<string, object?>>())
                        {
                            nameElement.RemoveInstanceDataEntryModel(removedItem.Key);
                        }
                    }

                    if (e.NewItems != null)
                    {
                        foreach (KeyValuePair<string, object?> newItem in e.NewItems.OfType<KeyValuePair<string, object?>>())
                        {
                            nameElement.AddInstanceDataEntryModel(newItem.Key, newItem.Value);
                        }
                    }
                });
        }

        /// <summary>
        /// Checks whether changes have occurred that the InstanceDataDictionary and Child InstanceDataEntryModels care about.
        /// </summary>
        private static bool AreNewChangesToInstanceDataDictionary(Element element, NotifyCollectionChangedEventArgs e)
        {
            var entries = new Dictionary<string, object?>();
            // Keys must be unique among the entry components, because Dictionary.Add throws on a
            // duplicate key.
            element.Components.OfType<InstanceDataEntryModel>().ForEach(entry => entries.Add(entry.Key, entry.Value));

            if (e.OldItems != null // removing from IDD
                && e.Action != NotifyCollectionChangedAction.Replace
                && e.OldItems.OfType<KeyValuePair<string, object>>().Any(removedItem => entries.ContainsKey(removedItem.Key)))
            {
                return true;
            }

            if (e.NewItems != null // updating IDD
                && e.NewItems.OfType<KeyValuePair<string, object>>().Any(newItem => !entries.Contains(newItem)))
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// An element that exists to represent an InstanceDataEntry in a name element.
    /// </summary>
    public class InstanceDataEntryModel : Content, IDataTypeReferenceOwner
    {
        #region Serialization

        private const string EntryName = "InstanceDataEntry";

        /// <summary>
        /// Gets the qualified name for XML serialization.
        /// </summary>
        public override XName XmlElementName => XName.Get(EntryName, "http://www.ni.com/MocCommon");

        /// <summary>
        /// The XML factory method for creating instance data entry models.
        /// </summary>
        [XmlParserFactoryMethod(EntryName, "http://www.ni.com/MocCommon")]
        public static InstanceDataEntryModel Create(IElementCreateInfo elementCreateInfo)
        {
            var model = new InstanceDataEntryModel();
            model.Initialize(elementCreateInfo);
            return model;
        }

        #endregion

        /// <summary>
        /// The display string of Key Name
        /// </summary>
        public static readonly string KeyName = "Key";

        /// <summary>
        /// The display string of Value Name
        /// </summary>
        public static readonly string ValueName = "Value";

        /// <summary>
        /// Gets the Key PropertySymbol.
        /// </summary>
        public static readonly PropertySymbol KeyPropertySymbol =
            Element.ExposeStaticProperty<InstanceDataEntryModel>(
                KeyName,
                (obj => obj.Key),
                (obj, value) =>
                {
                    obj.Key = value as string;
                },
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Gets the Value PropertySymbol.
        /// </summary>
        public static readonly PropertySymbol ValuePropertySymbol =
            Element.ExposeStaticProperty<InstanceDataEntryModel>(
                ValueName,
                (obj => obj.Value),
                (obj, value) => { obj.Value = value; },
                PropertySerializers.TagValueSerializer,
                null);

        private string _key;
        private object? _value;

        /// <summary>
        /// The key in an instance data dictionary that this entry represents
        /// </summary>
        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                // The key is assigned before the transaction is enlisted; the undo setter restores
                // only the backing field.
                var oldValue = _key;
                _key = value;

                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    KeyName,
                    oldValue,
                    _key,
                    (v, _) => _key = v,
                    TransactionHints.Semantic);

                // If part of a name element's instance data dictionary, update the dictionary with the new key.
                var instanceDataDictionary = (Owner as INameElement)?.InstanceData;
                if (instanceDataDictionary != null)
                {
                    // Remove key-value pair from dictionary's old key.
                    instanceDataDictionary.Remove(oldValue);

                    TransactionRecruiter.EnlistDictionaryItem(
                        Owner!,
                        (e) => instanceDataDictionary,
                        DictionaryChangeType.RemoveItem,
                        Value!,
                        Value!,
                        oldValue);

                    // Add kvp with new key.
                    instanceDataDictionary.Add(Key, Value!);

                    TransactionRecruiter.EnlistDictionaryItem(
                        Owner!,
                        (e) => instanceDataDictionary,
                        DictionaryChangeType.AddItem,
                        Value!,
                        Value!,
                        Key);
                }
            }
        }

        /// <summary>
        /// The value in an instance data dictionary that this entry represents
        /// </summary>
        public object? Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Values are compared by reference, so an equal but separate boxed value still
                // counts as a change.
                if (_value != value)
                {
                    var oldValue = _value;
                    _value = value;

                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        ValueName,
                        oldValue,
                        _value,
                        (v, _) => _value = v,
                        TransactionHints.Semantic);

                    // If part of a name element's instance data dictionary, update the dictionary with the new value.
                    var instanceDataDictionary = (Owner as INameElement)?.InstanceData;
                    if (instanceDataDictionary != null)
                    {
                        // The indexer adds the key if it is missing and overwrites it if present,
                        // so this line does not throw.
                        instanceDataDictionary[Key] = value!;

                        TransactionRecruiter.EnlistDictionaryItem(
                            Owner!,
                            (e) => instanceDataDictionary,
                            DictionaryChangeType.ModifyItem,
                            oldValue!,
                            value,
                            Key);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void OnOwnerChangedFromNewTransaction(Element? oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // The entry moves from the old owner's dictionary to the new one, and each step is
            // enlisted against its own owner for undo.
            var oldDictionary = (oldOwner as INameElement)?.InstanceData;
            var newDictionary = (Owner as INameElement)?.InstanceData;

            if (oldDictionary != null)
            {
                oldDictionary.Remove(Key);
                TransactionRecruiter.EnlistDictionaryItem(
                    oldOwner!,
                    (e) => oldDictionary,
                    DictionaryChangeType.RemoveItem,
                    Value!,
                    null,
                    Key);
            }

            if (newDictionary != null)
            {
                newDictionary[Key] = Value!;
                TransactionRecruiter.EnlistDictionaryItem(
                    Owner!,
                    (e) => newDictionary,
                    DictionaryChangeType.AddItem,
                    null,
                    Value!,
                    Key);
            }
        }

        /// <summary>
        /// Persistable constructor.
        /// </summary>
        private InstanceDataEntryModel()
        {
        }

        #region IDataTypeReferenceOwner Members

        /// <summary>
        /// Sets the persisted data type for the given <paramref name="symbol" />.
        /// </summary>
        /// <param name="dataType">the persisted data type value.</param>
        /// <param name="symbol">the Property Symbol for which the data type is being assigned to.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // This runs during load and is not enlisted in any transaction; it sets the field
            // directly so no undo record is made.
            _value = dataType;

            var nameElement = Owner as INameElement;

            if (nameElement != null)
            {
                var instanceDataDictionary = nameElement.InstanceData;

                if (instanceDataDictionary != null)
                {
                    instanceDataDictionary[Key] = _value;
                }
            }
        }

        /// <summary>
        /// Gets the data type for the given <paramref name="symbol" />.
        /// </summary>
        /// <param name="symbol">the Property Symbol for which the data type is being accessed.</param>
        /// <returns>the data type of the value for the given <paramref name="symbol" />.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // A value that is not an ValriTor reports Unset.
            return _value is ValriTor type ? type : ValriTor.Unset;
        }

        #endregion

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            var doc = new Documentation(base.CreateDocumentation());

            if (Value != null)
            {
                doc.InstanceName = Value.ToString();
            }

            return doc;
        }
    }
}
