using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence.XsdParser;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// A parameter for a Matlab prototype.
    /// </summary>
    public class MatlabParameter : ExternalLibraryParameter, IDataTypeReferenceOwner, NationalInstruments.Linking.IQualifiedSource, NationalInstruments.SourceModel.IDependencyTargetExportChanged
    {
        private ArrayOrientation _arrayOrientation;
        private const string ElementName = @"MatlabParameter";
        /// <summary>
        /// This is created lazily by the Dependencies getter and replaced only through
        /// SetDependencyCollection.
        /// </summary>
        private NationalInstruments.Linking.DependencyCollection _dependencies;

        /// <summary>
        /// Gets the XML element name used to store <see cref="MatlabParameter"/>.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, MatlabNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creates new <see cref="MatlabParameter"/> in read state for deserialization from persistence stream. 
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        [XmlParserFactoryMethod(ElementName, MatlabNamespaceSchema.ParsableNamespaceName)]
        public static MatlabParameter Create(IElementCreateInfo elementCreateInfo)
        {
            MatlabParameter parameter = new MatlabParameter();
            parameter.Init(elementCreateInfo);

            return parameter;
        }

        /// <summary>
        /// Creates new <see cref="MatlabParameter"/> in write state for property pane and tests. 
        /// </summary>
        /// <param name="name">A base name for the new parameter.</param>
        public static MatlabParameter Create(string name)
        {
            MatlabParameter parameter = new MatlabParameter();
            parameter.Init(ElementCreateInfo.ForNew);
            // The name is assigned after Init, so it is set on an element that is already in write
            // state.
            parameter.Name = name;

            return parameter;
        }

        /// <summary>
        /// This method is required for correctly initializing source model items which are created by user in UI.
        /// The implementation must not load persisted data from the file and must not modify state of persistent model.
        /// </summary>
        protected override void SetupDefaultDiagramParametersAndDataType()
        {
            // Every new parameter gets a visible input and a hidden output, so it starts with
            // IsInput true and IsOutput false.
            var paramIn = CreateDiagramParameter();
            paramIn.CallDirection = ParameterCallDirection.ParameterIn;
            AddComponent(paramIn);

            var paramOut = CreateDiagramParameter();
            paramOut.CallDirection = ParameterCallDirection.ParameterOut;
            paramOut.Visible = false;
            AddComponent(paramOut);

            // The type is set last so that the setter copies Double onto both diagram parameters
            // that were just added.
            DataType = PFTypes.Double;
        }

        /// <summary>
        /// Whether or not to allow the toggling of the parameter data type
        /// </summary>
        protected override bool ShouldParameterDataTypeToggleVisibility(ParameterDataType parameterDataType)
        {
            // Toggling is refused for every ParameterDataType.
            return false;
        }

        /// <summary>
        /// Creates an instance of the MatlabDiagramParameter.
        /// </summary>
        protected override ExternalLibraryDiagramParameter CreateDiagramParameter()
        {
            return MatlabDiagramParameter.Create(new ElementCreateInfo(Host, this));
        }

        /// <summary>
        /// Gets the input diagram parameter
        /// </summary>
        public MatlabDiagramParameter Input
        {
            get
            {
                return base.Input as MatlabDiagramParameter;
            }
        }

        /// <summary>
        /// Gets the output diagram parameter
        /// </summary>
        public MatlabDiagramParameter Output
        {
            get
            {
                return base.Output as MatlabDiagramParameter;
            }
        }

        /// <summary>
        /// Gets whether or not the parameter is an input
        /// </summary>
        public bool IsInput
        {
            get
            {
                // A hidden diagram parameter does not count. A parameter is both input and output
                // when both diagram parameters are visible.
                return (Input != null && Input.Visible);
            }
        }

        /// <summary>
        /// Gets whether or not the parameter is an output
        /// </summary>
        public bool IsOutput
        {
            get
            {
                return (Output != null && Output.Visible);
            }
        }

        /// <summary>
        /// Gets the data type of the parameter and its diagram parameters.
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                return _dataType;
            }
            private set
            {
                var oldValue = _dataType;
                _dataType = value;
                // The undo action only writes the field back. It does not rerun the orientation
                // reset or the diagram sync below, and the orientation setter enlists its own
                // change.
                TransactionRecruiter.EnlistPropertyItem(this, "DataType", oldValue, value, (d, _) => _dataType = d, TransactionHints.Semantic);

                // A change in the data type should deselect the row orientation button if the data is not 1D Array.
                if (value.GetRankIfArray() != 1)
                {
                    // Any rank other than 1 forces RowBased. For example, a 2D array (rank 2)
                    // resets the orientation, while a 1D array keeps it.
                    this.ArrayOrientation = ArrayOrientation.RowBased;
                }

                // Keep the diagram parameter's data types in sync.
                foreach (var diagramParam in DiagramParameters)
                {
                    // There is no equality check here, so assigning the same type still enlists a
                    // change and pushes it to every diagram parameter.
                    diagramParam.DataType = value;
                }
            }
        }

        /// <summary>
        /// Gets whether the parameter should be searchable
        /// </summary>
        protected override bool IsParameterSearchable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// A toggle value to display row vs column array.
        /// </summary>
        public ArrayOrientation ArrayOrientation
        {
            get
            {
                return _arrayOrientation;
            }
            set
            {
                // Assigning an equal value enlists nothing, so the transaction is left untouched.
                if (!_arrayOrientation.Equals(value))
                {
                    ArrayOrientation oldValue = _arrayOrientation;
                    _arrayOrientation = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "ArrayOrientation", oldValue, _arrayOrientation,
                        (af, _) => _arrayOrientation = af, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Data type PropertySymbol
        /// </summary>
        public static readonly PropertySymbol DataTypeProperty = Element.ExposeStaticProperty<MatlabParameter>(
            "DataType",
            (MatlabParameter owner) => owner.DataType,
            (MatlabParameter owner, object value) => owner.DataType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            PFTypes.Void);

        /// <summary>
        /// Array orientation PropertySymbol
        /// </summary>
        public static readonly PropertySymbol ArrayOrientationProperty = Element.ExposeStaticProperty<MatlabParameter>(
            "ArrayOrientation",
            (MatlabParameter owner) => owner.ArrayOrientation,
            (MatlabParameter owner, object value) => owner.ArrayOrientation = (ArrayOrientation)value,
            PropertySerializers.CreateEnumSerializer<ArrayOrientation>(),
            ArrayOrientation.RowBased);

        /// <summary>
        /// Get serializable components
        /// </summary>
        /// <param name="options">Generation options (prettyPersistence, forClipboard, ignoreHidden)</param>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Don't write the ParameterDataType (null) to disk.
            return base.ComponentsForGenerate(options).Where(a => !(a is ParameterDataType));
        }

        /// <summary>
        /// Void matches the default declared on DataTypeProperty.
        /// </summary>
        ValriTor _dataType = PFTypes.Void;

        /// <summary>
        /// Sets the parameter data type and updates the type def dependencies.
        /// </summary>
        /// <param name="newType">The new data type.</param>
        /// <param name="updateDependency">Whether to update the type def dependencies or not.</param>
        public void SetDataType(ValriTor newType, bool updateDependency)
        {
            // When the type is equal, the dependency update is skipped as well, even if
            // updateDependency is true.
            if (!_dataType.Equals(newType))//Transaction will dirty the data , performance optimisation as this is a known call back.
            {
                if (updateDependency)
                {
                    // A non-typedef array is unwrapped to its element type, and a typedef is kept
                    // whole. An array of typedef T therefore depends on T, while a plain double
                    // array gives Empty and clears the dependency.
                    ValriTor element = newType.GetElementTypeIfNonTypeDefedArray();
                    QualifiedName targetName = element.IsTypedef() ? element.GetTypeDefinitionQualifiedName() : Core.QualifiedName.Empty;
                    SetDependency(targetName);
                }
                DataType = newType;
            }
            return;
        }

        /// <summary>
        /// Sets the owned data type.
        /// </summary>
        /// <param name="dataType">The data type.</param>
        /// <param name="symbol">The symbol.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The symbol is ignored because this element owns only one data type.
            DataType = dataType;
        }

        /// <summary>
        /// Gets the owned data type.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <returns></returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }

        /// <summary>
        /// Set up the type definition dependency (if one isn't there already).
        /// The dependency can then be managed by the type def support class.
        /// </summary>
        /// <param name="targetName">The target QN corresponding to the typedef.</param>
        public void SetDependency(QualifiedName targetName)
        {
            // Clear the existing dependencies, make new ones, set them.
            foreach (var dependency in TypeDefinitionSupport.GetTypeDefinitionTargets(this))
            {
                // All existing targets are deleted first, so at most one type definition
                // dependency remains afterwards.
                dependency.OnDelete();
            }

            // An empty name yields an empty set, which leaves the parameter with no type
            // definition dependency.
            IEnumerable<TypeDefinitionDependency> tdDependencies =
                (targetName == NationalInstruments.Core.QualifiedName.Empty) ?
                    (Enumerable.Empty<TypeDefinitionDependency>()) :
                    (new TypeDefinitionDependency(this, targetName).ToEnumerable());

            TypeDefinitionSupport.SetTypeDefinitionTargets(this, tdDependencies);
        }

        #region Dependency Support

        /// <summary>
        /// The dependencies in which this element is the source.
        /// </summary>
        public NationalInstruments.Linking.DependencyCollection Dependencies
        {
            get
            {
                if (_dependencies == null)
                {
                    // On first access the collection is seeded from the current type definition
                    // targets.
                    _dependencies = NationalInstruments.Linking.DependencyCollection.Create(this, SetDependencyCollection, NationalInstruments.PanelCommon.SourceModel.TypeDefinitionSupport.GetTypeDefinitionTargets(this));
                }
                return _dependencies;
            }
        }

        /// <summary>
        /// Helper method for <see cref="Dependencies"/>
        /// </summary>
        private static void SetDependencyCollection(NationalInstruments.Linking.IQualifiedSource source, NationalInstruments.Linking.DependencyCollection dependencies)
        {
            ((MatlabParameter)source)._dependencies = dependencies;
        }
        #endregion


        #region IDependencyTargetExportChanged Support
        /// <summary>
        /// The target exports changed.
        /// </summary>
        /// <param name="envoy">The envoy</param>
        /// <param name="data">The data.</param>
        public System.Threading.Tasks.Task OnExportsChangedAsync(NationalInstruments.SourceModel.Envoys.Envoy envoy,
            NationalInstruments.SourceModel.ExportsChangedData data)
        {
            // The handler skips work when either side is unrooted, there is no reference
            // definition, a property change does not touch TypeDefinitionDataType, the change is
            // an unresolve, or handling is deferred.
            if (!IsRooted(envoy)
                || envoy.ReferenceDefinition == null
                || (data.IsForPropertyChange && !data.HasChangedProperty("TypeDefinitionDataType"))
                || data.IsForUnresolve
                || DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return NationalInstruments.Core.AsyncHelpers.CompletedTask;
            }

            DependencyTargetExportChangedHelpers.TransactUpdateFromDependency(this, envoy, data,
            "Update MatlabParameter for TypeDef change",
            () =>
            {
                if (IsRooted(envoy))
                {
                    Action transactAction = () =>
                    {
                        // Rooting is checked again because this action also runs at the end of the
                        // transaction, when either side may already have been removed.
                        if (IsRooted(envoy))
                        {
                            // Rename or remove changes.
                            if (data.IsForRename || data.IsForResolve || data.HasChangedProperty("TypeDefinitionDataType"))
                            {
                                // Only a rename, a resolve, or a changed TypeDefinitionDataType
                                // updates the parameter type.
                                TypeDefinitionDependencies.OnTypeDefinitionDataTypeExportChanged(envoy, this, DataType, data, t =>
                                {
                                    DataType = t;
                                });
                            }
                        }
                    };

                    // call transact action immediately to update the value, and register another post transaction handler which will set again in the end of transaction
                    transactAction();
                    // The named side effect reapplies the update at the end of the transaction, so
                    // the final type reflects the last typedef state.
                    TransactionManager.AttachNamedPostTransactionSideEffect(this, "Update MatlabParameter for TypeDef change", transactAction);

                }
            });
            return Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Determine whether both this and the envoy are rooted in the app.
        /// </summary>
        private bool IsRooted(NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            return this.Rooted && envoy.Rooted;
        }
        #endregion
    }

    /// <summary>
    /// These helpers treat a typedef as opaque, so a typedefed array is never unwrapped or reported
    /// as an array.
    /// </summary>
    internal static class MatlabParameterDataTypeHelper
    {
        public static ValriTor GetElementTypeIfNonTypeDefedArray(this ValriTor type)
        {
            if (type.IsTypedef())
            {
                return type;
            }

            return type.GetElementTypeIfArray();
        }

        public static bool IsNonTypeDefedArray(this ValriTor type)
        {
            if (type.IsTypedef())
            {
                return false;
            }

            return type.IsArray();
        }

        public static int GetRankIfNonTypeDefedArray(this ValriTor type)
        {
            if (type.IsTypedef())
            {
                // A typedef reports rank 0 even when it wraps an array.
                return 0;
            }

             return type.GetRankIfArray();
        }
    }
}
