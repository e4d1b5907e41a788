using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Model for a .NET class type
    /// </summary>
    public class DotNetTypeModel : Content, IDataTypeReferenceOwner, IDotNetEntryPointModelInitialization
    {
        internal const string ElementName = "DotNetTypeModel";

        /// <summary>.NET Internal Type</summary>
        private ValriTor _dotNetValriTor;

        /// <summary>.NET Internal Type</summary>
        private Type _dotNetType;

        /// <summary>name scope envoy to the class name scope, used to scope enry points contained in this type</summary>
        private Envoy _typeScope;

        private bool _isMarkedForDelete;

        /// <summary>
        /// Gets a reference to the .NET type used by Reflect.NET
        /// </summary>
        public Type DotNetType
        {
            get
            {
                return _dotNetType;
            }
            private set
            {
                if (value != _dotNetType)
                {
                    _dotNetType = value;
                    // The kind is refreshed only when the Type changes, so assigning the same Type
                    // again does no reflection work.
                    DotNetTypeKind = DotNetReflector.GetDotNetTypeKind(_dotNetType);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type as seen by the SourceModel's data type system.
        /// </summary>
        public ValriTor DotNetValriTor
        {
            get
            {
                return _dotNetValriTor;
            }
            private set
            {
                if (_dotNetValriTor != value)
                {
                    _dotNetValriTor = value;

                    // This can't deal with any of the aggregate types that this returns (.e.g class to refnum
                    // when we create error forwarding routings etc.)
                    _dotNetType = DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(_dotNetValriTor);
                }
            }
        }

        /// <summary>
        /// Gets the name of the type
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Cost is high")]
        public string DotNetTypeName
        {
            get
            {
                // Only the last dotted segment is kept, so a user-defined name such as
                // "System.Collections.ArrayList" gives "ArrayList" for scope lookup.
                return DotNetValriTor.GetUserDefinedName().Split('.').Last();
            }
        }

        /// <summary>
        /// Gets the kind of the type
        /// </summary>
        public DotNetTypeKind DotNetTypeKind { get; private set; }

        /// <summary>
        /// Gets the namespace model
        /// </summary>
        public DotNetNamespaceModel NamespaceModel => Owner as DotNetNamespaceModel;

        /// <summary>Gets the name scoping envoy for the type scope</summary>
        public Envoy TypeNameScopingEnvoy => _typeScope ?? (_typeScope = NamespaceModel?.DotNetTypeNameScopingEnvoys?.FirstOrDefault(n => n.Name.First.Equals(DotNetTypeName)));

        /// <summary>
        /// Gets the <see cref="DotNetInterfaceDefinition"/> that contains this type model.
        /// </summary>
        public DotNetInterfaceDefinition DotNetInterfaceDefinition
        {
            get
            {
                return NamespaceModel.DotNetInterfaceDefinition;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler");

        /// <summary>
        /// Gets the entry points in this class
        /// </summary>
        public IEnumerable<DotNetEntryPoint> EntryPoints
        {
            get
            {
                // Without a file or a type scope there is nothing to enumerate, so an empty
                // sequence is returned instead of throwing.
                if (File != null && TypeNameScopingEnvoy != null)
                {
                    return (from envoy in TypeNameScopingEnvoy.Envoys
                            select envoy.ReferenceDefinition).OfType<DotNetEntryPoint>();
                }
                return Enumerable.Empty<DotNetEntryPoint>();
            }
        }

        /// <summary>
        /// Definition type for entry points
        /// </summary>
        public BindingKeyword EntryPointModelDefinitionType
        {
            get { return DotNetEntryPoint.ModelDefinitionTypeKeyword; }
        }

        /// <summary>
        /// Creates a dot net class
        /// </summary>
        public DotNetTypeModel()
        {
        }

        /// <summary>
        /// Dot net class named upon construction of class
        /// </summary>
        /// <param name="dotNetType">Reference to the dot net type in .net framework databindings</param>
        /// <param name="typeScope">The envoy for the type scope</param>
        public DotNetTypeModel(Type dotNetType, Envoy typeScope)
        {
            // Assigned through the property setter so DotNetTypeKind is computed from the type at
            // construction.
            DotNetType = dotNetType;
            _typeScope = typeScope;
        }

        /// <summary>
        /// Factory method used by <see cref="ElementXmlParser"/> to create an element from its serialized data.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation data</param>
        /// <returns>An object with loaded property data</returns>
        [XmlParserFactoryMethod(DotNetTypeModel.ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Elements' lifetimes are handled by the Site")]
        public static DotNetTypeModel Create(IElementCreateInfo elementCreateInfo)
        {
            var model = new DotNetTypeModel();
            model.Initialize(elementCreateInfo);

            return model;
        }

        /// <summary>
        /// Factory method for creating an element
        /// </summary>
        /// <param name="elementCreateInfo">Element creation data</param>
        /// <param name="dotNetType">The .NET type that the model represents</param>
        /// <param name="typeScope">The type scope for the model</param>
        /// <returns>Created element</returns>
        public static DotNetTypeModel Create(IElementCreateInfo elementCreateInfo, Type dotNetType, Envoy typeScope)
        {
            var model = new DotNetTypeModel(dotNetType, typeScope);
            model.Initialize(elementCreateInfo);

            return model;
        }

        /// <inheritdoc />
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // At the moment we don't keep track of the symbols ourselves. All DotNetTypeModels have 1 data reference, so it is hardcoded.
            DotNetValriTor = dataType;
        }
            
        /// <inheritdoc />
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // At the moment we don't keep track of the symbols ourselves. All DotNetTypeModels have 1 data reference, so it is hardcoded.
            return _dotNetValriTor;
        }

        /// <inheritdoc/>
        /// <remarks>In version zero, the DotNetTypeModel element was not explicitly serialized to XML.</remarks>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var previousCompatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return previousCompatibility;
                }

                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.NativeBackEndCompiler", NamespaceSchema.VersionZero);
            }
        }

        /// <inheritdoc/>
        protected override void OnDeleting()
        {
            // Make sure we own this name. This element won't exist in versions earlier than LV 2012 SP1, so
            // we'll only delete envoys that don't have a match to a known external type.
            if (!DotNetValriTor.IsUnset() && TypeNameScopingEnvoy != null)
            {
                // The scope is deleted only when the ValriTor is set, so an envoy that matches no
                // known external type is left alone.
                TypeNameScopingEnvoy.Delete();
            }
            base.OnDeleting();
        }
        
        /// <summary>
        /// Creates entry points
        /// </summary>
        public void CreateEntryPoints()
        {
            var type = DotNetValriTor;
            if (!type.IsUnset())
            {
                var dotNetType = DotNetType;
                var allUniqueClickNodeNamesInThisType = new HashSet<string>();

                foreach (var methodInfo in DotNetReflector.GetAllSupportedMethodsForType(dotNetType))
                {
                    var methodName = methodInfo.Name;
                    // The first method with a given name claims a unique user name; later
                    // overloads with the same name reuse it, so overloads share one entry under
                    // the type scope.
                    AddEntryPoint(methodInfo.Name, methodInfo, allUniqueClickNodeNamesInThisType.Contains(methodName) ? NameUniqueness.None : NameUniqueness.Unique);
                    allUniqueClickNodeNamesInThisType.Add(methodName);
                }
                bool hasOverloadedEntryPoint = false;
                // For value types, the underlying CLR inserts a default constructor in the case where
                // there are no explicitly declared constructors in source code. Since we don't get that
                // information via .Net binding (which is based on Reflection.Emit/Reflect.NET) we need to explicitly add it.

                //The default constructor is not considered "overloaded" from V1.0.3 on and so we can add the overloading constructor after we add the default constructor.
                if (dotNetType.IsValueType)
                {
                    // Added first with a unique name, so every explicitly declared constructor
                    // after it reuses that name as an overload.
                    AddImplicitDefaultConstructorEntryPoint(dotNetType, type);
                    hasOverloadedEntryPoint = true;
                }
                foreach (var constructorInfo in DotNetReflector.GetAllSupportedConstructorsForType(dotNetType))
                {
                    // DeclaringType is null-conditional; a null name is passed through to entry
                    // point creation unchanged.
                    AddEntryPoint(constructorInfo.DeclaringType?.Name, constructorInfo, hasOverloadedEntryPoint ? NameUniqueness.None : NameUniqueness.Unique);
                    hasOverloadedEntryPoint = true;
                }
            }
        }

        internal bool IsMissingFromAssembly()
        {
            // DotNetType becomes null when a persisted ValriTor cannot be mapped back to a loaded
            // Type, which is how a type missing from its assembly shows up.
            return DotNetType == null;
        }

        /// <summary>
        /// Adds implicit default constructor to click node
        /// </summary>
        /// <param name="classDotNetType"></param>
        /// <param name="classType"></param>
        private void AddImplicitDefaultConstructorEntryPoint(Type classDotNetType, ValriTor classType)
        {
            var functionType = DotNetMethodTypeCreator.GetImplicitDefaultConstructorTypeFromDotNetType(classDotNetType, classType);
            // The user name is the bare type name, matching the name that explicit constructors
            // reuse.
            AddEntryPoint(classDotNetType.Name, functionType, NameUniqueness.Unique);
        }

        /// <summary>
        /// Add entry point for a DotNet MethodBase
        /// </summary>
        /// <param name="userFacingName">Username for the entry point</param>
        /// <param name="method">Method to add an entry point for.</param>
        /// <param name="nameUniqueness">Does the username need to be unique</param>
        public void AddEntryPoint(string userFacingName, MethodBase method, NameUniqueness nameUniqueness)
        {
            DotNetEntryPoint.CreateAndAddEntryPoint(this, userFacingName, method, nameUniqueness);
        }

        /// <summary>
        /// Add entrypoint for a LV function
        /// </summary>
        /// <param name="userFacingName">Username for the entry point</param>
        /// <param name="functionType">LV function type to add as an entry point.</param>
        /// <param name="nameUniqueness">Does the username need to be unique</param>
        public void AddEntryPoint(string userFacingName, ValriTor functionType, NameUniqueness nameUniqueness)
        {
            DotNetEntryPoint.CreateAndAddEntryPoint(this, userFacingName, functionType, nameUniqueness);
        }

        /// <summary>
        /// Removes all entry points from this type
        /// </summary>
        public void ClearAllEntryPoints()
        {
            // re-query the EntryPoints each pass so we don't modify the set we're iterating over
            while (EntryPoints.Any())
            {
                // First is taken again on each pass because removing an entry point deletes its
                // envoy, which changes the scope's Envoys collection.
                RemoveEntryPoint(EntryPoints.First());
            }
        }

        /// <summary>
        /// Removes an entry point
        /// </summary>
        /// <param name="entryPoint">The entry point to remove</param>
        public void RemoveEntryPoint(DotNetEntryPoint entryPoint)
        {
            (entryPoint?.Owner as Envoy)?.Delete();

            // We must delete the parameters before deleting the entry point. When it's deleted, we can't do anything with parameters afterwards.
            entryPoint?.ClearAllParameters();
            entryPoint?.Delete();
        }

        /// <summary>
        /// Requires the owning namespace to be initialized as well as this type's ValriTor and scope,
        /// so a type under an uninitialized namespace never counts as initialized.
        /// </summary>
        bool IDotNetEntryPointModelInitialization.IsInitialized => NamespaceModel != null && NamespaceModel.IsInitialized() && !DotNetValriTor.IsUnset() && TypeNameScopingEnvoy != null;

        bool IDotNetEntryPointModelInitialization.IsMarkedForDelete
        {
            get
            {
                return _isMarkedForDelete;
            }
            set
            {
                if (_isMarkedForDelete != value)
                {
                    // The flag is not persisted but is still enlisted in the transaction, so undo
                    // and redo restore it through the setter lambda.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(IDotNetEntryPointModelInitialization.IsMarkedForDelete), _isMarkedForDelete, value, (x, _) => _isMarkedForDelete = x);
                    _isMarkedForDelete = value;
                }
            }
        }

        void IDotNetEntryPointModelInitialization.Initialize()
        {
            if (Restricted.FeatureToggles.ExternalCodeFeatureToggles.IsCallDotNetAssembliesOutsideGacEnabled)
            {
                var dependenciesDictionary = DotNetReflector.ConstructDictionaryFromDotNetAssemblyNameToProjectRelativeUri(DotNetInterfaceDefinition.Dependencies);
                // Writes the backing field directly so the setter does not overwrite DotNetType;
                // the dependency map lets types from assemblies outside the GAC resolve through
                // project-relative locations.
                _dotNetValriTor = DotNetType.CreateValriTorForDotNetType(dependenciesDictionary);
            }
            else
            {
                _dotNetValriTor = DotNetType.CreateValriTorForDotNetType();
            }

            // Create a name scope for the type
            NamespaceModel.CreateTypeNameScope(DotNetType);
            // Must follow creation of the type scope, because entry points are added under
            // TypeNameScopingEnvoy and CreateEntryPoints does nothing while the ValriTor is unset.
            CreateEntryPoints();
        }

        #region Property Symbols
        /// <summary>DotNetType property kind</summary>
        public static readonly PropertySymbol DotNetTypeKindPropertySymbol = ExposeStaticProperty<DotNetTypeModel>(
            nameof(DotNetTypeKind),
            obj => obj.DotNetTypeKind,
            (obj, value) => obj.DotNetTypeKind = (DotNetTypeKind)value,
            PropertySerializers.CreateEnumSerializer<DotNetTypeKind>(),
            null);

        /// <summary>DotNetType valritor</summary>
        public static readonly PropertySymbol DotNetValriTorPropertySymbol = ExposeStaticProperty<DotNetTypeModel>(
            nameof(DotNetValriTor),
            obj => obj.DotNetValriTor,
            (obj, value) => obj.DotNetValriTor = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            SolvaNia.Unknown);

        #endregion
    }
}
