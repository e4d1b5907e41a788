using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    [ExposePropertySymbolServiceFactories(typeof(Literal), typeof(SearchableSymbolService))]
	[PartMetadata("ExportIdentifier", ExportIdentifierKey)]
	public class Literal : Node, IConfiguredValueProvider, IDataTypeReferenceOwner, ILiteralModel, IServiceAggregator, IQueryService, IQueryValueProperty, ICreateControls, IQualifiedSource, IDependencyTargetExportChanged, IMakeSpace, IProvideControlTypeData, IEnsureOwnView
    {
        private OwnerComponentCollection _components;
		private IDocumentation? _defaultDocumentation;
		private DependencyCollection? _dependencies;

        /// <summary>
        /// string.Intern(Literal)
        /// </summary>
        private const string ElementName = "Literal";

        /// <summary>
        /// The export identifier of this element.
        /// </summary>
        public const string ExportIdentifierKey = "{2DC2DA6E-0845-46B0-8990-AC9646BCA792}";

        /// <summary>
        /// The string.Intern'ed "DataType" term.
        /// </summary>
        protected const string DataTypeName = "DataType";

        /// <summary>
        /// A PropertySymbol describing the fixed collection of terminals hosted on a Literal.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<Literal>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		/// Exposes the type of the model.
		/// </summary>
		public static readonly PropertySymbol DataTypePropertySymbol = ExposeStaticProperty<Literal>(
	        DataTypeName,
	        owner => owner.DataType,
	        (owner, value) =>
	        {
		        if (value != null)
		        {
			        owner.UpdateDataTypeForLoad((ValriTor)value);
		        }
	        },
	        PropertySerializers.DataTypeSerializer,
	        ValriTor.Unset);

        /// <summary>
        /// Exposes the value of this model.
        /// </summary>
        public static readonly PropertySymbol DataPropertySymbol
            = ExposeStaticProperty<Literal>(
			"Data",
			owner => owner.Data,
			(owner, value) => owner.Data = value,
            PropertySerializers.DataValueSerializer,
			DataValueSerializer.UnsetValue,
			PropertySymbolAttributes.ConfigurationProperty)
		.WithExportedService(new SearchableSymbolService(LocalizedStrings.Literal_SearchableContentName));

        static Literal()
        {
            Content.FacadePropertySymbol.OverrideMetadataAttributes(PropertySymbolAttributes.DoNotSerialize, PropertySymbolAttributes.None, typeof(Literal));
        }

        /// <summary>
        /// See <see cref="Element.XmlElementName"/>.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/MocCommon"); }
        }

		/// <summary>
		/// See <see cref="Element.SpecificKind"/>.
		/// </summary>
		public override string SpecificKind
        {
            get
            {
                if (this.ModelBehavior != null)
                {
                    var specificKind = this.DomainName + ":" + ElementName;
                    var behavior = this.ModelBehavior;
                    // A fixed constant facade, when present, replaces the behavior as the
                    // reference; the behavior type name is appended only when it differs from it.
                    IModelFacade? fixedConstantFacadeOrModelBehavior = this.GetFixedConstantFacadeOrModelBehavior();
                    if (behavior != fixedConstantFacadeOrModelBehavior)
                    {
                        specificKind += "." + behavior.GetType().Name;
                    }

                    return TrimBehaviorIncludeAppendix(specificKind, false);
                }

                return base.SpecificKind;
            }
        }

        private IModelFacade? GetFixedConstantFacadeOrModelBehavior()
        {
            var facade = Components.FirstOrDefault(x => x is IFixedConstantFacade);
            if (facade != null)
            {
                return facade as IModelFacade;
            }
            return this.ModelBehavior;
        }

        /// <summary>
        /// Strips the behavior out of a behavior name (replaces Behavior with itself by default (useful for intrinsic specific kinds)).
        /// Also strips the additional appendage for a given model behavior.
        /// </summary>
        /// <param name="behaviorName">a behavior name</param>
        /// <param name="stripPeriodsAndSpaces">if true, strips all the periods and spaces based on a specified behavior name</param>
        /// <returns>a trimmed string</returns>
        internal string TrimBehaviorIncludeAppendix(string behaviorName, bool stripPeriodsAndSpaces)
        {
            // A trailing "Behavior" is cut at its last 'B'; any other name is kept whole.
            var lastIndex = behaviorName.EndsWith("Behavior", StringComparison.Ordinal) ? behaviorName.LastIndexOf('B') : behaviorName.Length;
            var appendix = ".";
            // The appendix comes from the typedef name without ".gtype", or "GObject", or else the
            // facade name. The facade lookup assumes a behavior or fixed facade exists.
            if (DataType.IsTypedef())
            {
                appendix += DataType.GetTypedefName().Replace(".gtype", string.Empty);
            }
            else if (TargetCommonTypes.IsGObject(DataType))
            {
                appendix += "GObject";
            }
            else
            {
                appendix += this.GetFixedConstantFacadeOrModelBehavior()!.Facade;
            }
            if (stripPeriodsAndSpaces)
            {
                appendix = StripPeriodsAndSpaces(appendix);
            }
            return string.Concat(behaviorName.GetSubstringOrSpan(0, lastIndex).ToString(), ModelFacadeHelpers.ReplaceSlashAndAsterisk(appendix));
        }

        private string StripPeriodsAndSpaces(string? name)
        {
            if (string.IsNullOrEmpty(name))
            {
                // A null or empty name is returned as it is.
                return name!;
            }
            return name.RemoveAllWhiteSpace().Replace(".", string.Empty);
        }

		/// <summary>
		/// The public factory method for parsing this element.
		/// </summary>
		/// <param name="elementCreateInfo">An object that wraps all information that comes along with XmlParserAttribute.</param>
		/// <returns>An instance of Literal class.</returns>
		/// <remarks>
		/// The factory method needs to be public so source model can use reflection to call it.
		/// </remarks>
		[XmlParserFactoryMethod(ElementName, "http://www.vendor.example/MocCommon")]
        public static Literal Create(IElementCreateInfo elementCreateInfo)
        {
			var element = new Literal();
            element.Initialize(elementCreateInfo);

			return element; 
        }

        /// <summary>
        /// Create a new Literal
        /// </summary>
        /// <param name="dataType">The ValriTor of the literal. Cannot be null.</param>
        /// <param name="value">The value to which this literal is initialized. If null, then the default for <paramref name="dataType" /> will be used.</param>
        /// <returns>A Literal.</returns>
        public static Literal Create(ValriTor dataType, object value)
        {
            Literal literal = Create(ElementCreateInfo.ForNew);
            literal.DataType = dataType;
            literal.Value = value ?? dataType.CreateDefaultValue();
            return literal;
        }

        /// <summary>
        /// Initialize a Literal from either a parsed item or a create parameter.
        /// </summary>
        /// <param name="info">Specific information for the new module (how this instance should be created, i.e. ForNew vs. ForParse).</param>
		protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            var literal = (Literal)this;
            if (info.ForParse)
            {
                // The value fixup is named and ordered after "FixupDataValue" so the default value
                // is only filled in once parsed data has had its chance to load.
                info.FixupRegistrar.RegisterPostParseFixup(literal, LiteralPostParseFixup);
                info.FixupRegistrar.RegisterPostParseFixup(literal, LiteralValuePostParseFixup, "LiteralValueFixup");
                info.FixupRegistrar.AddPostParseFixupOrder("FixupDataValue", "LiteralValueFixup");

            }
		}

        /// <summary>
        /// Post parse fixup for LiteralValuePostParseFixup.
        /// </summary>
        /// <param name="element">An element of value type.</param>
        /// <param name="services">Defines a service that provides access to the current state of information while processing for post parse.</param>
        private static void LiteralValuePostParseFixup(Element element, IElementServices services)
        {
            ((Literal)element).LiteralValuePostParseFixup();
        }

        /// <summary>
        /// The post-parse fixup that sets a default value if no literal data was loaded.
        /// </summary>
        protected virtual void LiteralValuePostParseFixup()
        {
            var dataType = DataType;
            // Unset, void and path types get no default, so such literals can keep a null value
            // after load.
            if (Value == null && !dataType.IsUnset() && !dataType.IsVoid() && !SolvaNia.IsPath(dataType))
            {
                SetDataCore(dataType.CreateDefaultValue());
            }
        }

        /// <summary>
        /// Post parse fixup for LiteralPostParseFixup.
        /// </summary>
        /// <param name="element">An element of value type.</param>
        /// <param name="services">Defines a service that provides access to the current state of information while processing for post parse.</param>
        private static void LiteralPostParseFixup(Element element, IElementServices services)
        {
            ((Literal)element).EnsureView(EnsureViewHints.OutputTerminal | EnsureViewHints.Size);
        }

        /// <summary>
        /// Formatted text for the Literal node default.
        /// </summary>
		public virtual string? Text
        {
            get { return Format(Data, DataType); }
        }

		/// <summary>
		/// Gets the data value from input text.
		/// </summary>
		/// <param name="inputText">The inputText.</param>
		/// <param name="dataType">The ValriTor corresponding to the output data value.</param>
		/// <param name="cultureInfo">The inputText formatting culture.</param>
		/// <returns>The value of dataType corresponding to inputText.</returns>
		public virtual object? GetDataFromText(string inputText, ValriTor dataType, CultureInfo cultureInfo)
        {
            return null;
        }

        /// <summary>
        /// Formats an object for display.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <param name="dataType">The dataType of the value. This is used if value is null.</param>
        /// <returns>A string of the value in a display-appropriate format.</returns>
        internal static string? Format(object? value, ValriTor dataType)
        {
            if (value != null)
            {
                // special case for negative zero
                if ((value is double && ((double)value).IsNegativeZero())
                    || (value is float && ((float) value).IsNegativeZero()))
                {
                    return @"-0";
                }

                return value.ToString();
            }

            // A null value is displayed as its type's name.
            return dataType.ToString();
        }

        /// <summary>
        /// The name displayed on the diagram for the node.
        /// </summary>
        public string Name
        {
            get
            {
                return this.CreateDocumentation().InstanceName;
            }
            set
            {
                // Naming an unlabeled literal creates a hidden label to carry the name.
                if (Label == null)
                {
                    CreateLabel();
                    Label.Visible = false;
                }
                Label.Text = value;
            }
        }

        /// <summary>
        /// Indicates whether this element supports cascade delete during delete with rewire mode.
        /// </summary>
        public override bool SupportsDeleteRewireCascadeDelete
        {
            get { return true; }
        }

        /// <summary>
        /// Get the default name for this element.
        /// </summary>
        public string DefaultName
        {
            get
            {
                // The default documentation is built once and cached, so later changes do not
                // alter DefaultName.
                if (_defaultDocumentation == null)
                {
                    _defaultDocumentation = CreateDocumentation();
                }

                return _defaultDocumentation.InstanceName;
            }
        }

        /// <summary>
        /// The domain name is defined by each langauge specific implementation and must be overriden to return the appropriate value
        /// for each type of node flagged as Definition or DefinitionProxy.
        /// </summary>
        /// <remarks>Should be the only thing that that implementor has to implement on their own. Also must be type safe.</remarks>
        public override string DomainName
        {
            get { return StockTypeAssets.GetDomainName(DataType, this.Host, base.DomainName); }
        }

        /// <summary>
        /// Returns if the literal is part of a docked constant pair
        /// </summary>
        public bool IsDocked
        {
            get { return Facade == "DockedConstantFacade"; }
        }

        /// <summary>
        /// The default backing field for the data.
        /// </summary>
        private object _data = DataValueSerializer.UnsetValue;

        /// <summary>
        /// A simple constructor that only sets the diagram bounds and default output terminal.
        /// </summary>
        protected Literal()
        {
            AddLiteralTerminal();

            // The literal starts out as Void so the first real type assignment counts as unwired
            // and may set data freely.
            DoSetData(null, SolvaNia.Factory.Void);

            // This is the initial 15x15 size at the origin.
            Bounds = new SMRect(0.0f, 0.0f, 15.0f, 15.0f);
        }

        /// <summary>
        /// Inits the default terminal for this element.
        /// </summary>
        private void AddLiteralTerminal()
        {
            this.AddTerminal(new NodeTerminal(Direction.Output, SolvaNia.Factory.Void, "Out", new SMPoint(128, 16)));
        }

		/// <summary>
		/// Gets and sets the literal value of the constant. The value may be some complex object in the case of path literals.
		/// </summary>
		public virtual object? Data
        {
            get
            {
                return _data;
            }
            set
            {
                if (_data != value)
                {
                    ValriTor newType;
                    // The type is kept for null values, for values already valid for the current
                    // type, and for CLR types like Number or Refnum that cannot name one ValriTor.
                    if (value == null || DataServices.IsValueForValriTor(value, DataType) || !CanGetValriTorFromType(value.GetType()))
                    {
                        // assignment of same type/array data or any assignment to references can not change the ValriTor
                        // T[] -> T[,] or T[] -> T[][] is illegal so keep the sizes
                        newType = DataType;
                    }
                    else
                    {
                        // other types may imply a change in the output type
                        // complex number -> refnum is allowed and means we should change the data type of the output node
                        newType = value.GetValriTor();
                        // This keeps fixed array sizes. For example, a 2x3 int array assigned to a
                        // fixed 2x3 literal stays fixed-size; a 3x3 array becomes a plain array
                        // type.
                        if (newType.IsArray() && IsMatchingFixedSizeArray(value as Array))
                        {
                            // if the new value is an array of the correct rank and dimensions preserve the fixed sizes
                            newType = newType.GetElementType().MakeFixedSizeArray(DataType.GetRankSizes().ToArray());
                        }
                    }

                    DoSetData(value, newType);
                }
            }
        }

        /// <summary>
        /// Exposes whether the model is set to its default value.
        /// </summary>
        internal bool IsDataValueDefault
        {
            get { return DataServices.AreDataValuesEquivalent(DataType, DataType.CreateDefaultValue(), Data); }
        }

        /// <summary>
        /// Determines whether the given inputType (of Literal.Data) is allowed to change the datatype of a literal model.
        /// More specifically, returns true if the input type can be used to query SolvaNia.
        /// Examples of <see cref="Type"/>s that cannot be queried for an <see cref="ValriTor"/> are: Number, ComplexNumber, Refnum, and TagRefnum.
        /// Additionally, Arrays of Number, ComplexNumber, Refnum, and TagRefnum will fail (since their element types are unqueriable)
        /// </summary>
        /// <param name="aType">S <see cref="Type"/>.</param>
        /// <returns><see cref="bool"/></returns>
        private static bool CanGetValriTorFromType(Type aType)
        {
            if (aType.HasElementType)
            {
                return CanGetValriTorFromType(aType.GetElementType());
            }

            // Number can be many different SolvaNia. Devs must specify ValriTor first
            //   before data.
            // Refnum can be many different SolvaNia. Values do not contain ValriTor info.
            if (aType == typeof(Number) || aType == typeof(ComplexNumber)
                || aType == typeof(Refnum) || aType == typeof(TagRefnum))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares the array to the existing output terminal fixed size array
        /// </summary>
        /// <param name="array">array to compare to.</param>
        /// <returns>True if the array is the correct rank and all of the dimensions are the same size, False otherwise.</returns>
        private bool IsMatchingFixedSizeArray(Array? array)
        {
            // The array is dereferenced only after the fixed-size check, so a null array reaches
            // this point only when the type is fixed size.
            if (!DataType.IsFixedSizeArray() || array!.Rank != DataType.GetRank())
            {
                return false;
            }

            IList<long> rankSizes = DataType.GetRankSizes();
            for (var i = 0; i < rankSizes.Count; i++)
            {
                if (rankSizes[i] != array.GetLength(i))
                {
                    return false;
                }
            }

            return true;
        }

		/// <summary>
		/// Used during save prep to clear non-empty data.
		/// </summary>
		protected void ClearData()
		{
		    object? oldData = Data;
		    // The field is written directly so that no type inference runs and no behavior is
		    // notified, while the previous value stays undoable.
		    _data = null;
		    TransactionRecruiter.EnlistPropertyItem(
		        this,
		        DataPropertySymbol.Name,
		        oldData,
		        null,
		        (d, _) => _data = d,
                TransactionHints.Semantic);
        }

        #region IDataTypeReferenceOwner Members

        /// <summary>
        /// Gets a value indicating whether the model should use <see cref="ILiteralBehavior.SetDataTypeToDataValue"/> when data is found.
        /// </summary>
        /// <remarks>
        /// <para>
        ///    This property will be <code>true</code> when there is no
        ///    <see cref="ILiteralBehavior" />, but will defer the answer up to
        ///    the <see cref="ILiteralBehavior"/>.
        /// </para>
        /// </remarks>
        public bool ShouldSetDataFromDataType
        {
            get
            {
                // Default to true since in the case of referenced structs and enums there is no LiteralBehavior.
                return ModelBehavior == null || ModelBehavior.ShouldSetDataFromDataType;
            }
        }

        /// <summary>
        /// Gets or sets the type of this literal.
        /// </summary>
        /// <remarks>Since literals hold onto the data backing value directly as an untyped slot, they can switch on type when set.</remarks>
        public ValriTor DataType
        {
            // This assumes the output terminal exists, which the constructor always adds.
            get { return OutputTerminal.DataType; }
            set
            {
                UpdateDataTypeWithSideEffects(value, true);
            }
        }

        /// <summary>
        /// Updates the data type and any associated properities with that data type.
        /// </summary>
        /// <param name="newDataType">Type of literal after this method is called.</param>
        /// <param name="updateTypeDefinitionDependencies">Whether to establish new type definition dependencies based on the new type or not.</param>
        protected virtual void UpdateDataTypeWithSideEffects(ValriTor newDataType, bool updateTypeDefinitionDependencies)
        {
            // Returning early on an equal type also skips dependency registration and appearance
            // updates.
            if (newDataType.Equals(OutputTerminal.DataType))
            {
                return;
            }

            if (updateTypeDefinitionDependencies)
            {
                RegisterForTypeDependencies(newDataType);
            }

            TypeAppearanceDependency.CreateOrUpdateTypeAppearanceDependency(this, newDataType);

            // literal has no incoming wires or may change data if it's a string
            if (OutputTerminal.DataType.IsVoid() || this.ShouldSetDataFromDataType)
            {
                bool setSucceeded;
                if (!DataType.IsVoid() && !DataType.IsUnset() && DataServices.CanConvertData(DataType, newDataType))
                {
                    // We try first to convert to the new data type. If we fail or if we need to manufacture a new value entirely you will lose the array sizes/dimensionality information
                    // but only if the current value is a Path OR the CLR type does not match the old data type.
                    if (Data != null && Data.GetType().Equals(PFTypes.ValriTorToRuntimeType(DataType)))
                    {
                        var convertedData = DataServices.TryConvertDataOrDefaultValue(DataType, Data, newDataType);
                        setSucceeded = DoSetData(convertedData, newDataType);
                    }
                    else
                    {
                        setSucceeded = DoSetData(Data, newDataType);
                    }
                }
                else
                {
                    // if data conversion fails, use default value of that data type
                    setSucceeded = DoSetData(newDataType.CreateDefaultValue(), newDataType);
                }

                if (setSucceeded)
                {
                    return;
                }
            }

            // literal has one or more wires and can't change data type
            // attempt to change the output data type to match (only support <user defined>/<complex number> to <int32>)
            UpdateDataTypeWithoutSideEffects(newDataType);
        }

        /// <summary>
        /// During load, type definition dependencies are only established when none exist yet; if
        /// they already exist (for example during a reference update), they are kept and not
        /// registered again.
        /// </summary>
        private void UpdateDataTypeForLoad(ValriTor newDataType)
        {
            // During load Dependencies may not be valid. HaveTypeDefinitionDependencies checks to see if the
            // Literal1D is part of a reference update so it will still establish dependencies.
            bool updateTypeDefinitionDependencies = !HaveTypeDefinitionDependencies;
            UpdateDataTypeWithSideEffects(newDataType, updateTypeDefinitionDependencies);
        }

        /// <summary>
        /// Updates the output terminal data type without performing any side effects, such as setting the data to an appropriate value for the new data type.
        /// </summary>
        /// <param name="newDataType">Type of this literal after this method is called.</param>
        protected void UpdateDataTypeWithoutSideEffects(ValriTor newDataType)
        {
            var oldType = OutputTerminal.DataType;
            // The old type is enlisted before assignment so undo restores the terminal type. The
            // behavior is notified before derived classes.
            this.TransactionRecruiter.EnlistPropertyItem(this,
                DataTypeName,
                oldType,
                newDataType,
                (PropertySetter<ValriTor>?)null,
                TransactionHints.Semantic);

            OutputTerminal.DataType = newDataType;
            ModelBehavior?.OnDataTypeChanged(oldType, newDataType);
            OnDataTypeChanged(oldType, newDataType);
        }

        /// <summary>
        /// Registers or unregisters the Literal for dependencies based on the new type.
        /// </summary>
        /// <param name="newType">Type of Literal after these changes have completed.</param>
        protected virtual void RegisterForTypeDependencies(ValriTor newType)
        {
            TypeDefinitionSupport.SetTypeDefinitionDependenciesIncludingControlDefinitionDependency(newType, this, true);
        }

        /// <summary>
        /// Called after a DataTypeChanged to update any derived class related properties.
        /// </summary>
        /// <param name="oldType">The value of the <see cref="DataType"/> property before this data-type update.</param>
        /// <param name="newType">The value that the <see cref="DataType"/> property will hold after this data-type update.</param>
        protected virtual void OnDataTypeChanged(ValriTor oldType, ValriTor newType)
        {
        }

        #endregion

        /// <summary>
        /// Exposes this object as an ILiteralModel.
        /// </summary>
        public Literal LiteralModel
		{
			get { return this; }
		}

        /// <summary>
        /// Provides the value-type properties of Literal: DataType and Data and represents
        /// the data type property as the VTP for Data.
        /// </summary>
        public IEnumerable<ValueTypePropertyInformation> ValuePropertyAndValueTypeProperty
        {
            get
            {
                return new Collection<ValueTypePropertyInformation>
                {
                    new ValueTypePropertyInformation(DataTypePropertySymbol, DataType, new Collection<PropertySymbol> { DataPropertySymbol })
                };
            }
        }

        #region Documentation

        /// <summary>
        /// Creates an <see cref="IDocumentation"/> object describing this node.
        /// </summary>
        /// <returns>An information object.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            var literalBaseName = GetLiteralResourceBaseName();
            var documentation = ResourceBasedDocumentation.Retrieve(this.Host, this, literalBaseName);
            documentation = AugmentFromLabel(documentation);

            // The type definition will provide new display text if it was not set in resources
            if (documentation.Name == literalBaseName)
            {
                documentation = TypeDefinitionSupport.UpdateDocumentationWithTypeDefinitionShortName(documentation, this.DataType);
            }

            if (ModelBehavior != null)
            {
                var behaviorName = ModelBehavior.DocumentationName;

                // A non-empty behavior documentation name overrides every earlier name.
                if (!string.IsNullOrEmpty(behaviorName))
                {
                    documentation = new Documentation(documentation)
                        {
                            Name = behaviorName
                        };
                }
            }

            return documentation;
        }
        #endregion

        /// <summary>
        /// Gets a Boolean value indicating whether the property symbol has a value.
        /// </summary>
        /// <param name="symbol"> The symbol for the property whose value is being checked for IsSet status.</param>
        /// <returns>True if the property's <see cref="PropertySymbol" /> is <see cref="PropertySymbolAttributes.Optional" /> and does not have a value.</returns>
        public override bool IsSet(PropertySymbol symbol)
        {
            if (symbol.Name == DataPropertySymbol.Name)
            {
                // Data on ArrayLiterals may have invalid data due to magic, so never show it as editable in Instance Editor
                if (GetFirstAncestorOfType<ArrayLiteral>() != null)
                {
                    return false;
                }

                var numericBehavior = this.ModelBehavior as NumericBehavior;
                // For numeric behaviors, Data counts as set only for fixed numeric constants.
                if (numericBehavior != null)
                {
                    return numericBehavior.IsFixedNumericConstant;
                }
            }

            return base.IsSet(symbol);
        }

        /// <summary>
        /// See <see cref="Node.ViewAlignment" />
        /// </summary>
        public override ViewAlignment ViewAlignment
        {
            get { return ViewAlignment.Center; }
        }

        /// <summary>
        /// Creates an <see cref="IDocumentation"/> object describing the specified terminal.
        /// </summary>
        /// <param name="terminal">The terminal to use.</param>
        /// <returns>An information object.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return new Documentation()
                {
                    Name = LocalizedStrings.Literal_DocumentationNameForLiteralValue,
                    InstanceName = Documentation.InstanceName
                };
        }

        /// <summary>
        /// Method that is called when this element is deleting.
        /// </summary>
        protected override void OnDeleting()
        {
            if (Label != null && this.Owner is IViewElementParent)
            {
                Label.Delete();
            }

            base.OnDeleting();
        }

        /// <summary>
		/// Inits the input label appropriately (read/writeable) for a literal node.
		/// </summary>
		/// <param name="label">The input label that should be reconfigured.</param>
        public override void InitializeLabel(DiagramLabel label)
        {
			base.InitializeLabel(label);
			label.IsReadOnly = false;
		}

        /// <summary>
        /// Gets an enumerable of of child components.
        /// </summary>
        /// <remarks>
        /// Note that the base <see cref="Element.Components" /> is string.Intern'ed "Component".
        /// </remarks>
        public override IEnumerable<Element> Components
        {
            get { return _components ?? OwnerComponentCollection.EmptyComponents; }
        }

        /// <summary>
        /// Gets an IOwnerComponentCollection for modification of child components.
        /// </summary>
        protected override IOwnerComponentCollection ComponentsForModify
        {
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        /// <summary>
        /// Gets the model's presentation.
        /// </summary>
        public IModelFacade? ModelFacade => this.Components.OfType<IModelFacade>().LastOrDefault();

        /// <summary>
        /// Gets the ILiteralBehavior if there is one; otherwise, returns null.
        /// </summary>
        public ILiteralBehavior? ModelBehavior => Components.OfType<ILiteralBehavior>().LastOrDefault();

        /// <summary>
        /// Override the minimum size to give different minimums for docked constants.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                // Docked constants use a fixed 12x9 minimum, ahead of any behavior minimum.
                if (IsDocked)
                {
                    return new SMSize(12.0f, 9.0f);
                }

                // This is a temporary workaround until ModelBehaviors can override ResizeableMinimumSize.
                if (ModelBehavior != null && ModelBehavior.MinimumSize != SMSize.Empty)
                {
                    return ModelBehavior.MinimumSize;
                }

                return base.MinimumSize;
            }
        }

        /// <summary>
        /// Indirectly accesses the UI portion of the underlying model behavior
        /// </summary>
        public override string? Facade
        {
            get { return ModelFacadeHelpers.GetFacadeFromComponents(this); }
            // Assignments are ignored; the facade is always derived from components.
            set { }
        }

        /// <summary>
        /// Get the first <see cref="IEnumerable{NodeTerminal}"/> on this Literal.
        /// </summary>
        public NodeTerminal? OutputTerminal
        {
            get { return NodeTerminals.FirstOrDefault(); }
        }

        /// <summary>
        /// Checks to make sure that the model has everything required, and that everything is configured correctly.
        /// </summary>
        /// <param name="context">Allows for extra information while validating a project or diagram, such as asserts, broken references, etc.</param>
        /// <returns>Returns a value indicating whether there were any validation errors.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            // Literal nodes can have only specified kinds of parents: any Literal, a Diagram, or MergeScript
            context.Assert(Owner == null || Owner is Literal || Owner is Diagram || (Owner is MergeScript), "invalid parent");
            // Literal nodes have exactly one terminal
            context.Assert(Terminals.HasExactly(1), "invalid terminal; should only have one terminal");
            // Literal nodes must have an output terminal
            context.Assert(OutputTerminal != null, "invalid terminal; must derive from HardTerminal");
            return context.IsValid;
        }

        /// <summary>
        /// Gets the base resource name used to localize the literal based on its type.
        /// </summary>
        /// <returns>The base resource name for localization.</returns>
        public virtual string GetLiteralResourceBaseName()
        {
            if (this.ModelBehavior != null)
            {
                string behaviorName = string.Empty;
                var behavior = ModelBehavior;
                var fixedConstantFacadeOrModelBehavior = GetFixedConstantFacadeOrModelBehavior();
                if (behavior != fixedConstantFacadeOrModelBehavior)
                {
                    behaviorName = behavior.GetType().Name;
                }
                string name = TrimBehaviorIncludeAppendix(behaviorName, true);
                // If the current culture has no resource for the trimmed name, the name itself
                // serves as the base.
                string? resourceString = NationalInstruments.MocCommon.Resources.LocalizedStrings.ResourceManager.GetResourceSet(
                    CultureInfo.CurrentCulture, true, true).GetString(name);

                if (resourceString != null)
                {
                    return resourceString;
                }
                return name;
            }
            return ResourceBasedDocumentation.GetResourceBaseName(this);
        }

		/// <summary>
		/// Sets the data value for this literal in a way that can perform side effects based on modifying the state of the literal.
		/// </summary>
		/// <param name="data">The data value that will become this literal's data value.</param>
		/// <param name="type">The data type of <paramref name="data"/>.</param>
		/// <returns><code>true</code> if the data type of the literal was changed due to this assignment; otherwise, <code>false</code>.</returns>
		private bool DoSetData(object? data, ValriTor type)
        {
            // An unset type is rejected outright, so every caller must supply a concrete type,
            // such as Void at construction.
            if (type.IsUnset())
            {
                throw new InvalidOperationException("Must provide type for literal data.");
            }
            bool newTypeChanged = false;
			// The type only changes if the literal is unwired (void type) or its behavior allows
			// it, is not a typedef, and is not fixed point unless a NumericBehavior is in a
			// non-Exact interpretation. Otherwise the data is stored under the existing type.
			if (!OutputTerminal.DataType.Equals(type))
			{
			    var numericBehavior = Components.OfType<NumericBehavior>().FirstOrDefault();

				if (
				    (OutputTerminal.DataType.IsVoid() || this.ShouldSetDataFromDataType) 
				    && !OutputTerminal.DataType.IsTypedef() 
				    && (!OutputTerminal.DataType.IsAnyFixedPoint() || (numericBehavior != null && numericBehavior.Interpretation != LiteralInterpretation.Exact)))
				{
				    // allow literal to fix up the change in type since it has no references with fixed types
				    newTypeChanged = true;
					UpdateDataTypeWithoutSideEffects(type);
				}
            }

			// The data is always stored, even when the type change was refused, so the value and
			// the type can disagree.
			SetDataCore(data);

			return newTypeChanged;
        }

        /// <summary>
        /// Sets the <see cref="Data"/> to the specified <paramref name="data"/> value and enlists a write to
        /// undo/redo the change. This method does no additional processing of the new data value; callers are
        /// responsible for making any necessary adjustments for the new value to be semantically correct.
        /// </summary>
		/// <param name="data">The new data value.</param>
        protected void SetDataCore(object? data)
        {
            // Undo is recorded with the Semantic hint only when the literal shows terminals, which
            // requires an owning Diagram. Nested literals record data changes with no hints.
            var oldData = _data;
            _data = data;
            this.TransactionRecruiter.EnlistPropertyItem(this,
                "Data",
                oldData,
                data,
                (d, _) => _data = d,
                (VisibleTerminals != null && VisibleTerminals.Any()) ? TransactionHints.Semantic : FlagsObject<TransactionHints>.None);
        }

        /// <summary>
        /// After loading, all models should call this method.
        /// </summary>
        /// <param name="hints">Whether or not the model author wants the set to notify of its rebuilding.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);

            // check hotspot is updated after set size
            if (this.OutputTerminal != null)
            {
                // The hotspot is placed at the right edge, so it has to follow any resize.
                this.OutputTerminal.Hotspot = new SMPoint(Width, (float)TerminalHotspots.LargeTerminalHotspotOffset);
            }
        }

		/// <summary>
		/// Gets the object default value for a given terminal if it is un-wired.
		/// </summary>
		/// <param name="terminal">The terminal that is un-wired and should be checked for default value probing.</param>
		/// <returns>The default value found for the given terminal</returns>
		public override object? GetDefaultValueForTerminal(WireableTerminal terminal)
        {
			return this._data;
		}

        /// <summary>
        /// Returns the terminal available for wiring on this node.
        /// </summary>
        /// <param name="currentPoint">The diagram point of the left button down</param>
        /// <returns>The terminal that will be used to draw the WireFromTerminalXSNE. Null if no valid terminal found.</returns>
        public override WireableTerminal? GetTerminalToWire(DiagramPoint currentPoint)
        {
            // A docked constant offers no terminal for wiring.
            if (IsDocked)
                return null;
            return base.GetTerminalToWire(currentPoint);
        }

		/// <summary>Accepts a model visitor and implements the visitor pattern.</summary>
		/// <param name="visitor">The visitor this element should accept.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
            if (visitor is IMocVisitor mocVisitor)
            {
                mocVisitor.VisitLiteral(this);
            }
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

	    /// <summary>
	    /// Adds an element to be used as the model's facade.
	    /// </summary>
        /// <param name="literalFacade">Object that the client supplies to be the model's facade.</param>
	    public void AddLiteralFacade(IModelFacade literalFacade)
	    {
	        Log.Assert(910616987u, literalFacade is Element, "IModelFacade expected to also be an Element");
            AddComponent(literalFacade as Element, TransactionHints.Visual);
	    }

	    /// <summary>
		/// The value that the literal holds, called from CIC
		/// </summary>
		public object? Value
		{
			get { return this.Data; }
			set
			{
				// This is a reference comparison, so boxed equal values still count as a change.
				if (this.Data != value)
				{
					// Purge Component and reselect terminal, drop and docked behavior will be deleted as well,
				    var facade = this.Components.OfType<ModelFacade>().FirstOrDefault();
					if (facade != null)
					{
						facade.Delete();
					}

                    // Changing the literal may invalidate any Exact interpretations
				    var numericModelBehavior = Components.OfType<NumericBehavior>().FirstOrDefault();
				    // Any non-Exact numeric interpretation is reset to Numeric; Exact is left
				    // unchanged.
				    if (numericModelBehavior != null && numericModelBehavior.Interpretation != LiteralInterpretation.Exact)
				    {
				        numericModelBehavior.Interpretation = LiteralInterpretation.Numeric;
				    }

					this.Data = value;
				}
			}
		}

        /// <summary>
        /// Gets an IEnumerable of property names that cause the control to be regenerated.
        /// </summary>
        public IEnumerable<string> PropertiesThatCauseShellControlUpdate
        {
            get
            {
                yield return "Data";
                yield return DataTypeName;
            }
        }

        /// <summary>
        /// Called to inform the implementor of the type passed as the type parameter that its data type
        /// has changed.
        /// </summary>
        /// <param name="dataType">The new data type property value for the item.</param>
        /// <param name="symbol">The property symbol referencing the item to be updated.</param>
        /// <remarks>
        /// When using an editor to change a display value introduced this way, keep the setter
        /// simple. If it interacts with other properties or has any side effects it may not work properly
        /// with the change description system.
        /// </remarks>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            this.UpdateDataTypeForLoad(dataType);
        }

        /// <summary>
        /// Called to determine the current data type property value of the item whose type is needed, as
        /// determined by the type parameter passed with the call.
        /// </summary>
        /// <param name="symbol">The property symbol referencing the item whose data type is desired.</param>
        /// <returns>Data type.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }

        /// <summary>
        /// Generic means of querying for services. To elimiate the need to define generic methods on all interfaces we must include generic, non-ISP
        /// compliant methods on core classes. Current querying of this nature includes Get/Has/ClearService and Get/Has/Clear CustomInteraction
        /// </summary>
        /// <typeparam name="T">The type of service on the interface you would like to query the model for.</typeparam>
        /// <returns>A QueryResult for the requested service type</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Search gets a composed service whose element type and replace action come from the
            // behavior and facade. Any other service type also gathers matches from facade
            // components.
            if (typeof(T) == typeof(ISearchable) && this.ModelBehavior != null)
            {
                var literalSearchable = base.QueryService<ISearchable>().FirstOrDefault();
                if (literalSearchable == null)
                {
                    // When the base yields no searchable, a default one is created so a literal
                    // with a behavior is always searchable.
                    literalSearchable = new DefaultSearchableService(this);
                }

                var searchableService = literalSearchable;

                string elementDisplayName = this.DomainName + ":" + ElementName;
                var behavior = this.ModelBehavior;
                var fixedConstantFacadeOrModelBehavior = GetFixedConstantFacadeOrModelBehavior();
                if (behavior != fixedConstantFacadeOrModelBehavior)
                {
                    elementDisplayName += "." + behavior.GetType().Name;
                }

                searchableService.ElementType = TrimBehaviorIncludeAppendix(elementDisplayName, false);

                // Only Boolean literals search by the untrimmed display name.
                if (this.DataType.IsBoolean())
                {
                    searchableService.SearchType = elementDisplayName;
                }

                var searchBehavior = this.ModelBehavior.QueryService<ISearchable>().FirstOrDefault();
                if (searchBehavior != null)
                {
                    searchableService.SearchableProperties = searchableService.SearchableProperties.Concat(searchBehavior.SearchableProperties);
                }

                // Replace first lets the behavior replace its own text, then renames this
                // literal's label.
                searchableService.ReplaceFunction = (replaceInfo) =>
                {
                    if (searchBehavior != null && searchBehavior.ReplaceFunction != null)
                    {
                        searchBehavior.ReplaceFunction(replaceInfo);
                    }

                    this.Name = SearchableHelper.ReplaceTextInField(this.Name, replaceInfo.OldText, replaceInfo.NewText);
                };

                return new QueryResult<T>(searchableService as T);
            }

            // Matching facades are pushed onto a stack, so the last component is enumerated first.
            var serviceStack = new Stack<T>();
            foreach (var element in this.Components)
            {
                if (element is IModelFacade)
                {
                    var service = element as T;
                    if (service != null)
                    {
                        serviceStack.Push(service);
                    }
                }
            }
            return base.QueryService<T>().AppendedWith(new QueryResult<T>(serviceStack));
        }

        /// <summary>
        /// Attach a service to this element.
        /// </summary>
        /// <param name="service">Service that should be attached to this element.</param>
        public void AttachService(object service)
        {
            if (service is Element element)
            {
                AddComponent(element);
            }
            else
            {
                throw new InvalidOperationException("Can only attach Element based services.");
            }
        }

        /// <summary>
        /// Remove a specific service from this element.
        /// </summary>
        /// <param name="service">Service that should be removed.</param>
        /// <returns>True if the service was removed, false otherwise (probably not attached).</returns>
        public bool RemoveService(object service)
        {
            return base.RemoveComponent(service as Element);
        }

        /// <summary>
        /// Remove all components attached to this element that match the predicate.
        /// </summary>
        /// <param name="match">Predicate that will be used to determine if a component should be removed.</param>
        /// <returns>Number of removed components.</returns>
        public int RemoveAll(Predicate<object> match)
        {
            var removedCount = 0;
            var componentsToRemove = new List<Element>();
            foreach (var element in Components)
            {
                if (match(element))
                {
                    removedCount++;
                    componentsToRemove.Add(element);
                }
            }

            // Components are collected first and removed afterwards, so the collection is never
            // changed while it is being enumerated.
            componentsToRemove.ForEach(element => RemoveComponent(element));
            return removedCount;
        }

        /// <summary>
        /// Attach or replace a service on this element.
        /// </summary>
        /// <typeparam name="T">Type of this service.</typeparam>
        /// <param name="service">Service that should be attached to this element.</param>
        public void SetService<T>(object service) where T : class
        {
            // Only the first component of type T is replaced; any others stay attached.
            var toRemove = Components.OfType<T>().FirstOrDefault() as Element;
            if (toRemove != null)
            {
                base.RemoveComponent(toRemove);
            }

            // A null service removes the existing one without attaching anything.
            if (service != null)
            {
                AttachService(service);
            }
        }

        #region Node Overrides

		/// <summary>
        /// An enumerable of visible terminals which all serve as input for this node.
        /// </summary>
        public override IEnumerable<NodeTerminal> VisibleTerminals
        {
            get
            {
                // Terminals are visible only on a diagram; nested literals show none.
                if (Owner is Diagram)
                {
                    return base.VisibleTerminals;
                }

                return Enumerable.Empty<NodeTerminal>();
            }
        }

		#endregion
		#region Control Creation
        /// <summary>
        /// Gets the control for this model.
        /// </summary>
        /// <param name="context">Context containing the parameters for control creation.</param>
        /// <returns>
        /// A result containing the multiple fragments (i.e. design, mask, runtime) for a control and other objects
        /// that need to be associated with the control. Note that the merge scripts should not have any unresolved
        /// references.
        /// </returns>
        public async Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
        {
            var builder = ControlBuilder.GetControlBuilder(Host);
            Terminal? controlTerminal = context.QueryService<Terminal>().FirstOrDefault();
            var createContext = new CreateControlContext(Host, DataItemOwnerExtensions.GetPanelPaletteIdentifier(this), controlTerminal?.ParentScope, context.Type, context.Directionality);
            createContext.AddControlModel(ControlTypeData);

            return await builder.CreateControlAsync(createContext);
        }
        #endregion Control Creation

        #region UI Model

        /// <inheritdoc />
        public bool UseValuesFromUIModel => false;

        /// <inheritdoc />
        public IControlTypeData ControlTypeData => new ControlTypeData(this.ModelBehavior?.Model);

        #endregion

        #region Dependencies
		/// <summary>
		/// Gets the collection of dependencies for this element.
		/// </summary>
		public virtual DependencyCollection Dependencies
		{
			get
			{
				if (this._dependencies == null)
				{
					// Create stores the collection back through _setDependencies, which fills
					// _dependencies before it is returned.
					DependencyCollection.Create(this, _setDependencies, TypeDefinitionSupport.GetTypeDefinitionTargets(this));
				}
				return this._dependencies;
			}
		}

	    /// <summary>
	    /// This is false while the dependency collection has not been created yet.
	    /// </summary>
	    private bool HaveTypeDefinitionDependencies => _dependencies != null && _dependencies.AnyOfType<TypeDefinitionDependency>(this);

	    private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencies = (l, d) => ((Literal)l)._dependencies = d;

	    /// <summary>
		/// See <see cref="IDependencyTargetExportChanged.OnExportsChangedAsync"/>.
		/// </summary>
        public virtual Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
	    {
	        if (!DependencyTargetExportChangedHelpers.ShouldProcessExportChange(this, envoy, data))
	        {
	            return Task.CompletedTask;
	        }

	        if (data.IsForUnresolve)
	        {
	            // An unresolve is handled alone and deferred until a transaction can run.
	            TransactionManager.TransactWhenPossible("Unresolve of literal from type definition", TransactionPurpose.Data, () => TypeDefinitionSupport.UnresolveFromTypeDefinition(this));
	            return Task.CompletedTask;
	        }
            else if (data.IsForResolve || data.HasChangedProperty("TypeAppearanceProperty"))
            {
                // Check prior to processing changes if PropertyChanged for type appearance is needed.
                // One of the updates below may result in a resolve but not change the type appearance
                TransactionRecruiter.EnlistPropertyChanged(this, "TypeAppearanceProperty");
            }

            // We only need to process changes for specific situations. Return early to avoid additional processing
            if (data.IsForPropertyChange && !data.HasChangedProperty("CacheSignature") && !data.HasChangedProperty("ControlDefinitionChanged"))
	        {
	            return Task.CompletedTask;
	        }

            // If the handler defers this change, it is dropped here and not processed now.
            if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return Task.CompletedTask;
            }

            // The update runs inside a dependency transaction. When it modifies the literal, the
            // same update is queued once more as a post-transaction side effect so it runs against
            // the committed state.
            this.TransactUpdateFromDependency(envoy, data, "Updating Literal from TypeDefinition", () =>
	        {
	            UpdateLiteralForExportChange(envoy, data, out var attachSideEffect, out var shouldNotifyLinks);
	            if (attachSideEffect)
	            {
	                TransactionManager.AttachAnonymousPostTransactionSideEffect(this, () =>
                    {
                        UpdateLiteralForExportChange(envoy, data, out attachSideEffect, out shouldNotifyLinks);
                    });
	            }
	        });

            return Task.CompletedTask;
	    }

	    private bool StillResolvedToEnvoy(Envoy envoy)
	    {
            foreach (TypeDefinitionDependency dependency in Dependencies.OfType<TypeDefinitionDependency>(this))
            {
                if (dependency.SelectedTargetEnvoy == envoy)
                {
                    return true;
                }
            }
	        return false;
	    }

	    private void UpdateLiteralForExportChange(Envoy resolvedEnvoy, ExportsChangedData data, out bool attachSideEffect, out bool shouldNotifyLinks)
        {
            // set defaults
            attachSideEffect = false;
            shouldNotifyLinks = false;

            // If either ourself or our ResolvedEnvoy is no longer Rooted then theoretically we are undergoing a Delete-->Undo-Redo transaction where
            // our Resolved Envoy gets deleted and we get added to the Undo/Redo Transaction and Restored before the Undo/Redo Transaction is
            // Transacted. In this case it's probably best not to touch something like our DataType, because after the Transaction is applied the resolution
            // should come back and we'll be able to update our DataType at that point, and if we change our DataType now it won't really fix anything because
            // our ResolvedEnvoy is still not available and they'll fight the newly Undone Name and our old DataType...
            if (!this.Rooted || !resolvedEnvoy.Rooted || !StillResolvedToEnvoy(resolvedEnvoy))
            {
                return;
            }

            // get rejection reasons from the exports changed notification
            var currentRejectionReasons = TypeDefinitionSupport.GetTypeDefinitionUpdateRejectionReasons(this);
            var exportChangedRejectUpdates = this.CalculateTypeDefinitionRejectionReasons(resolvedEnvoy);

            bool currentlyRejecting = currentRejectionReasons != TypeDefinitionRejectionReasons.None;
            bool exportChangedIsRejecting = exportChangedRejectUpdates != TypeDefinitionRejectionReasons.None;

            // clear rejection status (if already rejected) and unrooted to the non-undo version when exports
            // are returning to accept updates to name or data type
            if (!exportChangedIsRejecting && currentlyRejecting)
            {
                TypeDefinitionSupport.SetTypeDefinitionUpdateRejectionReasons(this, TypeDefinitionRejectionReasons.None);
            }

            TypeDefinitionUpdateResult result;
            if (resolvedEnvoy.ModelDefinitionType == GTypeControlDefinition.ModelDefinitionTypeBindingKeyword)
            {
                result = UpdateForControlDefinitionChange(this, resolvedEnvoy, exportChangedIsRejecting);
            }
            else
            {
                result = UpdateForTypeDefinitionChange(resolvedEnvoy, data, exportChangedIsRejecting);
            }

            if (result == TypeDefinitionUpdateResult.Updated)
            {
                // change occurred, defer link update and post transaction side effect again
                attachSideEffect = true;
            }

            // notify links to recalculate point if on successful update of name and type
            shouldNotifyLinks = !exportChangedIsRejecting && data.IsForResolve;

            // Set new rejection status if update still rejects to the non-undo version
            if (exportChangedIsRejecting && !currentlyRejecting && result == TypeDefinitionUpdateResult.UpdateRejected)
            {
                TypeDefinitionSupport.SetTypeDefinitionUpdateRejectionReasons(this, exportChangedRejectUpdates);
            }
        }

        private TypeDefinitionUpdateResult UpdateForTypeDefinitionChange(Envoy resolvedEnvoy, ExportsChangedData data, bool isRejectingUpdates)
        {
            // check to see if data type needs to change
            ValriTor newType = default(ValriTor);
            // The callback captures the new type only when the data type export actually changed.
            if (TypeDefinitionDependencies.OnTypeDefinitionDataTypeExportChanged(resolvedEnvoy, this, this.DataType, data, (type) => newType = type))
            {
                // only update if not rejecting updates or if rejecting a rename (i.e. clone)
                if (!isRejectingUpdates || data.IsForRename)
                {
                    // if rejection, does update too. rejection means new or replaced instance (clone)
                    return UpdateTypeForOnExportsChanged(this, resolvedEnvoy, newType, data.IsForRename, isRejectingUpdates);
                }
                else
                {
                    // no update (rejecting updates)
                    return TypeDefinitionUpdateResult.UpdateRejected;
                }
            }
            else
            {
                // no change detected
                return TypeDefinitionUpdateResult.NoUpdateRequired;
            }
        }

        /// <summary>
        /// Derived classes may reject updates to preserve custom data
        /// </summary>
        protected virtual bool ShouldRejectTypeDefinitionUpdateToPreserveCustomData(ValriTor newType)
        {
            return false;
        }

        /// <summary>
        /// Checks child literals before applying parent updates, since any changes must be propogated to the parent
        /// </summary>
        protected virtual bool DoesChildTypeResultInInvalidLiteralHierarchy(ValriTor childType)
        {
            return false;
        }

        private TypeDefinitionRejectionReasons CalculateTypeDefinitionRejectionReasons(Envoy notifyingEnvoy)
        {
            var rejectionReasons = TypeDefinitionRejectionReasons.None;
            ValriTor envoyType;
            
            // Control definitions supply their type through the wrapped type definition. Other
            // envoys read it from the signature cache.
            if (notifyingEnvoy.ModelDefinitionType == GTypeControlDefinition.ModelDefinitionTypeBindingKeyword)
            {
                envoyType = TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate((TypeDefinition)((TypedControlDefinition)notifyingEnvoy.ReferenceDefinition).TypeDefinition);
            }
            else
            {
                envoyType = notifyingEnvoy.GetTypeFromSignatureCache();
            }

            if (this.ShouldRejectTypeDefinitionUpdateToPreserveCustomData(envoyType))
            {
                rejectionReasons |= TypeDefinitionRejectionReasons.PreservingCustomValue;
            }

            var parent = Owner as Literal;
            if (parent != null && parent.DoesChildTypeResultInInvalidLiteralHierarchy(envoyType))
            {
                rejectionReasons |= TypeDefinitionRejectionReasons.InvalidControlHierarchy;
            }

            return rejectionReasons;
        }

		/// <summary>
		/// Order matters here. An unrooted literal or unchanged type is a no-op. A rename only
		/// retypes the output terminal. An active rejection returns Rejected without replacing.
		/// Otherwise the literal is swapped for a freshly built type definition instance.
		/// </summary>
		private static TypeDefinitionUpdateResult UpdateTypeForOnExportsChanged(
			Literal literal, Envoy envoy, ValriTor newType,
			bool forRename, bool isRejectingUpdates)
		{
			// Returning NoChange here prevents a replace loop once the replacement already carries
			// the new type.
			if (literal.State != ElementState.Attached || newType == literal.DataType)
			{
				return TypeDefinitionUpdateResult.NoUpdateRequired;
			}
			else if (forRename)
			{
				literal.UpdateDataTypeWithoutSideEffects(newType);
				return TypeDefinitionUpdateResult.Updated;
			}
			else if (isRejectingUpdates)
			{
				// reject, but do not perform another literal replace
				return TypeDefinitionUpdateResult.UpdateRejected;
			}
			else
			{
				// Replace the instance with a type def instance of the same type.
				var typeDef = (TypeDefinition)envoy.ReferenceDefinition;
				ReplaceTypeDefinitionLiteralInstance(literal, envoy, typeDef, newType);

				return TypeDefinitionUpdateResult.Updated;
			}
		}

        /// <summary>
        /// Specifies if the model should ignore control definition checksums and always replace the literal with updated
        /// control definition.
        /// </summary>
        /// <remarks>
        /// Should be used only for testing purposes
        /// </remarks>
        public static bool ShouldIgnoreControlDefinitionChecksums { get; set; }

		/// <summary>
		/// Updates the Literal instance if resolved control definition changed and matches the given rejection mode.
		/// </summary>
		private static TypeDefinitionUpdateResult UpdateForControlDefinitionChange(
			Literal literal, Envoy envoy, bool isRejectingUpdate)
		{
			// Returns NoChange when there are no dependencies, when this envoy is not a selected
			// target, when the literal is unrooted, or when the static test switch is set.
			if (literal.Dependencies.IsEmpty
				|| !DependsOnTypeDefinition(literal, envoy)
				|| literal.State != ElementState.Attached
				|| ShouldIgnoreControlDefinitionChecksums)
			{
				return TypeDefinitionUpdateResult.NoUpdateRequired;
			}

			// We got a change form the beta version of the control definition.
			// Delete the stale instance of the Basic Literal and add a new one
			// with the latest control definition type.
			var controlDefinition = envoy.ReferenceDefinition as TypedControlDefinition;
			if (controlDefinition == null || !controlDefinition.IsValid)
			{
				return TypeDefinitionUpdateResult.NoUpdateRequired;
			}

			if (TypeDefinitionSupport.HasMatchingControlDefinitionChecksum(literal, controlDefinition, out var sourceChecksum))
			{
				return TypeDefinitionUpdateResult.NoUpdateRequired;
			}
			else if (sourceChecksum.Checksum == "!")
			{
				// We got nothing from the cache. Legitimate situation if the TypeDefinition was created
				// through GRDT authoring and is not yet available in compile cache. The only viable choice
				// here is to recache the checksum.
				TypeDefinitionSupport.SetControlDefinitionChecksum(literal, controlDefinition.Checksum);

				return TypeDefinitionUpdateResult.NoUpdateRequired;
			}
			else if (isRejectingUpdate)
			{
				return TypeDefinitionUpdateResult.UpdateRejected;
			}
			else
			{
				var typeDef = (TypeDefinition)controlDefinition.TypeDefinition;
				ReplaceTypeDefinitionLiteralInstance(literal, envoy, typeDef, TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate(typeDef));

				return TypeDefinitionUpdateResult.Updated;
			}
		}

		private static bool DependsOnTypeDefinition(Literal element, Envoy envoy)
		{
			return element.Dependencies.OfType<TypeDefinitionDependency>(element).Any(d => d.SelectedTargetEnvoy == envoy);
		}

		/// <summary>
		/// Replaces this Literal that is based on a TypeDefinition by a new one that represents an updated type definition.
		/// </summary>
		private static Literal ReplaceTypeDefinitionLiteralInstance(Literal literal, Envoy envoy, TypeDefinition typeDefinition, ValriTor newType)
		{
		    // The replacement is built from the current type and data so the merge script can
		    // carry the value across to the new type.
		    var replacement = TypeDefinitionHelpers.GetTypeDefinitionLiteralMergeScriptForReplacement(
		        literal.Host,
				typeDefinition,
		        newType,
		        literal.DataType,
		        literal.Data);

            var options = new ContentReplacementOptions();
            options.SetService<LiteralReplacementOptions>(new LiteralReplacementOptions() { UpdateFromTypeDefinition = true });
		    // This assumes the merge added at least one primary element; First throws otherwise.
		    return (Literal)literal.ReplaceInternal(MergeScript.FromResult(replacement, literal.Host), true, options).PrimaryElementsAdded.First();
		}
		#endregion
		#region Replaceable

        /// <summary>
        /// The replacement is merged in before this literal is deleted, so wires can be moved onto
        /// the new node and a docked literal can be redocked.
        /// </summary>
        private MergeResult ReplaceInternal(MergeScript replacement, bool preserveIdentifier, ContentReplacementOptions options)
        {
            var mergeResult = Content.ReplaceWithoutDeleting(this, replacement, typeof(Literal), options);

            var newLiteral = mergeResult.PrimaryElementsAdded.OfType<Node>().FirstOrDefault() ?? mergeResult.ElementsAdded.OfType<Node>().FirstOrDefault();
            if (newLiteral != null)
            {
                ConnectWiresToReplacement(newLiteral);

                if (IsDocked)
                {
                    if (newLiteral is Literal literal)
                    {
                        LiteralHelpers.DockConstantTransacted(literal);
                    }
                }
            }

            // only delete if the replacement was actually applied, indicated by element adds
            if (mergeResult.ElementsAdded.Any())
            {
                // With preserveIdentifier set, the identifier is handed to the new literal instead
                // of this literal being deleted outright.
                if (preserveIdentifier)
                {
                    ControlDefinitionHelper.ReplaceAndPreserveIdentifier(this, newLiteral);
                }
                else
                {
                    this.Delete();
                }
            }

            return mergeResult;
        }

        /// <summary>
		/// Replaces 'this' with the top level item passed by replacement.
		/// </summary>
		/// <param name="replacement">The MergeScript with which to replace 'this'.</param>
		/// <returns>Information about the applied change.</returns>
        public override MergeResult Replace(MergeScript replacement)
        {
            var options = new ContentReplacementOptions();
            options.SetService<LiteralReplacementOptions>(new LiteralReplacementOptions() { UpdateFromTypeDefinition = false });

            return ReplaceInternal(replacement, false, options);
        }

        /// <summary>
        /// Transfers properties to the destination.
        /// </summary>
        /// <param name="destination">The destination of the transfer.</param>
        /// <param name="options">Options controlling the transfer.</param>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            // Every model should call base.TransferProperties to transfers all value properties and component properties.
            base.TransferProperties(destination, options);

            // Model behavior components are only transferred when neither side depends on a type definition.
            if (!TypeDefinitionSupport.HasTypeDefinitionDependency(this) && !TypeDefinitionSupport.HasTypeDefinitionDependency(destination))
            {
                var destinationLiteral = destination as Literal;

                if (destinationLiteral != null)
                {
                    this.ModelBehavior?.TransferComponents(destinationLiteral.ModelBehavior);
                }
            }
        }

        /// <summary>
        /// Determines if this element supports the diagram flag
        /// </summary>
        /// <returns><see langword="true"/> if the diagram flag is supported, otherwise <see langword="false"/>.</returns>
        public override bool SupportsDiagramFlag<T>()
        {
            var diagramType = typeof(T);

            // Breakpoints and their subclasses cannot be placed on a literal.
            if (diagramType == typeof(Breakpoint) || diagramType.IsSubclassOf(typeof(Breakpoint)))
            {
                return false;
            }

            return base.SupportsDiagramFlag<T>();
        }

        #endregion
        #region IMakeSpace

        /// <summary>
        /// Gets the make space regions when an element is dragged over this element.
        /// </summary>
        /// <param name="helper">The MakeSpaceHelper.</param>
        /// <param name="point">The point the mouse is over.</param>
        /// <returns>
        /// The MakeSpaceRegions.
        /// </returns>
        public MakeSpaceRegions GetMakeSpaceRegionsFromPoint(MakeSpaceHelper helper, SMPoint point)
        {
            return MakeSpaceHelper.GetRegionsFromElementMidpoint(this, point);
        }

        /// <summary>
        /// Notification of the beginning of a multi-element operation.
        /// </summary>
        /// <param name="helper">The MakeSpaceHelper.</param>
        public void BeginMakeSpace(MakeSpaceHelper helper)
        {
        }

        /// <summary>
        /// Notification that this element has to move by the delta amounts.
        /// </summary>
        /// <param name="helper">The MakeSpaceHelper.</param>
        /// <param name="deltaX">Delta Left.</param>
        /// <param name="deltaY">Delta Top.</param>
        public void MoveDelta(MakeSpaceHelper helper, float deltaX, float deltaY)
        {
            // Docked constants neither move nor resize during make-space; they follow their
            // terminal.
            if (!IsDocked)
            {
                this.Left += deltaX;
                this.Top += deltaY;
            }
        }

        /// <summary>
        /// Notification that this element has to change its size.
        /// </summary>
        /// <param name="helper">The MakeSpaceHelper.</param>
        /// <param name="newBounds">The new size requested by the caller.</param>
        public void SizeDelta(MakeSpaceHelper helper, SMRect newBounds)
        {
            // for docked constants literal does not grow with terminal since they have fixed size
            if (!IsDocked)
            {
                Bounds = newBounds;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the element resizes itself when its terminals move.
        /// </summary>
        public bool HandlesOwnBoundsChanges { get { return this.IsDocked; } }
        #endregion

        #region CopyPaste

        /// <summary>
        /// Adds the parameters that need to be fused.
        /// </summary>
        /// <param name="builder">The merge script builder that contains the parameters to be fused.</param>
        public override void AddFusedParameters(MergeScriptBuilder builder)
        {
            base.AddFusedParameters(builder);

            AddDataValueToMergeData(builder);
        }

        /// <summary>
        /// Processes an item while resolving it.
        /// </summary>
        /// <param name="resolver">The resolver responsible for resolving the item.</param>
        /// <param name="target">The merge target that the Literal is being reparented to.</param>
        /// <param name="startingMergeLocation">The element being repasted onto.</param>
        public override void ProcessItem(MergeScriptResolver resolver, IMergeTarget? target, Element startingMergeLocation)
        {
            base.ProcessItem(resolver, target, startingMergeLocation);

            GetDataValueFromMergeDataAndAddToReparentingValueStorage(resolver, target);
        }

        /// <summary>
        /// Adds the data value of this Literal to the merge data dictionary.
        /// Note that we need to copy the data value because we cannot assume that the user
        /// will paste.  If a move is transacted, then the value will be added to
        /// the value storage dictionary of this Literal's new container.
        /// </summary>
        private void AddDataValueToMergeData(MergeScriptBuilder builder)
        {
            var parent = this.GetFirstAncestorOfType<ArrayLiteral>(StopAtAncestor.ElementParent);
            // Data is stored only for literals inside an array literal that is not itself being
            // copied.
            if (parent == null || builder.Elements.Contains(parent))
            {
                // Only need to store the value of literals inside an array literal that is not itself being copied
                return;
            }

            // A deep copy is taken so that later edits cannot change the copied value before a
            // paste happens.
            object? dataValue = DataCopyHelper.DeepCopy(Data);
            if (dataValue != null)
            {
                var cookie = Host.GetSharedExportedValue<ICookieJar>().PutObject(dataValue);
                builder.AddCookieReference(cookie);
                builder.AddData("Data_" + this.Identifier.ToString(), cookie.Identifier);
            }
        }

        /// <summary>
        /// This method is called after this Literal has been transacted into its new parent.
        /// If it is being pasted into a top-level parent, then its data value needs to be grabbed
        /// from the merge data dictionary and added to the value storage for the reparenting.
        /// </summary>
        private void GetDataValueFromMergeDataAndAddToReparentingValueStorage(MergeScriptResolver resolver, IMergeTarget? target)
        {
            // only do this if this literal is being added to the diagram and not elsewhere
            // note that target will be null when pasting but the owner will be null when being
            // moved (and action will be a move from pasting)            
            if (Owner != null || target == null || target is ArrayLiteral)
            {
                return;
            }

            // The old identifier is found by reverse lookup, because merge data is keyed by the
            // identifier the literal had when copied.
            var oldId = resolver.OldToNewIds
                .Where(kvp => kvp.Value == Identifier)
                .Select(kvp => kvp.Key.ToParsableString())
                .FirstOrDefault();

            string dataCookieId;
            if (resolver.Script.MergeData.TryGetValue("Data_" + oldId, out dataCookieId))
            {
                // The value is copied again so that several pastes do not share one instance.
                object? dataValue = DataCopyHelper.DeepCopy(Host.GetSharedExportedValue<ICookieJar>().GetCookie(dataCookieId).Thing);
                ReparentingValueStorageHelpers.AddToReparentingValueStorage(TransactionManager.ActiveCompositeTransaction, this, DataValueSerializer.UnsetValue, dataValue);
            }
        }

        #endregion
    }

}
