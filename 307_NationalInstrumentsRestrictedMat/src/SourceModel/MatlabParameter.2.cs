using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Represents a MatLab Parameter.
    /// </summary>
    public class MatlabParameter : SharedLibraryParameter, IDataTypeReferenceOwner, IQualifiedSource, IDependencyTargetExportChanged
    {
        #region Properties
        #region XML

        private const string ElementName = "MatlabParameter";

        /// <summary>
        /// Gets the <see cref="T:System.Xml.Linq.XName" /> of this <see cref="T:NationalInstruments.SourceModel.Element" />.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/Matlab"); }
        }

        /// <summary>
        /// Creates a new instance of this class parsed from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/Matlab")]
        public static MatlabParameter Create(IElementCreateInfo elementCreateInfo)
        {
            var matlabParm = new MatlabParameter();
            matlabParm.Initialize(elementCreateInfo);

            return matlabParm;
        }

        #endregion

        #region Callbacks

        public static readonly PropertySymbol DataTypeProperty =
            ExposeStaticProperty<MatlabParameter>(
                "DataType",
                owner => owner.DataType,
                (owner, value) => owner.DataType = (ValriTor)value,
                PropertySerializers.DataTypeSerializer,
                PFTypes.Void);

        public static readonly PropertySymbol ArrayOrientationProperty =
            ExposeStaticProperty<MatlabParameter>(
                "ArrayOrientation",
                owner => owner.ArrayOrientation,
                (owner, value) => owner.ArrayOrientation = (ArrayOrientation)value,
                PropertySerializers.CreateEnumSerializer<ArrayOrientation>(),
                ArrayOrientation.RowBased);

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Creates a new MatlabParameter
        /// </summary>
        /// <param name="name">Name of the MatlabParameter</param>
        public static MatlabParameter Create(string name)
        {
            MatlabParameter matlabParameter = new MatlabParameter();
            matlabParameter.Initialize(ElementCreateInfo.ForNew);
            matlabParameter.Name = name;
            return matlabParameter;
        }

        /// <summary>
        /// Initializes the specified info.
        /// </summary>
        /// <param name="info">The info.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // A new parameter gets its diagram parameters rebuilt here; a parsed one gets them
            // from the XML instead, so only the data type holder is recreated.
            if (!info.ForParse)
            {
                // We have to remove the existing diagram parameters so that we can have our own directionality on the diagram params.
                foreach (var diagParm in Components.OfType<SharedLibraryDiagramParameter>().ToList())
                {
                    RemoveComponent(diagParm);
                }

                // The base class creates diagram parameters without a direction, so one input and
                // one output are added with explicit call directions.
                var input = MatlabDiagramParameter.Create(info);
                input.CallDirection = ParameterCallDirection.Input;

                AddComponent(input);

                var output = MatlabDiagramParameter.Create(info);
                output.CallDirection = ParameterCallDirection.Output;

                // The output connection starts hidden, so a new parameter appears only as an input
                // until the output is shown.
                output.Visible = false;

                AddComponent(output);

                // Assigned after both diagram parameters are added so that the setter pushes
                // Double to each of them.
                DataType = PFTypes.Double;
            }
            else
            {
                // Parsed parameters get the base's default (numeric) data type holder; ComponentsForGenerate
                // leaves this holder out of generated output.
                ParameterDataType = SharedLibraryParameterDataTypeHelper.CreateDefault(ParameterDataTypeCategory.Numeric);
            }
        }

        /// <summary>
        /// Returns Matlab's Input Diagram Parameter
        /// </summary>
        public new MatlabDiagramParameter Input
        {
            get { return base.Input as MatlabDiagramParameter; }
        }

        /// <summary>
        /// Returns Matlab's Output Diagram Parameter
        /// </summary>
        public new MatlabDiagramParameter Output
        {
            get { return base.Output as MatlabDiagramParameter; }
        }
        #endregion
        /// <summary>
        /// Creates the documentation.
        /// </summary>
        /// <returns></returns>
        protected override IDocumentation CreateDocumentation()
        {
            return new Documentation
            {
                Name = ContextHelp_resources.MatlabParameter_Name,
                Description = string.Empty,
                InstanceName = ContextHelp_resources.MatlabParameter_Name
            };
        }

        #region Parameter Data Type


        private ValriTor _dataType = PFTypes.Void;
        /// <summary>
        /// Gets Data Type
        /// </summary>
        public ValriTor DataType
        {
            get { return _dataType; }

            private set
            {
                var initialValue = _dataType;
                _dataType = value;
                // Enlisting the old value lets undo put the field back directly, without running
                // this setter's side effects again.
                TransactionRecruiter.EnlistPropertyItem(this, "DataType", initialValue, value,
                                    (d, _) => _dataType = d, TransactionHints.Semantic);

                // Orientation only has meaning for one-dimensional arrays, so any other type (a
                // scalar, a 2D array) forces it back to RowBased.
                if (value.GetRankIfArray() != 1)
                {
                    // always reset when not rank 1.
                    ArrayOrientation = ArrayOrientation.RowBased;
                }

                // Every diagram parameter, input and output, always carries the same type as the
                // parameter.
                foreach (var diagParam in DiagramParameters)
                {
                    diagParam.DataType = value;
                }

            }
        }
        #endregion
        #region Array Orientation


        private ArrayOrientation _arrayOrientation;

        /// <summary>
        /// Gets Array Orientation
        /// </summary>
        public ArrayOrientation ArrayOrientation
        {
            get { return _arrayOrientation; }
            set
            {
                // An unchanged value is not enlisted, so setting the same orientation adds no
                // transaction item.
                if (!_arrayOrientation.Equals(value))
                {
                    var initialValue = _arrayOrientation;
                    _arrayOrientation = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "ArrayOrientation", initialValue, _arrayOrientation,
                                        (af, _) => _arrayOrientation = af, TransactionHints.Semantic);
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the components for generate.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <returns></returns>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            return from a in base.ComponentsForGenerate(options) where !(a is ParameterDataType) select a;
        }
        #region Type Definitions

        /// <summary>
        /// Set the <see cref="DataType"/> of this parameter and update dependencies
        /// </summary>
        /// <param name="newType">New <see cref="ValriTor"/></param>
        /// <param name="updateDependency">Whether to update dependencies</param>
        public void SetDataType(ValriTor newType, bool updateDependency)
        {
            // An equal type returns early, which also skips the dependency update.
            if (_dataType.Equals(newType))
            {
                return;
            }

            if (updateDependency)
            {
                // A non-typedef type maps to QualifiedName.Empty, and SetDependency then clears
                // any existing type definition link.
                var targetName = newType.IsTypedef()
                    ? newType.GetTypeDefinitionQualifiedName()
                    : QualifiedName.Empty;

                SetDependency(targetName);
            }

            DataType = newType;
        }

        /// <inheritdoc />
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)  
        {
            DataType = dataType;
        }

        /// <inheritdoc />
        public ValriTor GetOwnedDataType(PropertySymbol symbol) => DataType;

        /// <summary>
        /// Update <see cref="Dependencies"/> to point to the Type Def with <paramref name="targetName"/>
        /// </summary>
        /// <param name="targetName">The target <see cref="QualifiedName"/></param>
        public void SetDependency(QualifiedName targetName)
        {
            IEnumerable<TypeDefinitionDependency> newTargets;

            // Existing targets are deleted before new ones are set, so a parameter is linked to at
            // most one type definition.
            foreach (var dep in TypeDefinitionSupport.GetTypeDefinitionTargets(this))
            {
                dep.OnDelete();
            }

            newTargets = (targetName == QualifiedName.Empty)
                ? Enumerable.Empty<TypeDefinitionDependency>()
                : new TypeDefinitionDependency(this, targetName).ToEnumerable();

            TypeDefinitionSupport.SetTypeDefinitionTargets(this, newTargets);
        }

        /// <inheritdoc />
        public DependencyCollection Dependencies
        {
            get
            {
                // The collection is built lazily, and SetDependencyCollection lets it replace
                // itself on this parameter later.
                return _dependencies ?? (_dependencies = DependencyCollection.Create(this, SetDependencyCollection,
                    TypeDefinitionSupport.GetTypeDefinitionTargets(this)));
            }
        }

        // Need a static method for closing over the dependency collection. Closing over 'this'
        // would create a circular reference through the dependency collection.
        private static void SetDependencyCollection(IQualifiedSource source, DependencyCollection dependencies)
        {
            ((MatlabParameter) source)._dependencies = dependencies;
        }

        private DependencyCollection _dependencies;

        #endregion
        #region Content Rooting TypeDefinition Support

        /// <summary>
        /// Passes export changes from our underlying type definition on to the rest of our code.
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="data"></param>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Work is done only while both this parameter and the envoy are rooted, the envoy has
            // a definition, and the change is a resolve, a rename or a change of
            // TypeDefinitionDataType; unresolves and deferred notifications are ignored.
            if (!IsRooted(envoy) || envoy.ReferenceDefinition == null
                || (data.IsForPropertyChange && !data.HasChangedProperty("TypeDefinitionDataType"))
                || data.IsForUnresolve || DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return AsyncHelpers.CompletedTask;
            }

            this.TransactUpdateFromDependency(envoy, data,
                "Update MatlabParameter for TypeDef change",
                () =>
                {
                    // Rooting is checked again because it may have changed between the
                    // notification and the transaction running.
                    if (!IsRooted(envoy)) return;
                    Action postTransactionHandler = () =>
                    {
                        if (!IsRooted(envoy)) return;
                        if (data.IsForRename || data.IsForResolve || data.HasChangedProperty("TypeDefinitionDataType"))
                        {
                            NationalInstruments.MocCommon.SourceModel.TypeDefinitionDependencies.OnTypeDefinitionDataTypeExportChanged(envoy, this, DataType, data,
                                t => DataType = t);
                        }
                    };

                    // The handler runs once now and again after the transaction completes, so the
                    // type is kept current if later steps in the same transaction change the type
                    // definition.
                    postTransactionHandler();
                    TransactionManager.AttachNamedPostTransactionSideEffect(this, "Update MatlabParameter for TypeDef change", postTransactionHandler);
                });
            return AsyncHelpers.CompletedTask;
        }
        private bool IsRooted(Envoy envoy)
        {
            return Rooted && envoy.Rooted;
        }

        #endregion
    }
}
