using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
    /// <summary>
    /// Cache on <see cref="GTypeControlTypeDefEnvoy"/>s and provides storage for MoC-specific information used by the model bindings.
    /// </summary>
    /// <seealso cref="NationalInstruments.SourceModel.MethodCallTargetCache" />
    internal sealed class GTypeControlDefinitionCache : MethodCallTargetCache
    {
        /// <summary>
        /// Shared by XmlElementName and the XmlParserFactoryMethod attribute on Create, so
        /// persisted elements parse back to this class; changing it breaks that match.
        /// </summary>
        private const string ElementName = "ControlDefinitionCache";

        private ValriTor _dataType;
        private ControlDefinitionChecksum _checksum;

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        /// <value>
        /// The XML element name.
        /// </value>
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// Gets the parsable namespaces and versions that this element understands.
        /// </summary>
        /// <value>
        /// A collection of <see cref="ParsableNamespaceVersionCompatibility"/>.
        /// </value>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var namespaceVersionCompatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return namespaceVersionCompatibility;
                }

                // Base compatibilities come first, then the Domain namespace at version zero is
                // added on top of them.
                yield return new ParsableNamespaceVersionCompatibility(XmlNamespaces.MocCommon, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Only reachable through Create, which runs Initialize on the new instance before
        /// returning it.
        /// </summary>
        private GTypeControlDefinitionCache()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="GTypeControlDefinitionCache"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>A newly created element.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static GTypeControlDefinitionCache Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new GTypeControlDefinitionCache();
            elem.Initialize(elementCreateInfo);
            return elem;
        }

        //******************
        // Debugging Helper
        //******************

        /// <summary>
        /// A <see cref="string" /> that represents this <see cref="GTypeControlDefinitionCache" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents this <see cref="GTypeControlDefinitionCache" />.</returns>
        public override string ToString()
        {
            // Gives an empty name when no envoy is associated.
            return "GTypeControlDefinitionCache = " + (AssociatedEnvoy == null ? String.Empty : AssociatedEnvoy.Name.ToString());
        }

        /// <summary>
        /// Gets the recursion semantics of this class.
        /// </summary>
        /// <value>
        /// The recursion semantics of this class.
        /// </value>
        public override RecursionSupport Recursion => RecursionSupport.NotSupported;

        //********************************************
        // Static properties exposed on the model type
        //********************************************

        /// <summary>
        /// Holds information about the DataType static property.
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol = ExposeStaticProperty<GTypeControlDefinitionCache>
        (
            "DataType",
            obj => obj.DataType,
            (obj, value) => obj.DataType = (ValriTor)value,
            PropertySerializers.DataTypeSerializerDeferringDataTypeReferenceTableToParseComplete,
            ValriTor.Unset
        );

        /// <summary>
        /// The data type in the control symbol
        /// </summary>
        public ValriTor DataType
        {
            get { return _dataType; }
            private set { _dataType = value; }
        }

        /// <summary>
        /// Holds information about the Checksum static property.
        /// </summary>
        public static readonly PropertySymbol ChecksumPropertySymbol = ExposeStaticProperty<GTypeControlDefinitionCache>
        (
            "Checksum",
            obj => obj.Checksum,
            (obj, value) => { },
            ControlDefinitionChecksum.Serializer,
            default(ControlDefinitionChecksum)
        );

        // Control definition checksum
        public ControlDefinitionChecksum Checksum
        {
            // The static Checksum property's setter discards its value, so this field is only
            // filled by InitializeFromModel and UpdateChecksum.
            get { return _checksum; }
            private set { _checksum = value; }
        }

        //*************
        // Inheritance
        //*************

        override protected void InitializeFromModel(Element model)
        {
            base.InitializeFromModel(model);

            // Throws InvalidCastException if the model is not a GTypeControlDefinition.
            GTypeControlDefinition controlDef = (GTypeControlDefinition)model;
            DataType = controlDef.TypeDefinition.DataType;
            Checksum = controlDef.Checksum;
        }

        /// <summary>
        /// Gets the signature of the target.
        /// </summary>
        /// <value>
        /// The signature of the target.
        /// </value>
        public override ValriTor Signature => SolvaNia.Unknown;

        /// <summary>
        /// Updates the cache from the transactions and collects the names of the properties that changed.
        /// </summary>
        /// <param name="e"><see cref="TransactionEventArgs"/> containing the event data.</param>
        /// <returns>
        ///   The names of the properties to notify about.
        /// </returns>
        internal IEnumerable<string> OnModelEdits(TransactionEventArgs e)
        {
            // A set, so each notification name appears at most once; it stays empty when nothing
            // relevant changed or the cache already matched.
            HashSet<string> notifyForProperties = new HashSet<string>();

            // Check if we have any changes we care about and compute values once per the event as needed.
            bool dataTypeChanged = false;
            bool controlDefinitionChanged = false;
            // This loop only records which kinds of change occurred; each update runs at most once
            // afterwards, however many transactions match.
            foreach (var transaction in e.Transactions)
            {
                if (IsDataTypeChange(transaction))
                {
                    dataTypeChanged = true;
                }
                else if (IsChecksumChange(transaction))
                {
                    controlDefinitionChanged = true;
                }
            }

            // Short-circuit: UpdateDataType runs only when a data type change was seen, and the
            // name is added only if it actually rewrote the cache.
            if (dataTypeChanged && UpdateDataType())
            {
                notifyForProperties.Add("ControlTypeChanged");
            }

            if (controlDefinitionChanged && UpdateChecksum())
            {
                notifyForProperties.Add("ControlDefinitionChanged");
            }

            return notifyForProperties;
        }

        // Checks to see if the transaction indicates the Checksum has changed.
        internal static bool IsChecksumChange(TransactionItem transaction)
        {
            // Matches on the property name string, so it must stay in step with the property name
            // GTypeControlDefinition uses for its checksum.
            return transaction.TargetElement is GTypeControlDefinition && transaction.PropertyName == "Checksum";
        }

        // Checks to see if the transaction indicates the DataType has changed.
        private bool IsDataTypeChange(TransactionItem transaction)
        {
            TypeDefinition typeDef = transaction.TargetElement as TypeDefinition;
            if (typeDef != null)
            {
                // The first TypeDefinitionCache on the referencing envoy decides; with no such
                // cache the transaction does not count as a data type change.
                TypeDefinitionCache typeDefCache = typeDef.ReferencingEnvoy.GetBasicModelCaches().OfType<TypeDefinitionCache>().FirstOrDefault();
                if (typeDefCache != null)
                {
                    return typeDefCache.IsDataTypeChangingTransaction(transaction);
                }
            }
            return false;
        }

        //******************
        // Model Interation
        //******************

        // Update the control's checksum.
        private bool UpdateChecksum()
        {
            // Null when there is no associated envoy or no reference definition; in that case, or
            // when the definition is invalid, the cache is left as is and false is returned.
            GTypeControlDefinition controlDef = (GTypeControlDefinition)AssociatedEnvoy?.ReferenceDefinition;
            if (controlDef != null && controlDef.IsValid)
            {
                var checksum = controlDef.Checksum;
                // Also rewrites and reports when the definition asks to defer exports-changed
                // notifications, even if the checksum is unchanged.
                if (Checksum != checksum || controlDef.ShouldDeferExportsChangedNotifications)
                {
                    // The cached value is written inside a transaction marked NonUser.
                    using (var tr = TransactionManager.BeginTransaction("Apply ControlDefinitionCache model edits", TransactionPurpose.NonUser))
                    {
                        Checksum = checksum;
                        tr.Commit();
                    }
                    return true;
                }
            }

            return false;
        }

        // Update the control's data type.
        private bool UpdateDataType()
        {
            GTypeControlDefinition controlDef = (GTypeControlDefinition)AssociatedEnvoy?.ReferenceDefinition;
            if (controlDef != null && controlDef.IsValid)
            {
                var dataType = controlDef.TypeDefinition.DataType;
                // The deferral check only applies when the type definition implements
                // IExportsChangedDeferralApprover; otherwise only an actual type difference
                // triggers the update.
                if (DataType != dataType || (controlDef.TypeDefinition is IExportsChangedDeferralApprover approver && approver.ShouldDeferExportsChangedNotifications))
                {
                    using (var tr = TransactionManager.BeginTransaction("data type property change.", TransactionPurpose.NonUser))
                    {
                        DataType = dataType;
                        tr.Commit();
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
