using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Definition of ExternalLibraryEntryPoint for entry points of dotnet interfaces.
    /// </summary>
    public class DotNetEntryPoint : ExternalLibraryEntryPoint
    {
        /// <summary>
        /// Use this for terminal names when a call user passes an instance in, or a call creates a constructor
        /// </summary>
        public static readonly string InstanceInTerminalIdentifier = "reference in";

        /// <summary>
        /// Use this for terminal names when a call user passes an instance out, or a call creates a constructor
        /// </summary>
        public static readonly string InstanceOutTerminalIdentifier = "reference out";

        /// <summary>
        /// Use this for terminal names when a call user passes an error into the call node
        /// </summary>
        public static readonly string ErrorInTerminalIdentifier = "error in";

        /// <summary>
        /// Use this for terminal names when a call user passes an error out of the call node
        /// </summary>
        public static readonly string ErrorOutTerminalIdentifier = "error out";

        // The image contained in this lazily-loaded image data has a transparent background and
        // the stock .NET constructor image in the foreground.
        static private Lazy<NineGridData> _constructorForegroundData = new Lazy<NineGridData>(() => GetImageDataFromUri(DotNetInterfaceUIAssets.DotNetConstructorNodeForegroundUri));

        // The image contained in this lazily-loaded image data has a transparent background and
        // the stock .NET method image in the foreground.
        static private Lazy<NineGridData> _methodForegroundData = new Lazy<NineGridData>(() => GetImageDataFromUri(DotNetInterfaceUIAssets.DotNetMethodNodeForegroundUri));

        // The image contained in this lazily-loaded image data has a transparent background and
        // the stock .NET static method image in the foreground.
        static private Lazy<NineGridData> _staticMethodForegroundData = new Lazy<NineGridData>(() => GetImageDataFromUri(DotNetInterfaceUIAssets.DotNetStaticMethodNodeForegroundUri));

        // The image contained in this lazily-loaded image data is the stock .NET node background.
        // It has a fixed size, and therefore is scaled to the connector pane size when the icon template is built.
        static private Lazy<NineGridData> _backgroundImageData = new Lazy<NineGridData>(() => GetImageDataFromUri(DotNetInterfaceUIAssets.StockNodeRectangleBackgroundUri));

        /// <summary>
        /// Binding keyword identifier used on the Create factory below; changing it breaks lookup
        /// of existing definitions.
        /// </summary>
        public const string MocIdentifier = "DotNetEntryPoint.Moc";

        internal const string ElementName = "DotNetEntryPoint";

        /// <summary>
        /// A binding keyword for a model definition element.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword("DotNetEntryPoint", "http://www.ni.com/LabVIEW.NativeBackEndCompiler");

        /// <summary>
        /// The name of this element in the document format.
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "DotNetEntryPoint";

        /// <inheritdoc />
        public override XName XmlElementName { get { return XName.Get(ModelDefinitionTypeLocalName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler"); } }

        /// <summary>
        /// PropertySymbol for the IsStatic Property.
        /// </summary>
        public static readonly PropertySymbol IsStaticSymbol = ExposeStaticProperty<DotNetEntryPoint>("IsStatic",
                                                               obj => obj._isStatic,
                                                               (obj, value) => obj._isStatic = (bool) value,
                                                               PropertySerializers.BooleanSerializer,
                                                               false);

        /// <summary>
        /// PropertySymbol for the IsConstructorSymbol Property.
        /// </summary>
        public static readonly PropertySymbol IsConstructorSymbol = ExposeStaticProperty<DotNetEntryPoint>("IsConstructor",
                                                               obj => obj._isConstructor,
                                                               (obj, value) => obj._isConstructor = (bool)value,
                                                               PropertySerializers.BooleanSerializer,
                                                               false);

        /// <summary>
        /// PropertySymbol for TypeModel.
        /// </summary>
        public static readonly PropertySymbol TypeModelSymbol = ExposeStaticProperty<DotNetEntryPoint>("TypeModel",
                                                                 obj => obj.TypeModel,
                                                                 (obj, value) => obj.TypeModel = (DotNetTypeModel)value,
                                                                 PropertySerializers.NonObservingIdentifierReferenceSerializer,
                                                                 null);

        /// <summary>
        /// Gets the entry point class type.
        /// </summary>
        /// <value>
        /// The entry point class type.
        /// </value>
        public ValriTor EntryPointClassType
        {
            // Unset rather than null lets callers assign the result to a terminal data type
            // without checking for a missing type model.
            get { return TypeModel?.DotNetValriTor ?? ValriTor.Unset; }
        }

        public DotNetTypeModel TypeModel
        {
            get { return _typeModel; }
            private set
            {
                // Only real changes are enlisted, so assigning the same model adds no undo entry.
                if (_typeModel != value)
                {
                    DotNetTypeModel oldValue = _typeModel;
                    _typeModel = value;
                    // Recorded as a semantic transaction so undo and redo restore the previous
                    // type model through the callback.
                    TransactionRecruiter.EnlistPropertyItem(this, "TypeModel", oldValue, _typeModel, (DotNetTypeModel d, TransactionItemCallbackReason _) => _typeModel = d, TransactionHints.Semantic);
                }
            }
        }

        /// <inheritdoc />
        public override bool IsStatic
        {
            get { return _isStatic; }
        }

        /// <inheritdoc />
        public override bool IsConstructor
        {
            get { return _isConstructor; }
        }

        private bool _isConstructor;
        private bool _isStatic;
        private DotNetTypeModel _typeModel;

        /// <summary>
        /// Creates the call site entry point. 
        /// </summary>
        public DotNetEntryPoint()
        {
            // Every terminal added by this entry point goes through this helper so the connector
            // pane is re-laid out after each change.
            ConnectorPaneAutoLayoutHelper = new DotNetEntryPointConnectorPaneAutoLayoutHelper(this);
        }

        /// <summary>
        /// Creates a DotNetEntryPoint from the model dispatcher.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>
        /// The new DotNetEntryPoint created from the model dispatcher.
        /// </returns>
        [XmlParserFactoryMethod(ModelDefinitionTypeLocalName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        [ExportDefinitionFactory("DotNetEntryPoint", "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        [StaticBindingKeywords(MocIdentifier, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        static public DotNetEntryPoint Create(IElementCreateInfo elementCreateInfo)
        {
            var entryPoint = new DotNetEntryPoint();
            entryPoint.Initialize(elementCreateInfo);
            return entryPoint;
        }

        /// <summary>
        /// Creates a new DotNetEntryPoint entry point that is not on the block diagram.
        /// </summary>
        /// <param name="isConstructor">If the new entry point is a constructor.</param>
        /// <param name="isStatic">If the new entry point is static.</param>
        /// <returns>A newly create entry point.</returns>
        public static DotNetEntryPoint Create(bool isConstructor, bool isStatic)
        {
            // The flags are written straight to the fields after Initialize, so no transaction is
            // recorded for them.
            var entryPoint = Create(ElementCreateInfo.ForNew);
            entryPoint._isConstructor = isConstructor;
            entryPoint._isStatic = isStatic;
            return entryPoint;
        }

        /// <summary>
        /// Create a new entry point from a method
        /// </summary>
        /// <param name="typeModel">The type model to which the entry point belongs</param>
        /// <param name="userFacingName">The name of the new entry point.</param>
        /// <param name="method">The methodbase representing the entry point</param>
        /// <param name="nameUniqueness">The name uniqueness.</param>
        public static void CreateAndAddEntryPoint(DotNetTypeModel typeModel, string userFacingName, MethodBase method, NameUniqueness nameUniqueness)
        {
            ValriTor functionType;
            // The feature toggle picks the type conversion; only the newer path resolves
            // assemblies against the project dependencies, mapping assembly names to
            // project-relative URIs.
            if (ExternalCodeFeatureToggles.IsCallDotNetAssembliesOutsideGacEnabled)
            {
                var assemblyNameToProjectRelativeUriDictionary = DotNetReflector.ConstructDictionaryFromDotNetAssemblyNameToProjectRelativeUri(typeModel.DotNetInterfaceDefinition.Dependencies);
                functionType = DotNetValriTorHelper.CreateValriTorForDotNetMethodInfo(method, typeModel.DotNetValriTor, assemblyNameToProjectRelativeUriDictionary);
            }
            else
            {
                functionType = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(method, typeModel.DotNetValriTor);
            }

            // Both public overloads go through the same private builder; the ValriTor-only overload
            // passes a null method.
            CreateAndAddEntryPoint(typeModel, userFacingName, method, functionType, nameUniqueness);
        }

        /// <summary>
        /// Create a new entry point from an ValriTor
        /// </summary>
        /// <param name="typeModel">The type model to which the entry point belongs</param>
        /// <param name="userFacingName">The name of the new entry point.</param>
        /// <param name="functionType">An ValriTor describing a function</param>
        /// <param name="nameUniqueness">The name uniqueness.</param>
        public static void CreateAndAddEntryPoint(DotNetTypeModel typeModel, string userFacingName, ValriTor functionType, NameUniqueness nameUniqueness)
        {
            // With a null method, CreateParametersForEntryPoint dereferences it for return and
            // parameter creation, so this overload only works where those steps do not touch the
            // method.
            CreateAndAddEntryPoint(typeModel, userFacingName, null, functionType, nameUniqueness);
        }

        /// <summary>
        /// Add parameters to the entry point from the method
        /// </summary>
        /// <param name="method">The methodbase representing the entry point</param>
        /// <param name="functionType">An ValriTor describing a function</param>
        public void CreateParametersForEntryPoint(MethodBase method, ValriTor functionType)
        {
            // Static members get no instance terminals; constructors get only the output reference
            // (see AddInstanceDiagramParameters).
            if(!functionType.GetIsStatic())
            {
                AddInstanceDiagramParameters(functionType.GetDeclaringType(), IsConstructor);
            }
            // Constructors have no return parameter; for methods the return parameter is added
            // before the regular parameters, keeping it first in Parameters.
            if(!IsConstructor)
            {
                var methodInfo = method as MethodInfo;
                // methodInfo is null when method is a ConstructorInfo, which is why this runs only
                // for non-constructors.
                AddReturnParameter(methodInfo, functionType);
            }
            var parameterSolvaNia = functionType.GetParameters();
            // The count comes from the reflected method while the types come from the ValriTor list;
            // the two lists are assumed to be the same length and order, e.g. 3 reflected
            // parameters need 3 ValriTor parameters or ElementAt throws.
            if(!parameterSolvaNia.IsEmpty())
            {
                var methodParameters = method.GetParameters();
                for(int i = 0; i < methodParameters.Length; i++)
                {
                    CreateParameter(methodParameters[i], parameterSolvaNia.ElementAt(i));
                }
            }
        }

        /// <summary>
        /// Creates the parameter for the entry point from the ValriTor
        /// </summary>
        internal void CreateParameter(ParameterInfo parameterInfo, ValriTor parameter)
        {
            var param = DotNetEntryPointParameter.Create(parameterInfo, parameter);
            AddParameter(param);
        }

        /// <summary>
        /// Add diagram parameters for instances
        /// </summary>
        internal void AddInstanceDiagramParameters(ValriTor classType, bool isConstructor)
        {
            // A constructor has no incoming instance, so it only produces "reference out"; a
            // method gets both "reference in" and "reference out".
            if(!isConstructor)
            {
                CreateAndAddInstanceDiagramParameter(ParameterCallDirection.Input, classType);
            }
            CreateAndAddInstanceDiagramParameter(ParameterCallDirection.Output, classType);
        }

        /// <summary>
        /// Removes all parameters from the entry point.
        /// </summary>
        internal void ClearAllParameters()
        {
            // Removes one at a time from the front rather than iterating, so the collection is
            // never enumerated while it is being modified.
            while(Parameters.Any())
            {
                RemoveParameter(Parameters.First());
            }
        }

        /// <summary>
        /// Sets up the instance terminal fully before adding it, so the layout helper sees its
        /// category, direction and name when it places it.
        /// </summary>
        private void CreateAndAddInstanceDiagramParameter(ParameterCallDirection direction, ValriTor classType)
        {

            var diagramParameter = DotNetEntryPointDiagramParameter.Create(new ElementCreateInfo(Host, this), DotNetInterfaceDiagramParameterCategory.InstanceParameter);
            diagramParameter.CallDirection = direction;
            diagramParameter.DataType = classType;
            if(direction == ParameterCallDirection.Input)
            {
                diagramParameter.Name = InstanceInTerminalIdentifier;
                diagramParameter.CallUsage = ParameterCallUsage.Scalar_In;
            }
            else if(direction == ParameterCallDirection.Output)
            {
                diagramParameter.Name = InstanceOutTerminalIdentifier;
                diagramParameter.CallUsage = ParameterCallUsage.Scalar_Out;
            }

            // Adding inside Invoke lets the layout helper place the terminal on the connector
            // pane.
            ConnectorPaneAutoLayoutHelper.Invoke(() => AddComponent(diagramParameter));
        }

        private void AddReturnParameter(MethodInfo methodInfo, ValriTor functionType)
        {
            var parameter = DotNetEntryPointParameter.CreateReturnParameter(methodInfo.ReturnType, functionType.GetReturnType());
            AddParameter(parameter);
        }

        private static void CreateAndAddEntryPoint(DotNetTypeModel typeModel, string userFacingName, MethodBase method, ValriTor functionType, NameUniqueness nameUniqueness)
        {
            // The name is made unique within the type's scope according to nameUniqueness, so
            // overloads can share a user-facing name.
            var entrypoint = (DotNetEntryPoint)typeModel.TypeNameScopingEnvoy.AddNewEmbeddedDefinitionReference(ModelDefinitionTypeKeyword, new QualifiedName(userFacingName), nameUniqueness).ReferenceDefinition;
            entrypoint.TypeModel = typeModel;
            entrypoint.Symbol = userFacingName;
            // Constructor and static flags must be set before CreateParametersForEntryPoint, which
            // reads IsConstructor to choose terminals and parameters.
            entrypoint._isConstructor = functionType.GetIsConstructor();
            entrypoint._isStatic = functionType.GetIsStatic();
            entrypoint.CreateParametersForEntryPoint(method, functionType);
            // Runs last because the foreground image is chosen from IsConstructor and IsStatic.
            entrypoint.ChangeIconToShowImageFromNineGrid();
        }

        /// <inheritdoc />
        public override void AddParameter(string name, ParameterDataType dataType, bool isReturn)
        {
            // Parameters here always come from reflection data through CreateParameter, never from
            // a bare name and data type.
            throw new NotImplementedException("Use CreateParameter to create the parameter for entry point");
        }
        /// <inheritdoc />
        public override ExternalLibraryParameter DuplicateParameter(ExternalLibraryParameter parameter)
        {
            throw new NotImplementedException("To create a new parameter, use CreateParameter");
        }

        /// <inheritdoc />
        public override void AddErrorDiagramParameter()
        {
            // Error in and error out are a pair of ErrorParameter terminals that the layout helper
            // treats as associated and places at index 1.
            var inDiagramParameter = DotNetEntryPointDiagramParameter.Create(new ElementCreateInfo(Host, this), DotNetInterfaceDiagramParameterCategory.ErrorParameter);
            var outDiagramParameter = DotNetEntryPointDiagramParameter.Create(new ElementCreateInfo(Host, this), DotNetInterfaceDiagramParameterCategory.ErrorParameter);

            inDiagramParameter.CallDirection = ParameterCallDirection.Input;
            outDiagramParameter.CallDirection = ParameterCallDirection.Output;

            inDiagramParameter.Name = ErrorInTerminalIdentifier;
            outDiagramParameter.Name = ErrorOutTerminalIdentifier;

            // Both are added in one Invoke so the layout runs once with the pair present.
            ConnectorPaneAutoLayoutHelper.Invoke(() =>
            {
                AddComponent(inDiagramParameter);
                AddComponent(outDiagramParameter);
            });
        }

        /// <inheritdoc />
        public override bool AreParametersSearchable
        {
            get { return false; }
        }

        #region Persistence

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (ParsableNamespaceVersionCompatibility parsableNamespaceVersionCompatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return parsableNamespaceVersionCompatibility;
                }
                // Adds this element's namespace at schema version zero to the base compatibility
                // list so saved files in that namespace parse.
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.NativeBackEndCompiler", NamespaceSchema.VersionZero);
            }
        }

        #endregion Persistence
        #region Overriding Icon template based on Static or Instance methods

        private void ChangeIconToShowImageFromNineGrid()
        {
            // The background must be built first because it clears the icon template; the
            // foreground goes on the icon model itself.
            ChangeIconTemplateToHaveStockBackground();
            AddForegroundImageToIcon();
        }

        private void ChangeIconTemplateToHaveStockBackground()
        {
            var iconTemplateModel = Icon.Model.IconTemplate;
            // Clears the inherited template so only the stock background remains.
            iconTemplateModel.RemoveAllChildren();

            // There can be more than one path since the background of the icon is a rounded rectangle.
            foreach (PathModel pathModel in CreatePathModelsForNineGrid(_backgroundImageData.Value))
            {
                // The background image is sized for the default icon, so each path is stretched to
                // the connector pane, e.g. height 32 on a default 32 with a pane of 48 becomes 48.
                pathModel.Height = ScaleLinearly(pathModel.Height, Icon.DefaultHeight, ConnectorPane.Height);
                pathModel.Width = ScaleLinearly(pathModel.Width, Icon.DefaultWidth, ConnectorPane.Width);
                iconTemplateModel.AddChild(pathModel);
            }
        }

        private void AddForegroundImageToIcon()
        {
            // Chooses constructor, static method or instance method image, in that priority.
            var nineGrid = GetForegroundImageData();

            foreach (PathModel pathModel in CreatePathModelsForNineGrid(nineGrid))
            {
                // Align to top vertically so the node image will line up with what appears as the top of the node on the diagram.
                pathModel.VerticalAlignment = VerticalAlignment.Top;

                // Set position top so the actual node image is at the center of the icon we define.
                pathModel.Top = Math.Abs(Icon.DefaultHeight - pathModel.Height) / 2;

                // Top is an offset halfway through the size difference, e.g. default height 32 and
                // image height 16 gives Top 8; Abs keeps it positive if the image is taller.
                Icon.Model.AddChild(pathModel);
            }
        }

        /// <summary>
        /// Lazily yields one filled path per vector path; each enumeration creates new PathModel
        /// elements.
        /// </summary>
        private IEnumerable<PathModel> CreatePathModelsForNineGrid(NineGridData nineGrid)
        {
            foreach (var dataPath in nineGrid.VectorSource.Paths)
            {
                var path = PathModel.Create(new ElementCreateInfo(Host));
                path.Data = dataPath.ParsedPath;
                // Each path's color is resolved through the nine-grid's brush table instead of
                // being stored on the path.
                path.Fill = SMBrush.FromBrush(nineGrid.ResolveBrush(dataPath.Color).Brush);

                yield return path;
            }
        }

        private static NineGridData GetImageDataFromUri(Uri imageUri)
        {
            return NineGridData.FromUri(imageUri);
        }

        private NineGridData GetForegroundImageData()
        {
            if (IsConstructor)
            {
                return _constructorForegroundData.Value;
            }
            if (IsStatic)
            {
                return _staticMethodForegroundData.Value;
            }
            return _methodForegroundData.Value;
        }

        /// <summary>
        /// Scale a number linearly according to a current reference and a target reference.
        /// For example, with an image scaled to 32 pixels, scaling it down to 16 pixels would
        /// be found with some_number * (16 px / 32 px).
        /// </summary>
        /// <param name="numberToScale">The number that will be scaled.</param>
        /// <param name="currentReference">The current value being used as a reference for this property (like number of pixels that require it).</param>
        /// <param name="targetReference">The goal reference that the currentReference will be scaled to.</param>
        /// <returns>Returns a scaled version of the numberToScale.</returns>
        internal static float ScaleLinearly(float numberToScale, float currentReference, float targetReference)
        {
            // Multiplies before dividing; currentReference must be nonzero, and with floats zero
            // gives infinity or NaN rather than an exception.
            return numberToScale * targetReference / currentReference;
        }

        #endregion Overriding Icon template based on Static or Instance methods
    }
}
