using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.ExternalCode.DotNetInterface.Design
{
    /// <summary>
    /// This class represents a .NET Interface Toolkit "save" operation. This event is to be logged anytime a .NET Interface is saved 
    /// (that is, deployed) in LabVIEW, with any parameters that are saved with the event.
    /// </summary>
    internal class DotNetInterfaceSaveUsageEvent
    {
        #region Usage Data Logging Events

        /// <summary>
        /// A unique identifier marking the event as coming from the .NET Interface Toolkit
        /// </summary>
        public const string UniqueIdentifier = "3ab517f6-54b3-4778-ac9f-2031a27adc9e";

        /// <summary>
        /// Keyword to associate with a logging event. When the event is saved, this keyword will appear in the event.
        /// </summary>
        public const string Keyword = "NG_DOTNET_INTERFACE_SAVE";

        /// <summary>
        /// Not instantiable. Only the static members are used.
        /// </summary>
        private DotNetInterfaceSaveUsageEvent()
        {
        }

        /// <summary>
        /// Struct of the parameters we log with a .NET Interface save.
        /// </summary>
        private class DotNetInterfaceSaveCeipData
        {
            /// <summary>
            /// (Approximate) duration in milliseconds for the dialog to appear
            /// </summary>
            public long ProgressDialogDurationInMs { get; set; }

            /// <summary>
            /// Total number of .NET Types in the .NET Interface, after the save operation.
            /// </summary>
            public int TotalNumberOfTypes { get; set; }

            /// <summary>
            /// Total number of Palette Items in the .NET Interface, after the save operation.
            /// </summary>
            public int TotalNumberOfPaletteItems { get; set; }

            /// <summary>
            /// Number of .NET Types added with this save operation.
            /// </summary>
            public int TypesAddedCount { get; set; }

            /// <summary>
            /// Number of Palette Items that will be added with this save operation.
            /// </summary>
            public int PaletteItemsAddedCount { get; set; }

            /// <summary>
            /// Number of .NET Types that were removed in this save operation.
            /// </summary>
            public int TypesRemovedCount { get; set; }

            /// <summary>
            /// Number of Palette Items that were removed with this save operation.
            /// </summary>
            public int PaletteItemsRemovedCount { get; set; }

            /// <summary>
            /// The total number of namespaces where the user selected "all types in this namespace including future types"
            /// </summary>
            public int FullyExportedNamespaceCount { get; set; }

            /// <summary>
            /// The number of palette items exported for each namespace that was set to "all types in this namespace including future types"
            /// </summary>
            public List<int> PaletteItemCountInEachFullyExportedNamespace { get; set; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Log the .NET Interface save 
        /// </summary>
        /// <param name="typeModelsToDelete">Collection of type models that are marked for deletion</param>
        /// <param name="typeModelsToSave">The type models that were added to the .NET Interface</param>
        /// <param name="definition">The .NET Interface source model</param>
        public static IDisposable StartLoggingSaveUsageEvent(IEnumerable<DotNetTypeModel> typeModelsToDelete, IEnumerable<DotNetTypeModel> typeModelsToSave, DotNetInterfaceDefinition definition)
        {
            // When usage logging is off, nothing is counted or timed and null is returned. Callers
            // must accept null, which a using statement does.
            if (CoreEventSource.Log.IsUsageLoggingEnabled())
            {
                var saveData = new DotNetInterfaceSaveCeipData();

                // Removal counts are taken here, when the save starts, and not when it is
                // disposed.
                saveData.TypesRemovedCount = typeModelsToDelete.Count();
                saveData.PaletteItemsRemovedCount = GetNumberOfPaletteItemsForTypeModel(typeModelsToDelete);

                // Started after the removal counts, so counting them is not part of the measured
                // duration.
                var stopwatch = Stopwatch.StartNew();

                // Logging happens only when the returned object is disposed. If it is never
                // disposed, no event is logged. The captured arguments are read at that later
                // time, so added and total counts describe the interface after the save.
                return new DisposeAction(() => FinishLoggingCeipData(saveData, stopwatch, typeModelsToSave, definition));
            }
            return null;
        }
        #endregion

        #region Private Methods
        private static void FinishLoggingCeipData(DotNetInterfaceSaveCeipData saveData, Stopwatch stopwatch,
            IEnumerable<DotNetTypeModel> typeModelsToSave, DotNetInterfaceDefinition definition)
        {
            // Stopped before the counting below so that reflection and palette counting are not
            // included in the reported duration.
            stopwatch.Stop();
            saveData.ProgressDialogDurationInMs = stopwatch.ElapsedMilliseconds;

            saveData.TypesAddedCount = typeModelsToSave.Count();
            saveData.PaletteItemsAddedCount = GetNumberOfPaletteItemsForTypeModel(typeModelsToSave);

            var typeModels = GetAllTypeModels(definition);
            // Enumerates the chain once here and once more for the palette total.
            saveData.TotalNumberOfTypes = typeModels.Count();
            saveData.TotalNumberOfPaletteItems = GetNumberOfPaletteItemsForTypeModel(typeModels);

            // Materialized so the reflection in GetFullyExportedNamespaceModels runs once, rather
            // than again for Count and again for Select.
            var fullyExportedNamespaces = GetFullyExportedNamespaceModels(definition).ToList();
            saveData.FullyExportedNamespaceCount = fullyExportedNamespaces.Count;
            saveData.PaletteItemCountInEachFullyExportedNamespace =
                fullyExportedNamespaces.Select(GetNumberOfPaletteItemsForNamespaceModel).ToList();

            // Log the CEIP data
            CoreEventSource.Log.LogUsage(Keyword, saveData, UniqueIdentifier);
        }

        private static IEnumerable<DotNetTypeModel> GetAllTypeModels(DotNetInterfaceDefinition dotNetInterfaceDefinition)
        {
            // The Concat chain is lazy. Type models are read only when the result is enumerated,
            // and each enumeration walks them again. No namespaces yields an empty sequence.
            var allTypeModels = Enumerable.Empty<DotNetTypeModel>();

            foreach (var namespaceModelTypes in dotNetInterfaceDefinition.NamespaceModels.Select(x => x.TypeModels))
            {
                allTypeModels = allTypeModels.Concat(namespaceModelTypes);
            }
            return allTypeModels;
        }

        private static IEnumerable<DotNetNamespaceModel> GetFullyExportedNamespaceModels(DotNetInterfaceDefinition dotNetInterfaceDefinition)
        {
            // A namespace is considered "Fully Exported" if the number of supported type models equals the number of included type models. 
            foreach (var namespaceModel in dotNetInterfaceDefinition.NamespaceModels)
            {
                // This is a reflection call made for every namespace. Only counts are compared,
                // not which types they are. With 12 supported and 12 included the namespace counts
                // as fully exported; with 11 included it does not. A namespace with 0 supported
                // and 0 included also qualifies.
                var numberOfSupportedTypeModels = DotNetReflector.GetAllSupportedTypesFromGivenNamespace(
                    dotNetInterfaceDefinition.FullyQualifiedAssemblyName, namespaceModel.DotNetNamespace).Count();
                var numberOfIncludedTypeModels = namespaceModel.TypeModels.Count();

                if (numberOfSupportedTypeModels == numberOfIncludedTypeModels)
                {
                    yield return namespaceModel;
                }
            }
        }

        private static int GetNumberOfPaletteItemsForNamespaceModel(DotNetNamespaceModel namespaceModel)
        {
            return GetNumberOfPaletteItemsForTypeModel(namespaceModel.TypeModels);
        }

        /// <summary>
        /// Sums the palette items of every type. An empty sequence gives 0.
        /// </summary>
        private static int GetNumberOfPaletteItemsForTypeModel(IEnumerable<DotNetTypeModel> typeModels)
        {
            var numberOfPaletteItems = 0;

            foreach (var typeModel in typeModels)
            {
                numberOfPaletteItems += DotNetInterfaceTypePaletteCategory.GetPaletteItemsCount(typeModel.DotNetType);
            }
            return numberOfPaletteItems;
        }
        #endregion
    }
}
