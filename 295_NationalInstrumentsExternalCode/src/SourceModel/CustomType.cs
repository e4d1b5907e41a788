using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using static NationalInstruments.SourceModel.Persistence.PropertySerializers;
using ValriTor = NationalInstruments.DataTypes.ValriTor;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Represents a parameter data type that references an external type that may or may not be included in the build specification to be built.
    /// </summary>
    public abstract class NamedTypeBase : SharedLibraryParameterDataType, IQualifiedSource, IDataTypeReferenceOwner, IDependencyTargetExportChanged
    {
        /// <summary>
        /// The default value of the ReferencedType property.
        /// </summary>
        public static readonly PropertySymbol ReferencedTypePropertySymbol =
            ExposeStaticProperty<NamedTypeBase>(
                "ReferencedType",
                obj => obj.ReferencedType,
                (obj, value) => obj.ReferencedType = (ValriTor)value,
                PropertySerializers.DataTypeSerializer,
                ValriTor.Unset);

        /// <summary>
        /// Created on first read of Components, so instances that never enumerate their components
        /// never allocate the collection.
        /// </summary>
        private OwnerComponentCollection? _components;
        /// <summary>
        /// Static so one delegate serves every instance; DependencyCollection.Create uses it to
        /// store the collection it builds back into _dependencies.
        /// </summary>
        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection =
            (s, d) => ((NamedTypeBase)s)._dependencies = d;
        /// <summary>
        /// Null until Dependencies is first read; built then from the type definition targets
        /// current at that moment.
        /// </summary>
        private DependencyCollection? _dependencies;

        /// <summary>
        /// Initialize the new instance.
        /// </summary>
        /// <param name="category">ParameterDataTypeCategory of this class.</param>
        protected NamedTypeBase(ParameterDataTypeCategory category) : base(category)
        {
        }

        /// <summary>
        /// Gets the qualified name of the referenced type.
        /// </summary>
        /// <remarks>Does not have to be a valid name if the dependency is un-resolved.</remarks>
        public QualifiedName TypeName
        {
            get
            {
                // An unresolved or missing dependency yields QualifiedName.Empty rather than null,
                // so callers can always read the name.
                return Dependency?.Target ?? QualifiedName.Empty;
            }
        }

        /// <summary>
        /// Gets or sets referenced type by TypeName.
        /// </summary>
        protected ValriTor ReferencedType { get; set; }

        /// <summary>
        /// Gets the components owned by this instance.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Lazily created on first access and reused for the life of the instance.
                return _components ??= new OwnerComponentCollection(this);
            }
        }

        /// <summary>
        /// Called when exports changed is sent to this instance.
        /// </summary>
        /// <param name="envoy">The envoy that raised the event.</param>
        /// <param name="data">The exports changed data containing more information about the change.</param>
        /// <returns>This method may return a null Task to complete immediately.</returns>
        public virtual Task OnExportsChangedAsync(Envoy? envoy, ExportsChangedData data)
        {
            // Ignore the notification when this element is detached, the change is an unresolve,
            // the envoy is missing or detached, or a property changed other than CacheSignature or
            // ControlDefinitionChanged.
            if (!Rooted ||
                data.IsForUnresolve ||
                envoy == null ||
                !envoy.Rooted ||
                (data.IsForPropertyChange && !data.HasChangedProperty("CacheSignature") && !data.HasChangedProperty("ControlDefinitionChanged")))
            {
                return AsyncHelpers.CompletedTask;
            }
            Action updateAction;
            // On first resolve with no type yet known, the type is read directly from the envoy's
            // signature cache instead of going through the type definition handling.
            if (data.IsForResolve && ReferencedType.IsUnset())
            {
                updateAction =
                () => UpdateReferencedType(envoy.GetTypeFromSignatureCache(), data);
            }
            else
            {
                updateAction =
                    () =>
                    {
                        // Checked inside the action because the action also runs later as a side
                        // effect, when this element may no longer be valid.
                        if (State == ElementState.Valid)
                        {
                            TypeDefinitionDependencies.OnTypeDefinitionDataTypeExportChanged(envoy, this, DiagramParameterType(), data,
                            type => UpdateReferencedType(type, data));
                        }
                    };
            }

            // The update runs inside a transaction; the same action is also attached as a named
            // post-transaction side effect so it runs again after the transaction completes.
            this.TransactUpdateFromDependency(envoy, data, "SetDataType", true, () =>
            {
                updateAction();
                TransactionManager.AttachNamedPostTransactionSideEffect(this, "OnExportsChangedAsync", updateAction);
            });

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Only a valid element takes the new type; a rename also repoints the dependency to the
        /// new qualified name so the reference follows the renamed definition.
        /// </summary>
        private void UpdateReferencedType(ValriTor updatedType, ExportsChangedData exportsChangedData)
        {
            if (State == ElementState.Valid)
            {
                ReferencedType = updatedType;

                if (exportsChangedData.IsForRename)
                {
                    SetDependency(updatedType.GetTypeDefinitionQualifiedName());
                }

                // The owning parameter, if any, must refresh its diagram type, because
                // DiagramParameterType depends on ReferencedType.
                var parameter = Owner as SharedLibraryParameter;
                parameter?.UpdateDiagramParameterDataType();
            }
        }

        /// <summary>
        /// Get the ValriTor of the inheritor.
        /// </summary>
        /// <returns>Inheritor's ValriTor.</returns>
        public override ValriTor DiagramParameterType()
        {
            // An unset referenced type, for example before the dependency resolves, is shown on
            // the diagram as Void.
            return ReferencedType != ValriTor.Unset ? ReferencedType : SolvaNia.Void;
        }

        /// <summary>
        /// Gets the Typedef dependency.
        /// </summary>
        protected TypeDefinitionDependency? Dependency => this.GetTypeDefinitionTargets().FirstOrDefault();

        /// <summary>
        /// Sets this instance's type definition dependency to the provided target.
        /// </summary>
        /// <param name="targetName">The new type definition dependency.</param>
        protected void SetDependency(QualifiedName targetName)
        {
            // Each existing target is deleted first so that exactly one dependency remains
            // afterwards; Dependency reads only the first target.
            foreach (var target in this.GetTypeDefinitionTargets())
            {
                target.OnDelete();
            }
            var newExport = new List<TypeDefinitionDependency> { new TypeDefinitionDependency(this, targetName) };
            TypeDefinitionSupport.SetTypeDefinitionTargets(this, newExport);
        }

        /// <summary>
        /// Gets all outgoing Dependency relationships from this source.
        /// </summary>
        public DependencyCollection Dependencies
        {
            get
            {
                if (_dependencies == null)
                {
                    // Built once from the targets present on first access; later changes go
                    // through SetTypeDefinitionTargets.
                    _dependencies = DependencyCollection.Create(this, _setDependencyCollection,
                        this.GetTypeDefinitionTargets());
                }
                return _dependencies;
            }
        }

        /// <summary>
        /// Sets the data type that this instance owns.
        /// </summary>
        /// <param name="dataType">The new data type.</param>
        /// <param name="symbol">The property symbol that the value is being set for. May be null.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol? symbol)
        {
            // The symbol is ignored; this instance owns only the one referenced type.
            ReferencedType = dataType;
        }

        /// <summary>
        /// Gets the data type that this instance owns.
        /// </summary>
        /// <param name="symbol">The property symbol that the value is being set for. May be null.</param>
        /// <returns>The owned data type.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol? symbol)
        {
            return ReferencedType;
        }
    }


    /// <summary>
    /// Represents an adapt to type parameter data type.
    /// </summary>
    public class CustomType : NamedTypeBase
    {
        private const string ElementName = "CustomType";

        /// <summary>
        /// Gets passing format of this CustomType.
        /// </summary>
        public ParameterAdaptToTypeFormat Format { get; private set; }

        /// <summary>
        /// Gets if the node is resizable.
        /// </summary>
        public bool Resizable { get; private set; }

        /// <summary>
        /// A boolean flag for whether this instance is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // A resizable type is valid only with the InterfaceToData format; every other
                // format combined with Resizable is rejected.
                if (Resizable && Format != ParameterAdaptToTypeFormat.InterfaceToData)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The default value of the Format property.
        /// </summary>
        public static readonly PropertySymbol FormatPropertySymbol =
            ExposeStaticProperty<CustomType>(
                "Format",
                obj => obj.Format,
                (obj, value) => obj.Format = (ParameterAdaptToTypeFormat)value,
                CreateEnumSerializer<ParameterAdaptToTypeFormat>(),
                ParameterAdaptToTypeFormat.ArrayDataPtr);

        /// <summary>
        /// The default value of the Resizable property.
        /// </summary>
        public static readonly PropertySymbol ResizablePropertySymbol =
            ExposeStaticProperty<CustomType>(
                "Resizable",
                obj => obj.Resizable,
                (obj, value) => obj.Resizable = (bool)value,
                BooleanSerializer,
                false);

        /// <summary>
        /// Create a new instance of the type by calling the default constructor.
        /// </summary>
        /// <param name="elementCreateInfo">Create info.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static CustomType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            // Used by the XML parser; properties are then filled in from the stored element.
            var result = new CustomType();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Create a new instance of the type.
        /// </summary>
        /// <param name="target">Dependency target.</param>
        /// <param name="format">Passing format of this CustomType.</param>
        /// <param name="resizable">Boolean flag whether this CustomType is resizable.</param>
        /// <param name="isConstant">Should the parameter be const.</param>
        /// <returns>Result.</returns>
        public static CustomType Create(QualifiedName target, ParameterAdaptToTypeFormat format, bool resizable, bool isConstant = false)
        {
            var result = CreateDefault(ElementCreateInfo.ForNew);
            // The dependency is set before the properties and checked afterwards, so an invalid
            // combination throws only after the instance is built.
            result.SetDependency(target);
            result.Format = format;
            result.Resizable = resizable;
            result.Constant = isConstant;
            if (!result.IsValid)
            {
                // Thrown when resizable is true and format is not InterfaceToData.
                throw new ArgumentException("Invalid parameters!");
            }
            return result;
        }

        /// <summary>
        /// Create a new instance of the type.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="format">Passing format of this CustomType.</param>
        /// <param name="resizable">Boolean flag whether this CustomType is resizable.</param>
        /// <param name="isConstant">Should the parameter be const.</param>
        /// <returns>Result.</returns>
        public static CustomType CreateFromValriTor(ValriTor type, ParameterAdaptToTypeFormat format, bool resizable, bool isConstant = false)
        {
            var result = CreateDefault(ElementCreateInfo.ForNew);
            // Here the type is set directly and no dependency is created, so TypeName stays empty
            // until a dependency is set.
            result.ReferencedType = type;
            result.Format = format;
            result.Resizable = resizable;
            result.Constant = isConstant;
            if (!result.IsValid)
            {
                throw new ArgumentException("Invalid parameters!");
            }
            return result;
        }

        /// <summary>
        /// Initialize this element.
        /// </summary>
        /// <param name="info">Create info.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Matches the default of FormatPropertySymbol, so a new element and one loaded without
            // a Format value agree.
            Format = ParameterAdaptToTypeFormat.ArrayDataPtr;
        }

        /// <summary>
        /// Get the MethodCallParameter type of this parameter data type.
        /// </summary>
        /// <returns>The ValriTor for this data type.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore()
        {
            // Each passing format maps to one native parameter type; InterfaceToData passes no
            // native value and maps to Void.
            switch (Format)
            {
                case ParameterAdaptToTypeFormat.HandlesByValue: return NativeMethodParameterType.AdaptToTypeHandleByValue;
                case ParameterAdaptToTypeFormat.PointersToHandles: return NativeMethodParameterType.AdaptToTypePointerToHandle;
                case ParameterAdaptToTypeFormat.ArrayDataPtr: return NativeMethodParameterType.AdaptToTypeArrayDataPointer;
                case ParameterAdaptToTypeFormat.InterfaceToData: return SolvaNia.Void;
                // Reached only for enum values not listed above, for example a value cast from an
                // integer.
                default: throw new InvalidEnumArgumentException("Unknown ParameterAdaptToTypeFormat.");
            }
        }

        /// <summary>
        /// Private so that instances are made only through the factory methods, which call
        /// Initialize.
        /// </summary>
        private CustomType() : base(ParameterDataTypeCategory.AdaptToType)
        {
        }

        /// <summary>
        /// Gets the Xml element name for this class.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/ExternalCode"); }
        }
    }
}
