/*
 * Adds FPGA internals to a C Series module process that is being built from the catalog, but only
 * while the CompactRio assembly is loaded in the current application domain.
 * ConditionalAddFpgaContent checks that first, then asks ShouldFpgaContentBeAddedToModel whether
 * the module type qualifies under the feature toggles. If it does, the method builds a catalog
 * name and a process name from the type, instantiates that catalog item through the shared
 * builder, and hangs it under the module through the module high-level helper. The label name is
 * written last, after any internals, and is skipped along with them when the assembly is absent.
 */
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    internal class CSeriesFpgaSdHelper
    {
        /// <summary>
        /// The builder is held for the helper's lifetime, and every instantiation, high-level
        /// helper lookup and value write goes through it.
        /// </summary>
        private readonly ICatalogItemBuilder _catalogBuilder;
        private static readonly string _crioAssemblyName = "NationalInstruments.CompactRio";

        /// <summary>
        /// C# XML uses '{namespace}fomatted.node.names'. To save method overhead during XML serialization we store this as a constant.
        /// </summary>
        private static readonly string _crioNamespaceUrl = "{" + @"http://www.ni.com/CompactRio/SystemModel" + "}";

        /// <summary>
        /// The scan of already loaded assemblies runs only on first access, and the answer is
        /// cached for the life of the process, so an assembly loaded afterwards does not change it.
        /// </summary>
        private static Lazy<bool> _faceplateAssemblysAvailable =
            new Lazy<bool>(() => AppDomain.CurrentDomain.GetAssemblies().Any((assembly) => assembly.GetName().Name == _crioAssemblyName));

        private static bool CrioContentAvailable => _faceplateAssemblysAvailable.Value;

        internal CSeriesFpgaSdHelper(ICatalogItemBuilder catalogBuilder)
        {
            _catalogBuilder = catalogBuilder;
        }

        internal void ConditionalAddFpgaContent(IProcess moduleProcess, string moduleType, string labelName)
        {
            if (!CrioContentAvailable)
            {
                return;
            }

            var moduleHighLevelHelper = _catalogBuilder.GetHighLevelHelper<IModuleHighLevelHelper>();

            if (ShouldFpgaContentBeAddedToModel(moduleType))
            {
                // For "NI_9201", the catalog name is the CompactRio namespace in braces followed
                // by "NI_9201.Function", and the process name is "C Series Voltage Input Module".
                string fpgaCatalogName = GetInternalsCatalogName(moduleType);
                string fpgaProcessName = GetInternalsProcessName(moduleType);

                var fpgaProcess = (IProcess)_catalogBuilder.InstantiateCatalogItem(fpgaCatalogName, fpgaProcessName);

                moduleHighLevelHelper.AddInternalsProcess(moduleProcess, fpgaProcess);
            }

            // This runs whether or not internals were added, as long as the assembly check passed.
            _catalogBuilder.SetValue(moduleProcess, Symbols.LabelName, labelName);
        }

        private static bool ShouldFpgaContentBeAddedToModel(string moduleType)
        {
            switch (moduleType)
            {
                // Base items which would never be behind any gating feature
                case "NI_9201":
                case "NI_9203":
                case "NI_9205":
                case "NI_9206":
                case "NI_9221":
                case "NI_9401":
                case "NI_9263":
                case "NI_9264":
                case "NI_9265":
                case "NI_9266":
                case "NI_9269":
                    return true;

                // Items which should only be shown if D4T feature switch is on.
                case "NI_9213":
                case "NI_9214":
                case "NI_9476":
                case "NI_9477":
                case "NI_9478":
                    return CSeriesFeatureToggles.IsCSeriesFpgaSupportD4TEnabled;

                // Items which should only be shown if "other" gating feature has been enabled.
                case "NI_9467":
                case "NI_9469":
                case "NI_9361":
                case "NI_9326":
                case "NI_9470":
                case "NI_9775":
                    return CSeriesFeatureToggles.IsCSeriesFpgaSupportOtherEnabled;

                // All other items.
                default:
                    // Types not listed above, such as "NI_9215" or "NI_9425", follow the same
                    // toggle as the D4T group.
                    return CSeriesFeatureToggles.IsCSeriesFpgaSupportD4TEnabled;
            }
        }

        private static string GetInternalsProcessName(string moduleType)
        {
            switch (moduleType)
            {
                case "NI_9215":
                case "NI_9201":
                case "NI_9205":
                case "NI_9206":
                case "NI_9221":
                    return "C Series Voltage Input Module";

                case "NI_9203":
                    return "C Series Current Input Module";

                case "NI_9401":
                case "NI_9425":
                case "NI_9426":
                case "NI_9476":
                case "NI_9477":
                case "NI_9478":
                    return "C Series Digital Module";

                case "NI_9263":
                case "NI_9264":
                case "NI_9269":
                    return "C Series Voltage Output Module";

                case "NI_9265":
                case "NI_9266":
                    return "C Series Current Output Module";

                // C Series Temperature Input Module = 9213 and 9214
                case "NI_9213":
                case "NI_9214":
                    return "C Series Temperature Input Module";

                default:
                    // Types with no mapping reach this case and get the process name "Mod"; this
                    // includes the six types gated by the other toggle.
                    return "Mod";
            }
        }

        private static string GetInternalsCatalogName(string moduleType)
        {
            return _crioNamespaceUrl + moduleType + ".Function";
        }
    }
}
