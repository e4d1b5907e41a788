using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Properties applied to an item in a component under the assumption that
    /// a default wouldn't work.
    /// </summary>
    public class ComponentItemProperties : Content
    {
        // XML element info
        private const string ElementName = "ComponentItemProperties";
        /// <summary>
        /// The element name is qualified with the component schema namespace, so it must match the
        /// name registered on the parser factory method below for the element to be read back.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, ComponentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates a <see cref="ComponentItemProperties"/> instance from an XML element whose XML name matches
        /// that returned by <see cref="Element.XmlElementName"/>.
        /// </summary>
        /// <param name="elementCreateInfo">Element information required for the parsing operation.</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(ElementName, ComponentNamespaceSchema.ParsableNamespaceName)]
        public static ComponentItemProperties CreateComponentItemProperties(IElementCreateInfo elementCreateInfo)
        {
            // The instance is initialized from the parse info before any property values from the
            // XML are applied to it.
            var result = new ComponentItemProperties();
            result.Init(elementCreateInfo);
            return result;
        }

        public Envoy AssociatedEnvoy { get; set; }

        #region Exported Property

        /// <summary>
        /// This property controls whether the included item in the component is exported from the component
        /// namespace. If an item is part of a provide structure, then this flag controls whether or not the 
        /// item is distributed with the component.
        /// </summary>
        public bool Exported
        {
            get => _exported;
            set
            {
                bool oldValue = _exported;
                // Setting the same value again enlists nothing, so no-op assignments add no undo
                // step and do not mark the document changed.
                if(!Equals(value, oldValue))
                {
                    _exported = value;
                    // The field is written before enlisting; the setter lambda writes the field
                    // directly so undo and redo do not enlist another transaction item.
                    TransactionRecruiter.EnlistPropertyItem(this, ExportedPropertyName, oldValue, _exported, (b, _) => _exported = b, TransactionHints.Semantic);
                }
            }
        }

        #endregion

        #region TopLevel Property

        /// <summary>
        /// Property controls whether the included item is a top level item in the distribution.  The
        /// top level flag may influence how items within this component are analyzed for inclusion
        /// with a <see cref="BuildSpecificationDefinition"/>.
        /// </summary>
        public bool TopLevel
        {
            get => _topLevel;
            set
            {
                bool oldValue = _topLevel;
                if(!Equals(value, oldValue))
                {
                    _topLevel = value;
                    TransactionRecruiter.EnlistPropertyItem(this, TopLevelPropertyName, oldValue, _topLevel, (b, _) => _topLevel = b, TransactionHints.Semantic);
                }
            }
        }

        #endregion

        #region AlwaysInclude Property

        /// <summary>
        /// Property controls whether the included item is always distributed with a component
        /// </summary>
        public bool AlwaysInclude
        {
            get => _alwaysInclude;
            set
            {
                bool oldValue = _alwaysInclude;
                if(!Equals(value, oldValue))
                {
                    _alwaysInclude = value;
                    TransactionRecruiter.EnlistPropertyItem(this, AlwaysIncludePropertyName, oldValue, _alwaysInclude, (b, _) => _alwaysInclude = b, TransactionHints.Semantic);
                }
            }
        }

        #endregion

        #region OverridingOutputFolder Property

        /// <summary>
        /// Relative output path based on build specification for distribution.
        /// </summary>
        public string OverridingOutputFolder
        {
            get => _overridingOutputFolder;
            set
            {
                var oldValue = _overridingOutputFolder;
                // This calls Equals on the new value, so assigning null throws
                // NullReferenceException; the field starts as an empty string, not null.
                if(!value.Equals(oldValue))
                {
                    _overridingOutputFolder = value;
                    TransactionRecruiter.EnlistPropertyItem(this, OverridingOutputFolderPropertyName, oldValue, _overridingOutputFolder, (b, _) => _overridingOutputFolder = b, TransactionHints.Semantic);
                }
            }
        }
        #endregion

        #region Non-transacted Properties
        /// <summary>
        /// Each assignment goes through the transacted setter, so only the values that differ
        /// become part of the current transaction.
        /// </summary>
        public void CopySettingsFrom(ComponentItemProperties propertiesToCopyFrom)
        {
            Exported = propertiesToCopyFrom.Exported;
            TopLevel = propertiesToCopyFrom.TopLevel;
            AlwaysInclude = propertiesToCopyFrom.AlwaysInclude;
            OverridingOutputFolder = propertiesToCopyFrom.OverridingOutputFolder;
        }

        /// <summary>
        /// A shared instance with every flag false and an empty output folder, which matches the
        /// serializer defaults declared below.
        /// </summary>
        public static readonly ComponentItemProperties Default = new ComponentItemProperties();

        /// <summary>
        /// Two nulls count as equal, and one null does not. OverridingOutputFolder is not compared,
        /// so items that differ only in output folder count as the same.
        /// </summary>
        public static bool HasSameValues(ComponentItemProperties x, ComponentItemProperties y)
        {
            if(ReferenceEquals(x, y)) return true;
            if(x == null && y == null) return true;
            if(x == null || y == null) return false;
            return
                x.Exported == y.Exported
                && x.TopLevel == y.TopLevel
                && x.AlwaysInclude == y.AlwaysInclude
                ;
        }
        #endregion NonTransacted Properties

        #region Dynamic Property Symbols
        /// <summary>
        /// The associated envoy is stored as an identifier reference, not as a value with a
        /// serializer or a default.
        /// </summary>
        public static readonly PropertySymbol AssociatedEnvoyIdentifierPropertySymbol = ExposeNonObservingIdReferenceProperty<ComponentItemProperties>
        (
            AssociatedEnvoyIdentifierPropertyName,
            obj => obj.AssociatedEnvoy,
            (obj, value) => obj.AssociatedEnvoy = (Envoy)value
        );

        public const string AssociatedEnvoyIdentifierPropertyName = "AssociatedEnvoyId";

        /// <summary>
        /// When the value equals the default given here, the serializer may leave the attribute
        /// out, and a missing attribute loads as false.
        /// </summary>
        public static readonly PropertySymbol ExportedPropertySymbol = ExposeStaticProperty<ComponentItemProperties>
        (
            ExportedPropertyName,
            obj => obj.Exported,
            (obj, value) => obj.Exported = (bool)value,
            PropertySerializers.BooleanSerializer,
            DefaultExported
        );

        public const string ExportedPropertyName = "Exported";
        private const bool DefaultExported = false;
        private bool _exported;

        public static readonly PropertySymbol TopLevelPropertySymbol = ExposeStaticProperty<ComponentItemProperties>
        (
            TopLevelPropertyName,
            obj => obj.TopLevel,
            (obj, value) => obj.TopLevel = (bool)value,
            PropertySerializers.BooleanSerializer,
            DefaultTopLevel
        );

        public const string TopLevelPropertyName = "TopLevel";
        private const bool DefaultTopLevel = false;
        private bool _topLevel;

        public static readonly PropertySymbol AlwaysIncludePropertySymbol = ExposeStaticProperty<ComponentItemProperties>
        (
            AlwaysIncludePropertyName,
            obj => obj.AlwaysInclude,
            (obj, value) => obj.AlwaysInclude = (bool)value,
            PropertySerializers.BooleanSerializer,
            DefaultAlwaysInclude
        );

        public const string AlwaysIncludePropertyName = "AlwaysInclude";
        private const bool DefaultAlwaysInclude = false;
        private bool _alwaysInclude;

        /// <summary>
        /// An empty string is the default output folder, matching the field's initial value, so an
        /// unset folder is never null after construction.
        /// </summary>
        public static readonly PropertySymbol OverridingOutputFolderPropertySymbol = ExposeStaticProperty<ComponentItemProperties>
        (
            OverridingOutputFolderPropertyName,
            obj => obj.OverridingOutputFolder,
            (obj, value) => obj.OverridingOutputFolder = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty
        );

        public const string OverridingOutputFolderPropertyName = "OverridingOutputFolder";

        private string _overridingOutputFolder = string.Empty;
        #endregion Dynamic Property Symbols
    }
}
