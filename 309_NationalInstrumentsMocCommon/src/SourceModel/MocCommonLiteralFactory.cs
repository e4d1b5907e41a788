/*
 * Builds the diagram literals for MocCommon data types. The constructor fills three tables on the
 * RefnumLiteralFactory base: built-in literal kinds with their starting type and builder, named
 * constants with their type and value, and type predicates paired with builders. Each static
 * builder creates a literal, attaches one behavior facade, copies settings from an IControlModel
 * found through the context's QueryService when there is one, and sizes the result. The array,
 * cluster and data-grid builders open a literal container scope and build element or field
 * literals through that scope from child contexts. CreateLiteralAsync handles typedefs and
 * user-defined classes by loading the referenced type definition to carry its default control's
 * checksum, and OnAnyLiteralCreated stamps a checksum on literals whose type is a typedef.
 */
using System;
using System.Collections;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Math = System.Math;

namespace NationalInstruments.MocCommon.SourceModel
{
    using System.Threading.Tasks;
    /// <summary>
    /// Factory for MocCommon literals
    /// </summary>
    [ExportLiteralFactory(1.0)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MocCommonLiteralFactory : RefnumLiteralFactory
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MocCommonLiteralFactory()
        {
            // Each AddBuiltIn entry pairs a built-in kind with the data type a new literal of that
            // kind starts with and the builder that creates it. The array kind starts as an array
            // of Void, so CreateArray skips the element literal and the result keeps its base size
            // of 60 by 10.
            AddBuiltIn(BuiltInLiteral.Array, SolvaNia.Void.MakeArray(), CreateArray);
            AddBuiltIn(BuiltInLiteral.Boolean, SolvaNia.Boolean, CreateBoolean);
            // The cluster kind starts as the empty cluster type, so CreateCluster adds no fields
            // and goes straight to setting ClusterType and the layout.
            AddBuiltIn(BuiltInLiteral.Cluster, PFTypes.EmptyCluster, CreateCluster);
            AddBuiltIn(BuiltInLiteral.ComboBox, SolvaNia.String, CreateComboBoxSelector);
            // The enum kind starts as an enumeration over UInt16, so CreateEnumSelector converts
            // each member value to the UInt16 runtime type.
            AddBuiltIn(BuiltInLiteral.Enum, SolvaNia.UInt16.DefineEnumeration().CreateType(), CreateEnumSelector);
            // The IONameConstant kind starts with ValriTor.Unset as its type. The same
            // CreateIONameConstant builder is also chosen by the tag refnum and tag predicates at
            // the end of the constructor.
            AddBuiltIn(BuiltInLiteral.IONameConstant, ValriTor.Unset, CreateIONameConstant);
            AddBuiltIn(BuiltInLiteral.Numeric, SolvaNia.Double, CreateNumeric);
            AddBuiltIn(BuiltInLiteral.Path, SolvaNia.Path, CreatePath);
            AddBuiltIn(BuiltInLiteral.Ring, SolvaNia.Int32, CreateRingSelector);
            AddBuiltIn(BuiltInLiteral.String, SolvaNia.String, CreateString);
            AddBuiltIn(BuiltInLiteral.Timestamp, SolvaNia.Timestamp, CreateTimestamp);
            AddBuiltIn(BuiltInLiteral.Waveform, SolvaNia.DoubleAnalogWaveform, CreateWaveform);
            // Each AddLiteralConstant entry gives a kind, a name, a data type and the value. Most
            // names are plain strings, but Pi takes a localized search term and End Of Line takes
            // its name from LiteralHelpers.
            AddLiteralConstant(LiteralConstantType.PositiveInfinity, "Positive Infinity", SolvaNia.Double, double.PositiveInfinity);
            AddLiteralConstant(LiteralConstantType.NegativeInfinity, "Negative Infinity", SolvaNia.Double, double.NegativeInfinity);
            AddLiteralConstant(LiteralConstantType.Pi, LocalizedStrings.LiteralHelpers_PiSearchTerm, SolvaNia.Double, Math.PI);
            // Math.PI is a double, so 1 / Math.PI is floating-point division, about 0.3183, not
            // integer division.
            AddLiteralConstant(LiteralConstantType.ReciprocalOfPi, "1/Pi", SolvaNia.Double, 1 / Math.PI);
            AddLiteralConstant(LiteralConstantType.PiDividedByTwo, "Pi/2", SolvaNia.Double, Math.PI / 2.0);
            AddLiteralConstant(LiteralConstantType.TwoTimesPi, "Pi*2", SolvaNia.Double, Math.PI * 2.0);
            AddLiteralConstant(LiteralConstantType.e, "e", SolvaNia.Double, Math.E);
            AddLiteralConstant(LiteralConstantType.ReciprocalOfE, "1/e", SolvaNia.Double, 1 / Math.E);
            // Math.Log is the natural logarithm and Math.Log10 is base ten, so ln10 is about
            // 2.3026, ln2 about 0.6931 and Log10e about 0.4343.
            AddLiteralConstant(LiteralConstantType.NaturalLogOfTen, "ln10", SolvaNia.Double, Math.Log(10.0));
            AddLiteralConstant(LiteralConstantType.NaturalLogOfTwo, "ln2", SolvaNia.Double, Math.Log(2.0));
            AddLiteralConstant(LiteralConstantType.NaturalLogOfPi, "lnPi", SolvaNia.Double, Math.Log(Math.PI));
            AddLiteralConstant(LiteralConstantType.BaseTenLogOfE, "Log10e", SolvaNia.Double, Math.Log10(Math.E));
            // 2.220446049250313E-16 is 2 to the power -52, the gap between 1.0 and the next larger
            // double.
            AddLiteralConstant(LiteralConstantType.MachineEpsilon, "Machine Epsilon", SolvaNia.Double, 2.220446049250313E-16);
            AddLiteralConstant(LiteralConstantType.MolarGas, "Molar Gas Constant", SolvaNia.Double, 8.314472);
            AddLiteralConstant(LiteralConstantType.ElementaryCharge, "Elementary Charge Constant", SolvaNia.Double, 1.602176565E-19);
            AddLiteralConstant(LiteralConstantType.Avogadro, "Avogadro Constant", SolvaNia.Double, 6.0221415E+23);
            // The string constants are single characters apart from two: Empty String is
            // string.Empty, and End Of Line is the two-character "\r\n", separate from the
            // Carriage Return and Line Feed entries.
            AddLiteralConstant(LiteralConstantType.EmptyString, "Empty String Constant", SolvaNia.String, string.Empty);
            AddLiteralConstant(LiteralConstantType.CarriageReturn, "Carriage Return Constant", SolvaNia.String, "\r");
            AddLiteralConstant(LiteralConstantType.LineFeed, "Line Feed Constant", SolvaNia.String, "\n");
            AddLiteralConstant(LiteralConstantType.EndOfLine, LiteralHelpers.EndOfLineConstantName, SolvaNia.String, "\r\n");
            AddLiteralConstant(LiteralConstantType.Tab, "Tab Constant", SolvaNia.String, "\t");
            AddLiteralConstant(LiteralConstantType.Space, "Space Constant", SolvaNia.String, " ");

            AddLiteralConstant(LiteralConstantType.Rydberg, "Rydberg Constant", SolvaNia.Double, 10973731.568527);
            AddLiteralConstant(LiteralConstantType.Gravitational, "Gravitational Constant", SolvaNia.Double, 6.6742E-11);
            AddLiteralConstant(LiteralConstantType.Planck, "Planck Constant", SolvaNia.Double, 6.62606957E-34);
            AddLiteralConstant(LiteralConstantType.SpeedOfLight, "Speed Of Light Constant", SolvaNia.Double, 299792458.0);

            // This is the only constant here with a fifth argument, ModelFacade.Create. Its value
            // is a Refnum built from 0 and typed as the generic refnum.
            AddLiteralConstant(LiteralConstantType.NotARefnum, "Not A Refnum Constant", SolvaNia.GenericRefnum, new Refnum(0), ModelFacade.Create);

            // The predicates are listed from narrow to broad where they overlap. Data grid is
            // tested before array, ring before numeric, and combo box before string, and those
            // three also test the context, not only the type. Data grid also needs a non-void
            // type.
            AddPredicate(context => !context.Type.IsVoid() && context.IsDataGrid(), CreateDataGrid);
            AddPredicate(context => context.Type.IsArray(), CreateArray);
            AddPredicate(context => context.Type.IsCluster(), CreateCluster);
            AddPredicate(context => context.Type.IsEnumeration(), CreateEnumSelector);
            // A numeric type whose context is not a ring fails this test and reaches the plain
            // IsNumeric entry further down.
            AddPredicate(context => context.Type.IsNumeric() && context.IsRing(), CreateRingSelector);
            AddPredicate(context => context.Type.IsString() && context.IsComboBox(), CreateComboBoxSelector);
            AddPredicate(context => context.Type.IsBoolean(), CreateBoolean);
            AddPredicate(context => context.Type.IsNumeric(), CreateNumeric);
            AddPredicate(context => context.Type.IsPath(), CreatePath);
            AddPredicate(context => context.Type.IsString(), CreateString);
            AddPredicate(context => context.Type.IsTimestamp(), CreateTimestamp);
            // User-defined classes and GObjects both get a value class literal.
            AddPredicate(context => context.Type.IsUserDefinedClassOrGObject(), CreateValueClass);
            AddPredicate(context => context.Type.IsVariant(), CreateVariant);
            AddPredicate(context => context.Type.IsAnalogWaveform(), CreateWaveform);
            AddPredicate(context => context.Type.IsDigitalTable(), CreateDigitalTable);
            AddPredicate(context => context.Type.IsDigitalWaveform(), CreateDigitalWaveform);
            // The generic, tag refnum, tag, data value and external data value refnum tests are
            // all registered before the general IsRefnum entry on the last line.
            AddPredicate(context => context.Type.IsGenericRefnum(), CreateGenericRefnum);
            AddPredicate(context => context.Type.IsTagRefnum(), CreateIONameConstant);
            AddPredicate(context => context.Type.IsTag(), CreateIONameConstant);
            AddPredicate(context => context.Type.IsDataValueReference(), CreateDataValueRefnum);
            AddPredicate(context => context.Type.IsExternalDataValueReference(), CreateExternalDataValueRefnum);
            // The general refnum test comes last and builds an opaque refnum literal.
            AddPredicate(context => context.Type.IsRefnum(), CreateOpaqueRefnum);
        }

        /// <inheritdoc/>
        public override void OnAnyLiteralCreated(ICreateLiteralContext context, Literal literalModel)
        {
            // Typedef users have special checksum logic that must be applied to all literals they create.
            // GObjects have typedef users that are always immediately available via the context service provider so
            // they do not come through CreateLiteralAsync(). But content that typedefs GObjects seem to always come
            // through here.
            if (context.Type.IsTypedef())
            {
                // The literal gets the checksum string "!" first, so a typedef literal carries a
                // checksum even when the context has no control model. A real checksum found below
                // replaces it.
                TypeDefinitionSupport.SetControlDefinitionChecksum(literalModel, "!");
                // The control model comes from the context's services. If it is not an Element, or
                // there is none, the "!" checksum stays.
                var controlModel = context.QueryService<IControlModel>().FirstOrDefault() as Element;
                if (controlModel != null)
                {
                    var checksum = new ControlDefinitionChecksum();
                    // The control model is read under its model read lock, and the checksum is
                    // stored on the literal only after the lock is released.
                    using (controlModel.AcquireModelReadLock())
                    {
                        checksum = TypeDefinitionSupport.GetVersionedControlDefinitionChecksum(controlModel);
                    }
                    TypeDefinitionSupport.SetControlDefinitionChecksum(literalModel, checksum);
                }
            }
            // The base handler runs for every literal, typedef or not, after the checksum work.
            base.OnAnyLiteralCreated(context, literalModel);
        }

        /// <inheritdoc/>
        public override async Task<Literal> CreateLiteralAsync(ICreateLiteralContext context)
        {
            // Only typedefs and user-defined classes are built here. Every other type skips to the
            // final return null.
            if (context.Type.IsTypedef() || context.Type.IsUserDefinedClass())
            {
                // The typedef has to be resolved through the target scope, so a missing scope
                // throws InvalidOperationException instead of returning null.
                if (context.TargetScope == null)
                {
                    throw new InvalidOperationException("A target scope must be provided to create a literal from a typedef.");
                }

                // A default-constructed checksum means none was found. It is compared again before
                // the literal is stamped, so the literal keeps its existing checksum when the
                // definition or its default control is not rooted.
                var controlDefinitionChecksum = new ControlDefinitionChecksum();
                var typeDefinitionQualifiedName = context.Type.GetTypeDefinitionQualifiedName();
                // The qualified name is resolved in the scope's dependency resolution scope, and
                // only the first envoy is used. If nothing resolves, the method returns null.
                var resolvedEnvoy = (await context.TargetScope.GetDependencyResolutionScope().ResolveAsync(typeDefinitionQualifiedName)).FirstOrDefault();
                if (resolvedEnvoy != null)
                {
                    ILockedSourceFile lockedEnvoySourceFile = null;
                    TypeDefinition referencedTypeDefinition = null;
                    try
                    {
                        // LoadAsync returns a locked source file, which is held until the finally
                        // block disposes it. ReferenceDefinition is used only when it is a
                        // TypeDefinition. Otherwise nothing is built and the method returns null.
                        lockedEnvoySourceFile = await resolvedEnvoy.LoadAsync();
                        referencedTypeDefinition = resolvedEnvoy.ReferenceDefinition as TypeDefinition;
                    }
                    catch (EnvoyLoadException)
                    {
                        // Unable to load target envoy, fall back to normal typedef behavior
                        return null;
                    }
                    // Only EnvoyLoadException is caught by the handler above. Any other exception
                    // from loading propagates to the caller.
                    try
                    {
                        if (referencedTypeDefinition != null)
                        {
                            // The read lock is held across reading the default control and
                            // building the literal, so both see the same state of the type
                            // definition.
                            using (referencedTypeDefinition.AcquireModelReadLock())
                            {
                                // The checksum and root control are taken only when both the type
                                // definition and its default control are rooted. An unrooted
                                // definition still produces a literal, but without that data.
                                if (referencedTypeDefinition.Rooted)
                                {
                                    var defaultControlModel = referencedTypeDefinition.DefaultControl;
                                    if (defaultControlModel != null)
                                    {
                                        if (defaultControlModel.Rooted)
                                        {
                                            controlDefinitionChecksum = defaultControlModel.Checksum;
                                            // User-defined classes take only the checksum. A
                                            // typedef also adds the first root control of its
                                            // default control to the context's extra data before
                                            // the literal is built.
                                            if (!context.Type.IsUserDefinedClass())
                                            {
                                                var controlRootModel = referencedTypeDefinition.DefaultControl.GetRootControls().FirstOrDefault();
                                                context.AddExtraData(controlRootModel);
                                            }
                                        }
                                    }
                                }
                                // The literal is built by the context's scoped builder from the
                                // same context, which now carries any extra data added above.
                                var literal = context.ScopedLiteralBuilder.CreateLiteral(context);

                                // The stamp is skipped when the checksum still equals the
                                // default-constructed value.
                                if (controlDefinitionChecksum != new ControlDefinitionChecksum())
                                {
                                    TypeDefinitionSupport.SetControlDefinitionChecksum(literal, controlDefinitionChecksum);
                                }
                                return literal;
                            }
                        }
                    }
                    finally
                    {
                        // The finally block disposes the locked source file on the normal return
                        // and when an exception escapes the lock block.
                        lockedEnvoySourceFile?.Dispose();
                    }
                }
            }
            // Null is returned for types other than typedefs and classes, for names that resolve
            // to no envoy, and when the reference is not a TypeDefinition.
            return null;
        }

        #region Array

        /// <summary>
        /// Builds an array literal holding one element literal, created through a container scope
        /// from a child context for the element type.
        /// </summary>
        private static Literal CreateArray(ICreateLiteralContext context)
        {
            var arrayLiteral = ArrayLiteral.Create(ElementCreateInfo.ForNew);
            arrayLiteral.AddLiteralFacade(ArrayBehavior.Create(ElementCreateInfo.ForNew));
            // The value is checked only when one is supplied. EnsureTypesEqual throws
            // ArgumentException when a cluster value or cluster-array value does not match the
            // type.
            if (context.Value != null)
            {
                EnsureTypesEqual(context.Type, context.Value);
            }

            // The array control model is optional. Without it, the element gets no model and its
            // value comes from the element type's default.
            var arrayModel = context.QueryService<IControlModel>().FirstOrDefault() as IArrayModel;

            // These are padding sizes, and the element literal's size is added to them. For
            // example, an element literal 40 wide and 20 tall gives an array literal 100 wide and
            // 30 tall.
            var height = 10f;
            var width = 60f;

            // all 'ICentral' object literals must be created in a literal container for proper visual feedback and selection
            var elementType = context.Type.GetElementType();
            // With a Void element type, no container or element is created, and the literal stays
            // 60 by 10 with only Dimensions set.
            if (!elementType.IsVoid())
            {
                using (var containerScope = context.ScopedLiteralBuilder.AddLiteralContainer(arrayLiteral))
                {
                    var arrayElementModel = arrayModel != null ? arrayModel.ArrayElement : null;
                    // DefaultElementValue from the model takes priority. Otherwise the element
                    // type's default is used, or null when that type has none.
                    var elementValue = arrayModel != null ? arrayModel.DefaultElementValue : elementType.CreateDefaultValueOrNullIfNone();
                    // The child context is tied to the container scope, so the element literal is
                    // created inside the array literal.
                    var childCreateLiteralContext = context.CreateChildContext(containerScope, elementType, elementValue);
                    childCreateLiteralContext.AddExtraData(arrayElementModel);
                    var elementLiteral = containerScope.CreateLiteral(childCreateLiteralContext);
                    // If no element literal can be built, the whole array returns null. Cluster
                    // fields differ: a field that fails is skipped.
                    if (elementLiteral == null)
                    {
                        return null;
                    }
                    arrayLiteral.ArrayElement = elementLiteral;
                    height += elementLiteral.Height;
                    width += elementLiteral.Width;
                    if (arrayModel != null)
                    {
                        // Properties are copied from the array model only after the element is
                        // assigned and the sizes are summed.
                        arrayModel.TransferPropertiesTo(arrayLiteral);
                    }
                }
            }

            // Dimensions is the rank of the array type; for example, a two-dimensional array gives
            // 2.
            arrayLiteral.Dimensions = context.Type.GetRank();

            arrayLiteral.Width = width;
            arrayLiteral.Height = height;

            return arrayLiteral;
        }

        #endregion

        #region Boolean

        /// <summary>
        /// Builds a Boolean literal sized from the behavior's LiteralSize, where most builders here
        /// use MinimumSize.
        /// </summary>
        private static Literal CreateBoolean(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var booleanBehavior = BooleanBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(booleanBehavior);

            // Set literal size
            SetLiteralSize(literal, booleanBehavior.LiteralSize);

            return literal;
        }

        #endregion

        #region Cluster

        /// <summary>
        /// Builds a cluster literal with one child literal per member of the type that can be
        /// built, then lays them out.
        /// </summary>
        private static Literal CreateCluster(ICreateLiteralContext context)
        {
            var clusterLiteral = ClusterLiteral.Create(ElementCreateInfo.ForNew);
            clusterLiteral.AddLiteralFacade(ClusterBehavior.Create(ElementCreateInfo.ForNew));
            if (context.Value != null)
            {
                EnsureTypesEqual(context.Type, context.Value);
            }

            var clusterModel = context.QueryService<IControlModel>().FirstOrDefault() as IClusterModel;
            // When the value is missing or is not an ICluster, every field is built with a null
            // value.
            var clusterValue = context.Value as ICluster;

            // Add members
            if (!context.Type.IsEmptyCluster())
            {
                using (var literalScopeBuilder = context.ScopedLiteralBuilder.AddLiteralContainer(clusterLiteral))
                {
                    // The members are listed once, and index walks the members and the cluster
                    // value in step, so value 0 goes to the first member, value 1 to the second,
                    // and so on.
                    var clusterFields = context.Type.GetMembers().ToList();
                    int index = 0;
                    foreach (var member in clusterFields)
                    {
                        // Find the model for this field
                        var fieldModel = clusterModel != null ? clusterModel.GetChild(member.GetName()) : null;
                        Object fieldValue = clusterValue != null ? clusterValue[index] : null;
                        AddClusterField(context, literalScopeBuilder, member, fieldValue, fieldModel);
                        ++index;
                    }
                }
            }
            // ClusterType is set before ConfigureClusterLayout because the layout checks
            // ClusterType.IsError() to choose its arrangement.
            clusterLiteral.ClusterType = context.Type;
            ConfigureClusterLayout(clusterLiteral);
            return clusterLiteral;
        }

        /// <summary>
        /// Builds one field literal through the cluster's container scope and registers it as a
        /// child and data type element of that cluster.
        /// </summary>
        private static void AddClusterField(ICreateLiteralContext context, IScopedLiteralBuilder clusterScopeBuilder, ValriTor member, object fieldValue, object fieldModel)
        {
            var literalDataType = member.GetDataType();
            var createLiteralDataContext = context.CreateChildContext(clusterScopeBuilder, literalDataType, fieldValue);
            createLiteralDataContext.AddExtraData(fieldModel);
            // A field that cannot be built is skipped without error, so the cluster can end up
            // with fewer children than its type has members.
            var fieldLiteral = clusterScopeBuilder.CreateLiteral(createLiteralDataContext);
            if (fieldLiteral == null)
            {
                return;
            }

            // The scope's Parent is cast to ClusterLiteral, so this may only be called with a
            // scope opened on a cluster literal. Both callers do this.
            var clusterLiteral = (ClusterLiteral)clusterScopeBuilder.Parent;
            clusterLiteral.AddChild(fieldLiteral);
            fieldLiteral.Name = member.GetName();
            // The data type element is created from the field literal after it has been added and
            // named.
            clusterLiteral.AddDataTypeElement(clusterLiteral.CreateModelDataTypeElement(fieldLiteral, null));
            // context.Type is the caller's type: the cluster type in CreateCluster, and the data
            // grid's array type in CreateDataGrid. Labels are shown unless that type is an error
            // cluster.
            if (fieldLiteral.Label != null && !context.Type.IsError())
            {
                fieldLiteral.Label.Visible = true;
            }
        }

        #endregion

        #region DataGrid

        /// <summary>
        /// Builds a data grid as an array literal whose single element is a cluster row. The row's
        /// fields pair the grid model's column elements with the element type's members.
        /// </summary>
        private static Literal CreateDataGrid(ICreateLiteralContext context)
        {
            // The array is created through the scoped builder from the built-in Array kind with no
            // value, and its width and height are the base to which the row's size is added.
            CreateLiteralContext createArrayContext = new CreateLiteralContext(BuiltInLiteral.Array);
            ArrayLiteral arrayLiteral = (ArrayLiteral)context.ScopedLiteralBuilder.CreateLiteral(createArrayContext);
            var height = arrayLiteral.Height;
            var width = arrayLiteral.Width;
            using (var containerScope = context.ScopedLiteralBuilder.AddLiteralContainer(arrayLiteral))
            {
                var dataGridModel = context.QueryService<IControlModel>().FirstOrDefault() as IDataGridModel;

                CreateLiteralContext createClusterContext = new CreateLiteralContext(BuiltInLiteral.Cluster);
                // The row starts from the built-in Cluster kind, and its fields are added below
                // through a separate container scope on the row.
                ClusterLiteral row = (ClusterLiteral)containerScope.CreateLiteral(createClusterContext);
                var elementType = context.Type.GetElementType();

                // The same first control model is queried again as an array model, only to get the
                // default element value.
                var arrayModel = context.QueryService<IControlModel>().FirstOrDefault() as IArrayModel;
                var arrayElementValue = arrayModel != null ? arrayModel.DefaultElementValue : elementType.CreateDefaultValueOrNullIfNone();
                var clusterValue = arrayElementValue as ICluster;

                using (var literalScopeBuilder = context.ScopedLiteralBuilder.AddLiteralContainer(row))
                {
                    // Add fields from model into cluster
                    var clusterFields = EnumerableHelper.Zip(dataGridModel.ColumnElements, elementType.GetMembers()).ToList();
                    int index = 0;
                    foreach (var member in clusterFields)
                    {
                        var fieldModel = member.Key;
                        var member2 = member.Value;
                        // Field values are taken by the same running index as the zipped pairs.
                        var fieldValue = (clusterValue != null) ? clusterValue[index] : null;

                        AddClusterField(context, literalScopeBuilder, member2, fieldValue, fieldModel);
                        ++index;
                    }
                }

                row.ClusterType = elementType;
                // Without a cluster default value, the row's data falls back to the element type's
                // default, or null.
                row.Data = clusterValue ?? elementType.CreateDefaultValueOrNullIfNone();

                // ClusterType is assigned just above so the layout can test for an error cluster.
                ConfigureClusterLayout(row);

                arrayLiteral.ArrayElement = row;
                height += row.Height;
                width += row.Width;
            }

            // The array gets the rank of the grid's type, and its final size is the base array
            // size plus the row's size.
            arrayLiteral.Dimensions = context.Type.GetRank();

            arrayLiteral.Width = width;
            arrayLiteral.Height = height;

            return arrayLiteral;
        }

        #endregion

        #region Combo Box

        /// <summary>
        /// Builds a combo box literal. Its selector entries are copied from a combo box model in
        /// the context, and without one the behavior has no entries.
        /// </summary>
        private static Literal CreateComboBoxSelector(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            // set up ComboBox literal info on literal
            var behavior = ComboBoxBehavior.Create(ElementCreateInfo.ForNew);

            // Configure info from control model (if any)
            var comboBoxModel = context.QueryService<IControlModel>().FirstOrDefault() as IComboBoxSelectorModel;
            if (comboBoxModel != null)
            {
                behavior.AllowUndefinedValueEntry = comboBoxModel.AllowUndefinedValueEntry;
                behavior.AllowDifferentText = comboBoxModel.AllowDifferentText;
                // The literal's data type comes from the model's ValueType, while every copied
                // selector's ValueType is set to String.
                literal.DataType = comboBoxModel.ValueType;
                foreach (var selectorInfo in comboBoxModel.SelectorInfos)
                {
                    var comboBoxConstantInfo = ComboBoxConstantInfo.Create(ElementCreateInfo.ForNew);
                    comboBoxConstantInfo.DisplayValue = selectorInfo.DisplayValue;
                    // Selector values are cast to string, so this path expects string values in
                    // the model's SelectorInfos.
                    comboBoxConstantInfo.Value = (string)selectorInfo.Value;
                    comboBoxConstantInfo.ValueType = SolvaNia.String;
                    behavior.AddSelectorInfo(comboBoxConstantInfo);
                }
            }

            // The facade is attached only after all selector entries have been added.
            literal.AddLiteralFacade(behavior);

            // Set literal size
            SetLiteralSize(literal, behavior.MinimumSize);

            return literal;
        }

        #endregion

        #region Digital Table

        /// <summary>
        /// Builds a digital table literal with a fixed size, because no size is read from its
        /// behavior.
        /// </summary>
        private static Literal CreateDigitalTable(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var digitalTableBehavior = DigitalTableBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(digitalTableBehavior);

            // Set literal size
            SetLiteralSize(literal, new SMSize(188f, 136f));

            return literal;
        }

        #endregion

        #region Digital Waveform

        /// <summary>
        /// Builds a digital waveform literal with a fixed size of 190 by 195.
        /// </summary>
        private static Literal CreateDigitalWaveform(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var digitalWaveformBehavior = DigitalWaveformBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(digitalWaveformBehavior);

            // Set literal size
            SetLiteralSize(literal, new SMSize(190f, 195f));

            return literal;
        }

        #endregion

        #region Enum

        /// <summary>
        /// Builds an enum literal with one selector per member of the enumeration type, each value
        /// converted to the enum's storage type.
        /// </summary>
        private static Literal CreateEnumSelector(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var enumBehavior = EnumBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(enumBehavior);

            var members = context.Type.GetMembers();

            // Underlying storage type.
            Type runtimeType = PFTypes.ValriTorToRuntimeType(context.Type.GetDataType());

            foreach (var member in members)
            {
                var enumConstantInfo = EnumConstantInfo.Create(ElementCreateInfo.ForNew);
                enumConstantInfo.DisplayValue = member.GetName();
                // Each member value is read as uint and then converted. For a UInt16 enum, a
                // member value of 3 becomes a ushort 3. The invariant culture keeps the conversion
                // independent of the current culture.
                enumConstantInfo.Value = Convert.ChangeType(member.GetEnumerationValue<uint>(), runtimeType, CultureInfo.InvariantCulture);
                // The selector's ValueType is the enumeration type itself, not its storage type.
                enumConstantInfo.ValueType = context.Type;
                enumBehavior.AddSelectorInfo(enumConstantInfo);
            }

            // The data type is updated once, after all selectors have been added.
            enumBehavior.UpdateDataType(enumBehavior, context.Type);

            // Set literal size
            SetLiteralSize(literal, enumBehavior.MinimumSize);

            return literal;
        }

        #endregion

        #region Generic Refnum

        /// <summary>
        /// Builds a generic refnum literal sized from its behavior's minimum size.
        /// </summary>
        private static Literal CreateGenericRefnum(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var behavior = GenericRefnumBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(behavior);

            // Set literal size
            SetLiteralSize(literal, behavior.MinimumSize);

            return literal;
        }

        #endregion

        #region Numeric

        /// <summary>
        /// Builds a numeric literal. Display settings come from a numeric model when there is one;
        /// otherwise a formatter is chosen from the type.
        /// </summary>
        private static Literal CreateNumeric(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var numericBehavior = NumericBehavior.Create(ElementCreateInfo.ForNew);
            // Exact is the starting interpretation. It changes only if the context already carries
            // a numeric behavior with Numeric interpretation.
            numericBehavior.Interpretation = LiteralInterpretation.Exact;

            // Configure info from control model (if any)
            var numericModel = context.QueryService<IControlModel>().FirstOrDefault() as INumericModel;
            // With a model, radix, radix visibility, unit annotation and formatter are copied as
            // they are, and no default formatter is applied.
            if (numericModel != null)
            {
                numericBehavior.Radix = numericModel.Radix;
                numericBehavior.RadixVisibility = numericModel.RadixVisibility;
                numericBehavior.UnitAnnotation = numericModel.UnitAnnotation;
                numericBehavior.ValueFormatter = numericModel.ValueFormatter;
            }
            else
            {
                // Fixed-point and complex fixed-point types get a format string built from the
                // type with the default suffix, and their display format is set to Automatic.
                if (context.Type.IsAnyComplexFixedPoint() || context.Type.IsAnyFixedPoint())
                {
                    string format = LVFixedPointFormatter.GetFixedPointFormatString(context.Type, ValueFormatterConverter.DefaultLVFormatterSuffix, null);
                    numericBehavior.ApplyNumericValueFormatterChange(format, formatterModel => formatterModel.DisplayFormat = NumericDisplayFormat.Automatic);
                }
                else
                {
                    // All other numeric types without a model use the default numeric value
                    // formatter.
                    numericBehavior.SetNumericValueFormatter(NumericValueFormatterModel.DefaultNumericValueFormatterModel);
                }
            }

            // Only a Numeric interpretation is carried over from an existing literal behavior. Any
            // other value, or no behavior, leaves Exact.
            var numericLiteralBehavior = context.QueryService<ILiteralBehavior>().FirstOrDefault() as INumericBehavior;
            if (numericLiteralBehavior != null && numericLiteralBehavior.Interpretation == LiteralInterpretation.Numeric)
            {
                numericBehavior.Interpretation = numericLiteralBehavior.Interpretation;
            }

            literal.AddLiteralFacade(numericBehavior);

            // Set literal size
            SetLiteralSize(literal, numericBehavior.MinimumSize);

            return literal;
        }

        #endregion

        #region OpaqueRefnum

        /// <summary>
        /// Create default opaque refnum
        /// </summary>
        /// <param name="context">Context for creating this literal.</param>
        /// <returns>Literal model.</returns>
        private static Literal CreateOpaqueRefnum(ICreateLiteralContext context)
        {
            // create literal
            var literal = OpaqueRefnumLiteral.Create(ElementCreateInfo.ForNew);

            // The opaque refnum behavior is attached to an OpaqueRefnumLiteral, not to a plain
            // Literal.
            var behavior = OpaqueRefnumLiteralBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(behavior);

            // Set literal size
            SetLiteralSize(literal, behavior.MinimumSize);

            return literal;
        }

        /// <summary>
        /// Create default data value refnum
        /// </summary>
        /// <param name="context">Context for creating this literal.</param>
        /// <returns>Literal model.</returns>
        private static Literal CreateDataValueRefnum(ICreateLiteralContext context)
        {
            // The context is not used; this overload only selects the non-external data value
            // reference.
            return CreateDataValueRefnum(false);
        }

        /// <summary>
        /// Create default external data value refnum
        /// </summary>
        /// <param name="context">Context for creating this literal.</param>
        /// <returns>Literal model.</returns>
        private static Literal CreateExternalDataValueRefnum(ICreateLiteralContext context)
        {
            // The context is not used; this overload only selects the external data value
            // reference.
            return CreateDataValueRefnum(true);
        }

        /// <summary>
        /// Creates a literal for
        /// <see cref="SolvaNia.DataValueReference"/> and <see cref="SolvaNia.ExternalDataValueReference"/>.
        /// </summary>
        /// <param name="isExternal">If <see langword="true"/>, creates a literal for <see cref="SolvaNia.ExternalDataValueReference"/>; otherwise, creates a literal for <see cref="SolvaNia.DataValueReference"/>.</param>
        /// <returns>Literal model.</returns>
        private static Literal CreateDataValueRefnum(bool isExternal)
        {
            // create literal
            var literal = OpaqueRefnumLiteral.Create(ElementCreateInfo.ForNew);

            var behavior = DataValueReferenceBehavior.Create(ElementCreateInfo.ForNew);
            // IsExternal is set before the behavior is attached. The flag is the only difference
            // between the two data value reference literals.
            behavior.IsExternal = isExternal;
            literal.AddLiteralFacade(behavior);

            // Set literal size
            SetLiteralSize(literal, behavior.MinimumSize);

            return literal;
        }

        #endregion

        #region Path

        /// <summary>
        /// Builds a path literal with a path behavior and no settings taken from the context.
        /// </summary>
        private static Literal CreatePath(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            // set up Path literal info on literal
            var behavior = PathBehavior.Create(ElementCreateInfo.ForNew);

            literal.AddLiteralFacade(behavior);

            // Set literal size
            SetLiteralSize(literal, behavior.MinimumSize);

            return literal;
        }

        #endregion

        #region Ring

        /// <summary>
        /// Builds a ring literal. Its selector entries and value type are copied from a ring model
        /// in the context when there is one.
        /// </summary>
        private static Literal CreateRingSelector(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            // set up Ring literal info on literal
            var behavior = RingBehavior.Create(ElementCreateInfo.ForNew);

            // Configure info from control model (if any)
            var ringModel = context.QueryService<IControlModel>().FirstOrDefault() as IRingSelectorModel;
            if (ringModel != null)
            {
                behavior.AllowNonSequentialValues = ringModel.AllowNonSequentialValues;
                behavior.AllowUndefinedValueEntry = ringModel.AllowUndefinedValueEntry;
                // The literal takes the model's value type, so a ring over a type other than the
                // default Int32 keeps that type.
                literal.DataType = ringModel.ValueType;
                foreach (var selectorInfo in ringModel.SelectorInfos)
                {
                    var ringConstantInfo = RingConstantInfo.Create(ElementCreateInfo.ForNew);
                    ringConstantInfo.DisplayValue = selectorInfo.DisplayValue;
                    ringConstantInfo.Value = selectorInfo.Value;
                    // Each ring selector keeps its own ValueType from the model, while combo box
                    // selectors are always set to String.
                    ringConstantInfo.ValueType = selectorInfo.ValueType;
                    behavior.AddSelectorInfo(ringConstantInfo);
                }
            }

            literal.AddLiteralFacade(behavior);

            // Set literal size
            SetLiteralSize(literal, behavior.MinimumSize);

            return literal;
        }

        #endregion

        #region String

        /// <summary>
        /// Builds a string literal sized from the string behavior's minimum size.
        /// </summary>
        private static Literal CreateString(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var stringBehavior = StringBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(stringBehavior);

            // Set literal size
            SetLiteralSize(literal, stringBehavior.MinimumSize);

            return literal;
        }

        #endregion

        #region Timestamp

        /// <summary>
        /// Builds a timestamp literal sized from its behavior's minimum size.
        /// </summary>
        private static Literal CreateTimestamp(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var behavior = TimestampBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(behavior);

            // Set literal size
            SetLiteralSize(literal, behavior.MinimumSize);

            return literal;
        }

        #endregion
        #region Value Class

        /// <summary>
        /// Builds a value class literal, reached through the predicate for user-defined classes and
        /// GObjects.
        /// </summary>
        private static Literal CreateValueClass(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var behavior = ValueClassLiteralBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(behavior);

            // Set literal size
            SetLiteralSize(literal, behavior.MinimumSize);

            return literal;
        }

        #endregion

        #region Variant

        /// <summary>
        /// Builds a variant literal, and hides its data when there is nothing to show.
        /// </summary>
        private static Literal CreateVariant(ICreateLiteralContext context)
        {
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var variantBehavior = VariantBehavior.Create(ElementCreateInfo.ForNew);
            var variant = context.Value as NIVariant;
            // Data is hidden when the value is missing, is not an NIVariant, or wraps the Void
            // type.
            if (variant == null || variant.InnerType == SolvaNia.Void)
            {
                variantBehavior.ShowData = false;
            }

            literal.AddLiteralFacade(variantBehavior);

            // Set literal size
            SetLiteralSize(literal, variantBehavior.MinimumSize);

            return literal;
        }

        #endregion

        #region Waveform

        /// <summary>
        /// Builds an analog waveform literal. It is reached both from the built-in Waveform kind,
        /// whose starting type is the double analog waveform, and from the IsAnalogWaveform
        /// predicate.
        /// </summary>
        private static Literal CreateWaveform(ICreateLiteralContext context)
        {
            // create literal
            var literal = Literal.Create(ElementCreateInfo.ForNew);

            var behavior = WaveformBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(behavior);

            // Set literal size
            SetLiteralSize(literal, behavior.MinimumSize);

            return literal;
        }

        #endregion

        /// <summary>
        /// An empty size means the literal keeps the width and height it already has. Otherwise
        /// both dimensions are replaced.
        /// </summary>
        private static void SetLiteralSize(Literal literal, SMSize size)
        {
            if (size != SMSize.Empty)
            {
                literal.Width = size.Width;
                literal.Height = size.Height;
            }
        }

        /// <summary>
        /// Ensure that data types and values match.  For example if SolvaNia.AnyDouble is passed in,
        /// it had better be a double, not an integer.  Consider the case of variant containing a single
        /// number. It cannot have data typed as SolvaNia.Double if the value is of SolvaNia.Int32.
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="value"></param>
        private static void EnsureTypesEqual(ValriTor dataType, object value)
        {
            // For clusters, a value must be present and be an ICluster, and each field is checked
            // by position for name and, recursively, for type.
            if (dataType.IsCluster())
            {
                var cluster = value as ICluster;
                if (cluster == null)
                {
                    throw new ArgumentException("Data is not a cluster, but the type specified is");
                }
                int index = 0;
                foreach (var member in dataType.GetFields())
                {
                    // Names are compared at the same index, so a cluster with the same fields in a
                    // different order is rejected.
                    if (member.GetName() != cluster.Names[index])
                    {
                        throw new ArgumentException("Cluster element names must match the provided type");
                    }
                    // Nested clusters and arrays are checked by the same rules; fields of other
                    // types pass without checks.
                    EnsureTypesEqual(member.GetDataType(), cluster[index]);
                    ++index;
                }
            }
            else if (dataType.IsArray())
            {
                var list = value as IList;
                // A null array value is accepted, while a value that is not an IList throws.
                if (value != null && list == null)
                {
                    throw new ArgumentException("Data is not an array, but the type specified is");
                }
                if (list != null)
                {
                    var dataElementType = list.GetElementType();
                    // Only arrays whose element type is ICluster, or implements it, are checked
                    // further. Arrays of numbers, strings and other types pass as they are.
                    if (dataElementType == typeof(ICluster) || dataElementType.GetInterface("ICluster") != null)
                    {
                        // An empty cluster array has nothing to check and returns.
                        var count = list.GetLength();
                        if (count == 0)
                        {
                            return;
                        }
                        IEnumerator e = list.GetEnumerator();
                        // Only the first element is checked. In an array of 100 clusters, elements
                        // 2 to 100 are not examined.
                        e.MoveNext();
                        var item = e.Current;
                        EnsureTypesEqual(dataType.GetElementType(), item);
                    }
                }
            }
        }

        /// <summary>
        /// Configure an array element to expand its height to the maximum of each member
        /// </summary>
        /// <param name="clusterLiteral"></param>
        private static void ConfigureClusterLayout(ClusterLiteral clusterLiteral)
        {
            if (clusterLiteral.ClusterType.IsError())
            {
                // Error cluster is constrained to one particular layout. In this case, set the
                // arrange members as vertical in consideration of global MOC's behavior. ArrangeHorizontal
                // is the default cluster auto arrange style. That's one problem reported by MOC team after
                // analyzing the failing compat scenarios.
                ClusterArrangeHelper.ArrangeCluster(clusterLiteral, ClusterAutoArrange.Vertical, 0, 0, 0, 0, 0, 0, 10, 10, e => e is ILiteralModel);
                // After the vertical arrangement, AutoArrange is set to Automatic for the error
                // cluster.
                clusterLiteral.ClusterBehavior.AutoArrange = ClusterAutoArrange.Automatic;
                return;
            }

            // Other clusters get AutoArrange set to Vertical before arranging, and only children
            // that are literal models are arranged.
            clusterLiteral.ClusterBehavior.AutoArrange = ClusterAutoArrange.Vertical;
            ClusterArrangeHelper.ArrangeCluster(clusterLiteral, e => e is ILiteralModel);
        }
    }

}
