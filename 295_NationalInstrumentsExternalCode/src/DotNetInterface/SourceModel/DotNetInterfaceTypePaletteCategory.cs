/*
 * Builds the palette category for one .NET type, filling it with a constant, a terminal, a
 * subcategory of supported properties and entries for the type's constructors and methods. Each
 * constructor registers the category's UniqueId with a DotNetContextPaletteItemsProvider taken
 * from the composition host, and ClearPaletteElements undoes that registration.
 * PopulatePaletteAsync runs CreatePaletteElementsForTypeAsync as a background activity, which adds
 * the leaves in a fixed order: constant, terminal, properties, then methods and constructors.
 * Every leaf carries a merge script, built from a literal, a data accessor, a property node or an
 * entry point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using PropertyNode = NationalInstruments.MocCommon.SourceModel.PropertyNode;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    internal class DotNetInterfaceTypePaletteCategory : DotNetInterfacePaletteCategory
    {
        /// <summary>
        /// Icon for the category itself; it is static because the base constructor call needs it
        /// before any instance field exists.
        /// </summary>
        private static readonly string _dotNetInterfaceTypeCategoryIconPath = ResourceHelpers.MakeResourceString(typeof (ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceTypePaletteCategory_40x40.xml");
        /// <summary>
        /// A value type always has an implicit parameterless constructor that reflection does not
        /// list, so GetPaletteItemsCount adds one entry for it.
        /// </summary>
        private static readonly int _implicitValueTypeConstructorCount = 1;
        /// <summary>
        /// Counts the type constant and type terminal leaves that every type category gets besides
        /// its members.
        /// </summary>
        private static readonly int _constantAndControlCount = 2;
        /// <summary>
        /// Icon paths for each kind of leaf and subcategory; AddEntryPointPaletteItem picks the
        /// static or instance method icon per entry point.
        /// </summary>
        private readonly string _dotNetInterfaceTypeStaticMethodPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof (ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceStaticMethodPaletteElement_40x40.xml");
        private readonly string _dotNetInterfaceTypeMethodPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof (ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceMethodPaletteElement_40x40.xml");
        private readonly string _dotNetInterfaceTypeMethodPaletteCategoryIconPath = ResourceHelpers.MakeResourceString(typeof (ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceMethodPaletteCategory_40x40.xml");
        private readonly string _dotNetInterfaceTypePropertyPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof (ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfacePropertyPaletteElement_40x40.xml");
        private readonly string _dotNetInterfaceTypePropertyPaletteCategoryIconPath = ResourceHelpers.MakeResourceString(typeof (ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfacePropertyPaletteCategory_40x40.xml");
        private readonly string _dotNetInterfaceTypeConstructorPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof (ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceConstructorPaletteElement_40x40.xml");
        private readonly string _dotNetInterfaceTypeRefnumConstantPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof (ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceTypeRefnumConstantPaletteElement_40x40.xml");
        private readonly string _dotNetInterfaceTypeTerminalPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof (ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceTypeTerminalPaletteElement_40x40.xml");

        public DotNetInterfaceTypePaletteCategory(
          string name,
          string uniqueId,
          string paletteIdentifier,
          double weight,
          DotNetTypeModel dotNetTypeModel)
          : base(name, DotNetInterfaceTypePaletteCategory._dotNetInterfaceTypeCategoryIconPath, uniqueId, paletteIdentifier, weight)
        {
            this.Collapsible = false;
            this.DefaultPaletteViewStyleForDocked = PaletteViewStyle.Tree;
            this.DefaultPaletteViewStyleForContext = PaletteViewStyle.Tree;
            this.DotNetValriTor = dotNetTypeModel.DotNetValriTor;
            // The provider is resolved with this instance's DotNetValriTor, so DotNetValriTor must be
            // assigned first; reordering these lines would query with the default type.
            this.DotNetContextPaletteItemsProvider = this.GetDotNetContextPaletteItemsProvider(((Element) dotNetTypeModel).Host);
            // Registers this category with the shared provider; ClearPaletteElements removes the
            // same UniqueId, so the two must stay paired.
            this.DotNetContextPaletteItemsProvider.AddPaletteUniqueId(this.UniqueId);
        }

        public DotNetInterfaceTypePaletteCategory(
          string name,
          string uniqueId,
          string paletteIdentifier,
          double weight,
          ValriTor dotNetValriTor,
          ICompositionHost host)
          : base(name, DotNetInterfaceTypePaletteCategory._dotNetInterfaceTypeCategoryIconPath, uniqueId, paletteIdentifier, weight)
        {
            this.Collapsible = false;
            this.DefaultPaletteViewStyleForDocked = PaletteViewStyle.Tree;
            this.DefaultPaletteViewStyleForContext = PaletteViewStyle.Tree;
            this.DotNetValriTor = dotNetValriTor;
            // As in the other constructor, DotNetValriTor is set first because the provider lookup
            // queries by it. First throws if the host offers no DotNetContextPaletteItemsProvider.
            this.DotNetContextPaletteItemsProvider = this.GetDotNetContextPaletteItemsProvider(host);
            this.DotNetContextPaletteItemsProvider.AddPaletteUniqueId(this.UniqueId);
        }

        /// <summary>
        /// The type descriptor that drives the provider lookup, the literal built for the type
        /// constant and the data accessor merge script.
        /// </summary>
        internal ValriTor DotNetValriTor { get; set; }

        protected DotNetContextPaletteItemsProvider DotNetContextPaletteItemsProvider { get; private set; }

        /// <summary>
        /// Left empty, so components added to or removed from the model do not change this
        /// category's contents through these callbacks.
        /// </summary>
        public override void ComponentAdded(
          Element owner,
          Element newComponent,
          int insertedAtIndex,
          TransactionItem transactionItem)
        {
        }

        public override void ComponentRemoved(
          Element owner,
          Element oldComponent,
          TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Any source model that is not a DotNetTypeModel yields an already completed task and adds
        /// nothing.
        /// </summary>
        protected internal override Task PopulatePaletteAsync(Element sourceModel)
        {
            DotNetTypeModel dotNetTypeModel = sourceModel as DotNetTypeModel;
            if (dotNetTypeModel == null)
                return AsyncHelpers.CompletedTask;
            return this.RunBackgroundPaletteCreationActivityAsync(((Element) dotNetTypeModel).Host, "Create type palettes", (Func<Task>) (() => this.CreatePaletteElementsForTypeAsync(dotNetTypeModel)));
        }

        protected internal override void ClearPaletteElements()
        {
            // Unregisters before dropping the reference, because RemovePaletteUniqueId needs the
            // provider that the constructor registered with.
            this.DotNetContextPaletteItemsProvider.RemovePaletteUniqueId(this.UniqueId);
            this.DotNetContextPaletteItemsProvider = (DotNetContextPaletteItemsProvider) null;
            this.ClearElements();
        }

        /// <summary>
        /// Returns 0 for a null type. For example, a value type with 3 supported methods, 2
        /// supported constructors and 4 supported properties gives 3 + 2 + 1 + 4 + 2 = 12.
        /// </summary>
        internal static int GetPaletteItemsCount(Type dotNetType)
        {
            if (dotNetType == (Type) null)
                return 0;
            int count = DotNetReflector.GetAllSupportedMethodsForType(dotNetType).Count<MethodInfo>() + DotNetReflector.GetAllSupportedConstructorsForType(dotNetType).Count<ConstructorInfo>();
            if (dotNetType.IsValueType)
                count += DotNetInterfaceTypePaletteCategory._implicitValueTypeConstructorCount;
            return count + DotNetReflector.GetAllSupportedPropertiesForType(dotNetType).Count<PropertyInfo>() + DotNetInterfaceTypePaletteCategory._constantAndControlCount;
        }

        /// <summary>
        /// Keeps only the text after the last dot, so "System.Collections.ArrayList" becomes
        /// "ArrayList"; a name without a dot is returned whole.
        /// </summary>
        internal static string GetTypePaletteCategoryDisplayName(ValriTor dotNetValriTor)
        {
            return Enumerable.Last<string>((IEnumerable<string>) dotNetValriTor.GetUserDefinedName().Split('.'));
        }

        /// <summary>
        /// The constant is awaited before the other leaves are added because its merge script comes
        /// from an async literal build; the category's Display text names both the constant and the
        /// terminal.
        /// </summary>
        internal async Task CreatePaletteElementsForTypeAsync(DotNetTypeModel dotNetTypeModel)
        {
            if (dotNetTypeModel != null)
            {
                await this.AddTypeConstantPaletteElementLeafAsync(((Element) dotNetTypeModel).Host, this.Display);
                this.AddTypeTerminalPaletteElementLeaf(((Element) dotNetTypeModel).Host, this.Display);
                this.AddTypePropertiesToPalette(dotNetTypeModel);
                this.AddMethodsAndConstructorsToPalette(dotNetTypeModel);
            }
        }

        private string GetImagePathForTypeRefnumConstant()
        {
            return this._dotNetInterfaceTypeRefnumConstantPaletteElementIconPath;
        }

        private void AddMethodsAndConstructorsToPalette(DotNetTypeModel dotNetType)
        {
            // With no scoping envoy or no components, the method subcategory is never created.
            Envoy typeNameScopingEnvoy = dotNetType.TypeNameScopingEnvoy;
            if (typeNameScopingEnvoy == null)
                return;
            IEnumerable<Element> components = ((Element) typeNameScopingEnvoy).Components;
            if (components == null)
                return;
            // Methods go into this subcategory, while constructors are added directly under the
            // type category by AddEntryPointPaletteItem.
            PaletteElementCategory paletteCategory = CreateAndAddPaletteCategory((PaletteElementCategory) this, DotNetInterfaceCategoryDescriptions.DotNetInterfaceTypePaletteCategory_MethodLabel, this._dotNetInterfaceTypeMethodPaletteCategoryIconPath, 0.4);
            foreach (Element element in components)
            {
                // Each component is cast to Envoy, and AddEntryPointPaletteItem reads its
                // ReferenceDefinition as a DotNetEntryPoint.
                Envoy envoy = element as Envoy;
                this.AddEntryPointPaletteItem(paletteCategory, envoy);
            }
        }

        private void AddEntryPointPaletteItem(
          PaletteElementCategory methodCategory,
          Envoy envoy)
        {
            DotNetEntryPoint referenceDefinition = (DotNetEntryPoint) envoy.ReferenceDefinition;
            if (referenceDefinition.IsConstructor)
            {
                // A constructor that has no overloads is shown under the bare type name; with
                // overloads, the generated entry point name tells them apart.
                string displayName = this.IsEntryPointOverloaded(referenceDefinition) ? DotNetInterfacePaletteDisplayGenerator.GetEntryPointDisplayName(referenceDefinition) : referenceDefinition.TypeModel.DotNetTypeName;
                // The unique id joins the category id with the last segment of the envoy's name,
                // so overloads with distinct envoy names get distinct ids.
                string uniqueId = DotNetInterfacePaletteUtilities.GetUniqueId(this.UniqueId, ((QualifiedName) envoy.Name).Last);
                CreateAndAddEntryPointPaletteElementLeaf((PaletteElementCategory) this, referenceDefinition, displayName, this._dotNetInterfaceTypeConstructorPaletteElementIconPath, uniqueId, 0.5);
            }
            else
            {
                // A method follows the same rule: overloaded methods get the generated display
                // name, others their user-facing name.
                string displayName = this.IsEntryPointOverloaded(referenceDefinition) ? DotNetInterfacePaletteDisplayGenerator.GetEntryPointDisplayName(referenceDefinition) : referenceDefinition.UserFacingName;
                string uniqueId = DotNetInterfacePaletteUtilities.GetUniqueId(this.UniqueId, ((QualifiedName) envoy.Name).Last);
                // Static methods get their own icon so they can be told apart from instance
                // methods in the palette.
                string imageResourcePath = referenceDefinition.IsStatic ? this._dotNetInterfaceTypeStaticMethodPaletteElementIconPath : this._dotNetInterfaceTypeMethodPaletteElementIconPath;
                CreateAndAddEntryPointPaletteElementLeaf((PaletteElementCategory) methodCategory, referenceDefinition, displayName, imageResourcePath, uniqueId, 0.5);
            }
        }

        /// <summary>
        /// When the literal has no label yet, one is created and hidden, so the name is stored on
        /// the literal without being drawn.
        /// </summary>
        private static void AddLabelTextToLiteralLabel(Literal literal, string labelText)
        {
            if (((Node) literal).Label == null)
            {
                ((Node) literal).CreateLabel();
                ((DiagramDecoration) ((Node) literal).Label).Visible = false;
            }
            ((DiagramText) ((Node) literal).Label).Text = labelText;
        }

        private async Task AddTypeConstantPaletteElementLeafAsync(ICompositionHost host, string name)
        {
            // The display text is formatted with the invariant culture from the resource format
            // string and the category name.
            string display = string.Format((IFormatProvider) CultureInfo.InvariantCulture, DotNetInterfaceCategoryDescriptions.DotNetInterfaceTypePaletteCategory_PaletteElement_TypeConstant_Format, (object) name);
            string mergeScriptForElementAsync = await this.CreateMergeScriptForElementAsync(host, name);
            // The unique id ends in "Constant", giving each type category one constant leaf.
            CreateAndAddPaletteElementLeaf((PaletteElementCategory) this, display, this.GetImagePathForTypeRefnumConstant(), mergeScriptForElementAsync, DotNetInterfacePaletteUtilities.GetUniqueId(((PaletteElement) this).UniqueId, "Constant"), 0.6);
        }

        private async Task<string> CreateMergeScriptForElementAsync(ICompositionHost host, string name)
        {
            // The literal is built for DotNetValriTor with no scope, and the callback writes the
            // name into its label before the script is taken.
            return (await LiteralBuilder.GetLiteralBuilder(host).CreateLiteralAsync((ICreateLiteralContext) new CreateLiteralContext((IQualifiedScope) null, this.DotNetValriTor), (Action<Literal>) (literal => DotNetInterfaceTypePaletteCategory.AddLabelTextToLiteralLabel(literal, name)))).Script;
        }

        private void AddTypeTerminalPaletteElementLeaf(ICompositionHost host, string name)
        {
            string display = string.Format((IFormatProvider) CultureInfo.InvariantCulture, DotNetInterfaceCategoryDescriptions.DotNetInterfaceTypePaletteCategory_PaletteElement_TypeTerminal_Format, (object) name);
            string dataAccessorMergeScript = this.CreateTypeDataAccessorMergeScript(host, name);
            // The unique id ends in "Terminal", matching the "Constant" id scheme of the constant
            // leaf.
            CreateAndAddPaletteElementLeaf((PaletteElementCategory) this, display, this._dotNetInterfaceTypeTerminalPaletteElementIconPath, dataAccessorMergeScript, DotNetInterfacePaletteUtilities.GetUniqueId(this.UniqueId, "Terminal"), 0.7);
        }

        private void AddTypePropertiesToPalette(DotNetTypeModel dotNetTypeModel)
        {
            // Types that are not composite get no Properties subcategory at all.
            if (!dotNetTypeModel.DotNetValriTor.IsComposite())
                return;
            IEnumerable<ValriTor> properties = dotNetTypeModel.DotNetValriTor.GetProperties();
            if (properties == null)
                return;
            // The subcategory is created before filtering, so it can remain empty when no property
            // has a supported data type.
            PaletteElementCategory paletteCategory = CreateAndAddPaletteCategory((PaletteElementCategory) this, DotNetInterfaceCategoryDescriptions.DotNetInterfaceTypePaletteCategory_PropertiesLabel, this._dotNetInterfaceTypePropertyPaletteCategoryIconPath, 0.3);
            // One property node is reused for every property; SetProperty changes it and the merge
            // script is taken right away, so each leaf captures its own property before the next
            // iteration overwrites it.
            PropertyNode propertyNode = DotNetInterfaceTypePaletteCategory.CreatePropertyNode(dotNetTypeModel.DotNetValriTor, ((Element) dotNetTypeModel).Host);
            foreach (ValriTor propertyInfo in properties)
            {
                ValriTor dataType = propertyInfo.GetDataType();
                // Properties whose data type the property node filter does not support get no
                // leaf.
                if (DotNetPropertyNodeFilter.Instance.IsDataTypeSupported(dataType))
                {
                    string propertyName = propertyInfo.GetUserDefinedName();
                    // The property's user-defined name serves as both the leaf's label and the
                    // suffix of its unique id.
                    string uniqueId = DotNetInterfacePaletteUtilities.GetUniqueId(this.UniqueId, propertyName);
                    DotNetInterfaceTypePaletteCategory.SetProperty(propertyNode, propertyName);
                    string mergeScriptForElement = this.GetMergeScriptForElement(((Element) dotNetTypeModel).Host, (Element) propertyNode);
                    CreateAndAddPaletteElementLeaf((PaletteElementCategory) paletteCategory, propertyName, this._dotNetInterfaceTypePropertyPaletteElementIconPath, mergeScriptForElement, uniqueId, 0.5);
                }
            }
        }

        private string CreateTypeDataAccessorMergeScript(ICompositionHost host, string name)
        {
            // The data accessor script comes from the host's shared
            // DotNetTypeDataAccessorMergeScriptCreator, using this category's type and name.
            return host.GetSharedExportedValue<DotNetTypeDataAccessorMergeScriptCreator>().CreateMergeScriptForTypeDataAccessor(this.DotNetValriTor, name);
        }

        private static PropertyNode CreatePropertyNode(
          ValriTor dotNetType,
          ICompositionHost host)
        {
            PropertyNode propertyNode = PropertyNode.Create((IElementCreateInfo) new ElementCreateInfo(host));
            propertyNode.InstanceDataType = dotNetType;
            // Static types get a node of the shared (static) properties, all others a node wired to an instance.
            propertyNode.Mode = dotNetType.IsStatic() ? PropertyNodeMode.Value : PropertyNodeMode.Reference;
            return propertyNode;
        }

        private static void SetProperty(PropertyNode propertyNode, string propertyName)
        {
            // Matches on the property path's string form; if no path matches, FirstOrDefault
            // yields null and the terminal is left with no property.
            PropertyItem propertyItem = Enumerable.FirstOrDefault<PropertyItem>(propertyNode.Properties, (Func<PropertyItem, bool>) (p => ((object) p.Path).ToString() == propertyName));
            // Only the first terminal in semantic order is set, so the node describes a single
            // property; First throws if the node has no terminals.
            Enumerable.First<PropertyItemTerminal>(propertyNode.PropertyItemTerminalsInSemanticOrder).Property = propertyItem;
        }

        private string GetMergeScriptForElement(ICompositionHost host, Element element)
        {
            // Serializes one element into a merge script string that the palette leaf stores and
            // replays when the item is dropped.
            MergeScriptBuilder mergeScriptBuilder = new MergeScriptBuilder(host);
            mergeScriptBuilder.AddElement(new MergeElementInfo(element));
            return mergeScriptBuilder.CreateResult(false).Script;
        }

        private bool IsEntryPointOverloaded(DotNetEntryPoint entryPoint)
        {
            // A constructor counts as overloaded when the type has more than one supported
            // constructor; a method only when another supported method shares its Symbol, e.g. two
            // "ToString" overloads give a count of 2.
            if (entryPoint.IsConstructor)
                return EnumerableHelper.HasMoreThan<ConstructorInfo>(DotNetReflector.GetAllSupportedConstructorsForType(entryPoint.TypeModel.DotNetType), 1);
            return DotNetReflector.GetAllSupportedMethodsForType(entryPoint.TypeModel.DotNetType).Count<MethodInfo>((Func<MethodInfo, bool>) (m => m.Name == entryPoint.Symbol)) > 1;
        }

        private DotNetContextPaletteItemsProvider GetDotNetContextPaletteItemsProvider(
          ICompositionHost host)
        {
            // Queries the diagram UI resources for every IContextPaletteItemsProvider registered
            // for this type with no element, then keeps the first one that is a
            // DotNetContextPaletteItemsProvider.
            return Enumerable.First<DotNetContextPaletteItemsProvider>(Enumerable.OfType<DotNetContextPaletteItemsProvider>((IEnumerable) host.GetSharedExportedValue<StockDiagramUIResources>().QueryTypeService<IContextPaletteItemsProvider>((Element) null, this.DotNetValriTor)));
        }
    }
}
