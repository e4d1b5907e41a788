/*
 * Builds the palette contents for a single .NET type: a type constant leaf, a type terminal leaf,
 * a Properties group, a Methods group, and constructor leaves placed directly under the type.
 * PopulatePaletteAsync schedules CreatePaletteElementsForType as a background activity. Each
 * leaf's target is a merge script, produced either by serializing a temporary element or by a
 * shared type-data-accessor script creator. Construction registers this category's UniqueId with
 * the .NET context palette items provider and ClearPaletteElements removes it, so every instance
 * must be cleared before it is dropped.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.Design
{
    internal sealed class DotNetInterfaceTypePaletteCategory : DotNetInterfacePaletteCategory
    {

        // Constants
        private const string TypeMethodsPaletteCategory = "Methods";
        /// <summary>
        /// Group names are also used, combined with UniqueId, to form the groups' unique ids.
        /// </summary>
        private const string TypePropertiesPaletteCategory = "Properties";

        // Variables
        private readonly ValriTor _dotNetValriTor;
        /// <summary>
        /// Instance fields are computed again for each type category; only the category icon is
        /// static, because the base constructor call needs it.
        /// </summary>
        private readonly string _dotNetInterfaceTypeStaticMethodPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceStaticMethodPaletteElement_40x40.xml");
        private readonly string _dotNetInterfaceTypeMethodPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceMethodPaletteElement_40x40.xml");
        private readonly string _dotNetInterfaceTypeMethodPaletteCategoryIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceMethodPaletteCategory_40x40.xml");
        private readonly string _dotNetInterfaceTypePropertyPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfacePropertyPaletteElement_40x40.xml");
        private readonly string _dotNetInterfaceTypePropertyPaletteCategoryIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfacePropertyPaletteCategory_40x40.xml");
        private readonly string _dotNetInterfaceTypeConstructorPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceConstructorPaletteElement_40x40.xml");
        private readonly string _dotNetInterfaceTypeConstantPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceTypeConstantPaletteElement_40x40.xml");
        private readonly string _dotNetInterfaceTypeTerminalPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceTypeTerminalPaletteElement_40x40.xml");
        private static readonly string _dotNetInterfaceTypeCategoryIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceTypePaletteCategory_40x40.xml");

        #region Contructor
        public DotNetInterfaceTypePaletteCategory(string name, string uniqueId, string paletteIdentifier, double weight, DotNetTypeModel dotNetTypeModel)
           : base(name, _dotNetInterfaceTypeCategoryIconPath, uniqueId, paletteIdentifier, weight)
        {
            Collapsible = false;
            DefaultPaletteViewStyleForDocked = PaletteViewStyle.WithIconAndName;
            DefaultPaletteViewStyleForContext = PaletteViewStyle.WithIconAndName;
            _dotNetValriTor = dotNetTypeModel.DotNetValriTor;
            // This registration is undone only in ClearPaletteElements.
            AddPaletteUniqueIdToContextPaletteItemsProvider(dotNetTypeModel.Host);
        }
        #endregion Constructor

        #region Public methods

        /// <summary>
        /// This class never adds itself as an observer, so neither callback is reached through it.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // No need to handle since no envoys are tied to theses components
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // No need to handle since no envoys are tied to theses components
        }

        protected internal override Task PopulatePaletteAsync(Element sourceModel)
        {
            var dotNetTypeModel = sourceModel as DotNetTypeModel;
            if (dotNetTypeModel == null)
            {
                return AsyncHelpers.CompletedTask;
            }
            // Runs on a low-priority scheduled activity; the returned task is what the namespace
            // category waits on with WhenAll.
            return RunBackgroundPaletteCreationActivity(
                dotNetTypeModel.Host,
                "Create type palettes",
                () => CreatePaletteElementsForType(dotNetTypeModel));
        }

        protected internal override void ClearPaletteElements()
        {
            // Uses the host of the palette this category belongs to, rather than the type model's
            // host used at registration.
            RemovePaletteUniqueIdFromContextPaletteItemsProvider(Palette.Host);
            ClearElements();
        }

        #endregion Public methods

        #region Private methods

        private void CreatePaletteElementsForType(DotNetTypeModel dotNetTypeModel)
        {
            if (dotNetTypeModel != null)
            {
                // Display is the short type name given by the namespace category. The weights are
                // properties .3, methods .4, constructors .5, constant .6 and terminal .7.
                AddTypeConstantPaletteElementLeaf(dotNetTypeModel.Host, Display);
                AddTypeTerminalPaletteElementLeaf(dotNetTypeModel.Host, Display);
                AddTypePropertiesToPalette(dotNetTypeModel);
                AddMethodsAndConstructorsToPalette(dotNetTypeModel);
            }
        }

        private void AddMethodsAndConstructorsToPalette(DotNetTypeModel dotNetType)
        {
            var elementRootEnvoy = dotNetType.TypeNameScopingEnvoy;
            // With no scoping envoy or no component list, no Methods group is created; an empty
            // list still creates an empty group.
            if (elementRootEnvoy?.Components == null)
            {
                return;
            }
            var methodsAndConstructorsCategory = CreateAndAddPaletteCategory(this, TypeMethodsPaletteCategory, _dotNetInterfaceTypeMethodPaletteCategoryIconPath, .4);
            foreach (var component in elementRootEnvoy.Components)
            {
                var envoy = component as Envoy;
                AddEntryPointPaletteItem(methodsAndConstructorsCategory, envoy);
            }
        }

        private void AddEntryPointPaletteItem(PaletteElementCategory methodCategory, Envoy envoy)
        {
            // The cast throws unless every component's reference definition is a DotNetEntryPoint.
            var entryPoint = (DotNetEntryPoint)envoy.ReferenceDefinition;
            // Constructors are added to this category itself, not to the Methods group.
            if (entryPoint.IsConstructor)
            {
                // Overloads get a display name generated from the entry point's type so that they
                // can be told apart; a single constructor simply shows the type name.
                var constructorPaletteDisplayName = IsEntryPointOverloaded(entryPoint)
                    ? DotNetInterfacePaletteDisplayGenerator.GetEntryPointDisplayName(entryPoint.EntryPointType)
                    : entryPoint.TypeModel.DotNetTypeName;
                // Ids come from the envoy's last name segment, so overloads keep separate ids as
                // long as their envoy names differ.
                var constructorUniqueId = DotNetInterfacePaletteUtilities.GetUniqueId(UniqueId, envoy.Name.Last);
                CreateAndAddEntryPointPaletteElementLeaf(this, entryPoint, constructorPaletteDisplayName, _dotNetInterfaceTypeConstructorPaletteElementIconPath, constructorUniqueId, .5);
            }
            else
            {
                var methodPaletteDisplayName = IsEntryPointOverloaded(entryPoint)
                    ? DotNetInterfacePaletteDisplayGenerator.GetEntryPointDisplayName(entryPoint.EntryPointType)
                    : entryPoint.UserFacingName;
                var methodUniqueId = DotNetInterfacePaletteUtilities.GetUniqueId(UniqueId, envoy.Name.Last);
                // Static methods get their own icon; they sit in the same Methods group as
                // instance methods.
                var methodIconPath = entryPoint.IsStatic
                    ? _dotNetInterfaceTypeStaticMethodPaletteElementIconPath
                    : _dotNetInterfaceTypeMethodPaletteElementIconPath;
                CreateAndAddEntryPointPaletteElementLeaf(methodCategory, entryPoint, methodPaletteDisplayName, methodIconPath, methodUniqueId, .5);
            }
        }

        private void AddTypeConstantPaletteElementLeaf(ICompositionHost host, string name)
        {
            // For a type shown as "ArrayList" this gives "ArrayList Constant"; the id suffix
            // "Constant" is fixed, so each type has one constant leaf.
            var typeConstantDisplayName = $"{name} {"Constant"}";
            var typeConstantValriTor = CreateTypeConstant();
            // The literal is never placed on a diagram here; it exists only to be serialized into
            // the leaf's merge script.
            var typeConstantMergeScript = GetMergeScriptForElement(host, typeConstantValriTor);
            var typeConstantUniqueId = DotNetInterfacePaletteUtilities.GetUniqueId(UniqueId, "Constant");
            CreateAndAddPaletteElementLeaf(this, typeConstantDisplayName, _dotNetInterfaceTypeConstantPaletteElementIconPath, typeConstantMergeScript, typeConstantUniqueId, .6);
        }

        private void AddTypeTerminalPaletteElementLeaf(ICompositionHost host, string name)
        {
            var terminalDisplayName = $"{name} {"Terminal"}";
            var mergeScript = CreateTypeDataAccessorMergeScript(host, name);
            var terminalUniqueId = DotNetInterfacePaletteUtilities.GetUniqueId(UniqueId, "Terminal");
            CreateAndAddPaletteElementLeaf(this, terminalDisplayName, _dotNetInterfaceTypeTerminalPaletteElementIconPath, mergeScript, terminalUniqueId, .7);
        }

        internal void AddTypePropertiesToPalette(DotNetTypeModel dotNetTypeModel)
        {
            // Only composite types get a Properties group; null from GetProperties adds none, and
            // an empty result adds an empty group.
            if (dotNetTypeModel.DotNetValriTor.IsComposite())
            {
                // Get properties from .NET ValriTor
                var properties = dotNetTypeModel.DotNetValriTor.GetProperties();
                if (properties != null)
                {
                    var propertiesCategory = CreateAndAddPaletteCategory(this, TypePropertiesPaletteCategory, _dotNetInterfaceTypePropertyPaletteCategoryIconPath, .3);
                    // Create and add property node to palette
                    var propertyNode = CreatePropertyNode(dotNetTypeModel.DotNetValriTor);
                    foreach (var property in properties)
                    {
                        var propertyName = property.GetUserDefinedName();
                        // Ids are keyed by property name, so two properties with the same
                        // user-defined name would share an id.
                        var propertyUniqueId = DotNetInterfacePaletteUtilities.GetUniqueId(UniqueId, propertyName);

                        SetProperty(propertyNode, propertyName);
                        var propertyMergeScript = GetMergeScriptForElement(dotNetTypeModel.Host, propertyNode);
                        CreateAndAddPaletteElementLeaf(propertiesCategory, propertyName, _dotNetInterfaceTypePropertyPaletteElementIconPath, propertyMergeScript, propertyUniqueId, .5);
                    }
                }
            }
        }

        private string CreateTypeDataAccessorMergeScript(ICompositionHost host, string name)
        {
            return host.GetSharedExportedValue<DotNetTypeDataAccessorMergeScriptCreator>().CreateMergeScriptForTypeDataAccessor(_dotNetValriTor, name);
        }

        private static PropertyNode CreatePropertyNode(ValriTor dotNetType)
        {
            var propertyNode = PropertyNode.Create(new ElementCreateInfo());
            propertyNode.InstanceDataType = dotNetType;
            // Static types give a DesignTime-mode node; other types give a BlockDiagram-mode node.
            propertyNode.Mode = dotNetType.IsStatic() ? global::NationalInstruments.Dfir.PropertyNodeMode.DesignTime : global::NationalInstruments.Dfir.PropertyNodeMode.BlockDiagram;
            return propertyNode;
        }

        private static void SetProperty(PropertyNode propertyNode, string propertyName)
        {
            // If no property path matches the name, null is assigned. First() requires the node to
            // have at least one property item terminal.
            var retPropertyItem = propertyNode.Properties.FirstOrDefault(p => p.Path.ToString() == propertyName);
            propertyNode.PropertyItemTerminalsInSemanticOrder.First().Property = retPropertyItem;
        }

        private Literal CreateTypeConstant()
        {
            // The literal is typed with the captured type, and the opaque refnum behavior is
            // attached as its facade.
            var literal = Literal.Create(_dotNetValriTor, null);
            var behavior = OpaqueRefnumLiteralBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(behavior);
            return literal;
        }

        private string GetMergeScriptForElement(ICompositionHost host, Element element)
        {
            var mergeScriptBuilder = new MergeScriptBuilder(host);
            mergeScriptBuilder.AddElement(new MergeElementInfo(element));
            var result = mergeScriptBuilder.CreateResult(false);
            return result.Script;
        }

        private bool IsEntryPointOverloaded(DotNetEntryPoint entryPoint)
        {
            if (entryPoint.IsConstructor)
            {
                // Constructors count as overloaded when the type has more than one supported
                // constructor.
                return DotNetReflector.GetAllSupportedConstructorsForType(entryPoint.TypeModel.DotNetType).HasMoreThan(1);
            }
            // Methods count as overloaded when more than one supported method shares the entry
            // point's symbol; two Parse methods, for example, both get generated display names.
            return DotNetReflector.GetAllSupportedMethodsForType(entryPoint.TypeModel.DotNetType).Where(m => m.Name == entryPoint.Symbol).Count() > 1;
        }

        private void AddPaletteUniqueIdToContextPaletteItemsProvider(ICompositionHost host)
        {
            // If no .NET provider is found, nothing is registered, and the later removal also does
            // nothing.
            GetDotNetContextPaletteItemsProvider(host)?.AddPaletteUniqueId(UniqueId);
        }

        private void RemovePaletteUniqueIdFromContextPaletteItemsProvider(ICompositionHost host)
        {
            GetDotNetContextPaletteItemsProvider(host)?.RemovePaletteUniqueId(UniqueId);
        }

        private DotNetContextPaletteItemsProvider GetDotNetContextPaletteItemsProvider(ICompositionHost host)
        {
            var stockDiagramUiResources = host.GetSharedExportedValue<StockDiagramUIResources>();
            // Queries the type service for context palette item providers for this type and keeps
            // the .NET kind; a null at any step makes the result null.
            var dotNetContextItemProviders = stockDiagramUiResources?.QueryTypeService<IContextPaletteItemsProvider>(null, _dotNetValriTor)?.OfType<DotNetContextPaletteItemsProvider>();
            return dotNetContextItemProviders?.FirstOrDefault();
        }

        #endregion Private methods
    }
}
