/*
 * Registers catalog items that model a Vireo device as a hierarchy. The device item builds its
 * root and nests an instance of the module item. The module item builds a module root plus a
 * hidden, orphaned target process attached to it as internals. The local names VireoDevice,
 * VireoModule and VireoTarget form the process path that the project mutation writes.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.LabVIEW.VireoTarget.Resources;

namespace NationalInstruments.VireoTarget.SystemModel
{
   /// <summary>
   /// Catalog item that provides the module
   /// </summary>
   [ExportItemToCatalog(typeof (VireoModuleCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
   [WithInternalsMetadata(typeof(VireoTargetKind))]
   public class VireoModuleCatalogItem : ICatalogItemExport<VireoModuleKind>
   {
      /// <summary>
      /// The element name for this catalog item
      /// </summary>
      public static readonly XName Name = XName.Get(LocalName, VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName);
      /// <summary>
      /// Because LocalName is const, it already has its value when the static Name field above is
      /// initialized, even though it is declared after it.
      /// </summary>
      private const string LocalName = "VireoModule";
      private const string TargetLocalName = "VireoTarget";
      /// <summary>
      /// VireoDeviceCatalogItem uses this as the local name of the module instance it creates.
      /// </summary>
      internal const string ModuleLocalName = "VireoModule";

      /// <inheritdoc />
      public void Build(ICatalogItemBuilder builder)
      {
         IProcess targetRoot = BuildVireoTargetProcess(builder);
         var moduleRoot = BuildVireoModuleProcess(builder);
         // The target must already exist before this call, which attaches it as the internals of
         // the module root.
         builder.GetHighLevelHelper<IModuleHighLevelHelper>().AddInternalsProcess(moduleRoot, targetRoot);
      }

      private static IProcess BuildVireoModuleProcess(ICatalogItemBuilder builder)
      {
         var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         var hardwareIdentifier = new HardwareIdentifier("National Instruments", LocalizedStrings.WebModuleDisplayName);
         var moduleRoot = helper.CreateRoot(VireoModuleKind.Name,
            LocalizedStrings.WebModuleDisplayName,
            LocalName,
            hardwareIdentifier);

         return moduleRoot;
      }

      /// <summary>
      /// Sets the platform type to the Vireo platform XName, limits top-level cardinality to one,
      /// and labels the target. It returns the target so Build can attach it to the module.
      /// </summary>
      private static IProcess BuildVireoTargetProcess(ICatalogItemBuilder builder)
      {
         // Create target, and do not add it to the catalog.
         // This is only visible by way of the internalsroot
         var targetRoot = builder.CreateOrphanedProcess<VireoTargetKind>(TargetLocalName);
         builder.SetValue(targetRoot, PlatformSymbols.PlatformType, VireoBrowserSystemModelCatalogConstants.VireoPlatformCatalogXName);
         builder.SetValue(targetRoot, Symbols.TopLevelCardinality, Cardinality.One);

         // Set target label
         var moduleLabel = LocalizedStrings.WebServerTargetInitialLabelName;
         builder.SetValue(targetRoot, Symbols.AliasName, moduleLabel);

         //Hide target.
         builder.SetValue(targetRoot, Symbols.Hidden, true);

         return targetRoot;
      }
   }

   /// <summary>
   /// Catalog item that provides the device
   /// </summary>
   [ExportItemToCatalog(typeof(VireoDeviceCatalogItem))]
   public class VireoDeviceCatalogItem : ICatalogItemExport<VireoDeviceKind>
   {
      /// <summary>
      /// The element name for this catalog item
      /// </summary>
      public static readonly XName Name = XName.Get(LocalName, VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName);
      private const string LocalName = "VireoDevice";
      private const string DeviceLocalName = "VireoDevice";

      /// <inheritdoc />
      public void Build(ICatalogItemBuilder builder)
      {
         IProcess deviceRoot = BuildDeviceProcess(builder);
         // Creates the module from the module catalog item by its XName. Its alias and model name
         // are then set to the localized module display name before it is nested under the device
         // root.
         IProcess moduleRoot = (IProcess)builder.InstantiateCatalogItem(VireoModuleCatalogItem.Name, VireoModuleCatalogItem.ModuleLocalName);
         builder.SetValue(moduleRoot, Symbols.AliasName, LocalizedStrings.WebModuleDisplayName);
         builder.SetValue(moduleRoot, Symbols.ModelName, LocalizedStrings.WebModuleDisplayName);
         builder.AddSubprocess(deviceRoot, moduleRoot);
      }

      private static IProcess BuildDeviceProcess(ICatalogItemBuilder builder)
      {
         var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
         var hardwareIdentifier = new HardwareIdentifier("National Instruments", DeviceLocalName);
         // VireoDevice serves as the name, local name and hardware model, while the alias shows
         // the localized web server target display name.
         var deviceRoot = helper.CreateRoot(VireoDeviceKind.Name, DeviceLocalName, DeviceLocalName, hardwareIdentifier);
         builder.SetValue(deviceRoot, Symbols.AliasName, LocalizedStrings.WebServerTargetDisplayName);
         return deviceRoot;
      }
   }
}
