/*
 * Rewrites a project file's XML so that PXI chassis, controllers and MXI boards saved under the
 * SystemDesigner PXI namespace use the Pxi Platform names instead. MutateForward first checks that
 * the root is a project file, then runs the chassis, controller and MXI steps in turn. Each step
 * builds a table of old/new string pairs and hands it to MutateUtilities, then reports whether
 * anything changed. The step results are OR-ed, so a change in any one marks the document as
 * mutated. Only a change from the MXI step reports an added namespace.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    internal class MigratePxiFromSystemDesignerMutation : ForwardMutation
    {
        /// <summary>
        /// Highest slot number renamed for each chassis; the loop below covers slots 1 through 18
        /// inclusive.
        /// </summary>
        private const int MaxSlotsInChassis = 18;

        /// <summary>
        /// Target namespace for the ContentKind renames in all three steps, distinct from the
        /// newPrefix each step uses for model names.
        /// </summary>
        private const string PxiXmlPrefix = "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel";

        public MigratePxiFromSystemDesignerMutation(string version, DateTime dateAdded) 
            : base(version, dateAdded)
        {
        }

        private static bool MutatePxiChassis(XElement rootElement)
        {
            const string sourcePrefix = "http://www.ni.com/SystemDesigner/Pxi/SystemModel";
            const string newPrefix = "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel";

            var namePairsToReplace = new List<Tuple<string, string>>
            {
                new Tuple<string, string>($@"[{{{sourcePrefix}}}PXIe-1082]PXIe-1082", $@"[{{{newPrefix}}}Pxie1082]Pxie1082"),
                new Tuple<string, string>($@"[{{{sourcePrefix}}}PXIe-1085]PXIe-1085", $@"[{{{newPrefix}}}Pxie1085]Pxie1085"),

                new Tuple<string, string>($@"{{{sourcePrefix}}}PXIe-1082", $@"{{{newPrefix}}}Pxie1082"),
                new Tuple<string, string>($@"{{{sourcePrefix}}}PXIe-1085", $@"{{{newPrefix}}}Pxie1085"),

                // Content kind changes
                new Tuple<string, string>($@"ContentKind_{{{sourcePrefix}}}Process.PxiChassis", $@"ContentKind_{{{PxiXmlPrefix}}}PxiChassis.PxieChassis")
            };

            // Slot numbers on ScriptFunction prototypes changed from "Slot N" to "SlotN"
            var slotPairsToReplace = new List<Tuple<string, string>>();
            // Builds two pairs per slot, 36 in all; for slotNumber 3 the 1082 pair maps
            // ".../Pxie1082/Slot 3" to ".../Pxie1082/Slot3".
            for (int slotNumber = 1; slotNumber <= MaxSlotsInChassis; slotNumber++)
            {
                slotPairsToReplace.Add(new Tuple<string, string>($"[{{{newPrefix}}}Pxie1082]Pxie1082/Slot {slotNumber}", $"[{{{newPrefix}}}Pxie1082]Pxie1082/Slot{slotNumber}"));
                slotPairsToReplace.Add(new Tuple<string, string>($"[{{{newPrefix}}}Pxie1085]Pxie1085/Slot {slotNumber}", $"[{{{newPrefix}}}Pxie1085]Pxie1085/Slot{slotNumber}"));
            }

            // The slot pairs match names that already carry newPrefix, so they can only match
            // after this first pass has renamed the source names; the order of the two calls
            // matters.
            bool mutated = MutateUtilities.MutateProcessName(rootElement, namePairsToReplace);
            // The call sits to the left of || so it runs even when mutated is already true;
            // swapping the operands would skip it once an earlier step had changed something.
            mutated = MutateUtilities.MutateProcessName(rootElement, slotPairsToReplace) || mutated;

            // Backplane entries are also addressed by their new names, so the deletions have to
            // follow the renames above.
            mutated = MutateUtilities.DeleteSymbolsAndContentReferences(rootElement, $@"[{{{newPrefix}}}Pxie1082]Pxie1082/Backplane", false) || mutated;
            mutated = MutateUtilities.DeleteSymbolsAndContentReferences(rootElement, $@"[{{{newPrefix}}}Pxie1085]Pxie1085/Backplane", false) || mutated;

            return mutated;
        }

        private static bool MutatePxiController(XElement rootElement)
        {
            const string sourcePrefix = "http://www.ni.com/SystemDesigner/Pxi/SystemModel";
            const string newPrefix = "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel";

            // The full paths ending in the controller's own sub-name map to the
            // PxiWindowsHost.Process path; they are listed before the shorter names they contain.
            var namePairsToReplace = new List<Tuple<string, string>>
            {
                new Tuple<string, string>($@"[{{{sourcePrefix}}}PXIe-8133]PXIe-8133/PXIe-8133", $@"[{{{newPrefix}}}Pxie8133]Pxie8133/PxiWindowsHost.Process"),
                new Tuple<string, string>($@"[{{{sourcePrefix}}}PXIe-8135]PXIe-8135/PXIe-8135", $@"[{{{newPrefix}}}Pxie8135]Pxie8135/PxiWindowsHost.Process"),

                new Tuple<string, string>($@"[{{{sourcePrefix}}}PXIe-8133]PXIe-8133", $@"[{{{newPrefix}}}Pxie8133]Pxie8133"),
                new Tuple<string, string>($@"[{{{sourcePrefix}}}PXIe-8135]PXIe-8135", $@"[{{{newPrefix}}}Pxie8135]Pxie8135"),

                new Tuple<string, string>($@"{{{sourcePrefix}}}PXIe-8133", $@"{{{newPrefix}}}Pxie8133"),
                new Tuple<string, string>($@"{{{sourcePrefix}}}PXIe-8135", $@"{{{newPrefix}}}Pxie8135"),

                // Content kind changes
                new Tuple<string, string>($@"ContentKind_{{{sourcePrefix}}}Process.PxiController", $@"ContentKind_{{{PxiXmlPrefix}}}PxiModule.PxiEmbeddedController")
            };

            bool mutated = MutateUtilities.MutateProcessName(rootElement, namePairsToReplace);

            return mutated;
        }
        private static bool MutatePxiMxi(XElement rootElement)
        {
            const string sourcePrefix = "http://www.ni.com/SystemDesigner/Pxi/SystemModel";
            const string newPrefix = "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel";

            // This path uses the source prefix, so its content references are removed before the
            // rename below changes it; run afterwards, the path would no longer match.
            bool mutated = MutateUtilities.DeleteContentReferences(rootElement,
                $@"[{{{sourcePrefix}}}PXIe-8374]PXIe-8374/PXIe-8374");

            var namePairsToReplace = new List<Tuple<string, string>>
            {
                new Tuple<string, string>($@"[{{{sourcePrefix}}}PXIe-8374]PXIe-8374/PXIe-8374", $@"[{{{newPrefix}}}Pxie8374]Pxie8374"),

                new Tuple<string, string>($@"[{{{sourcePrefix}}}PXIe-8374]PXIe-8374", $@"[{{{newPrefix}}}Pxie8374]Pxie8374"),

                new Tuple<string, string>($@"{{{sourcePrefix}}}PXIe-8374", $@"{{{newPrefix}}}Pxie8374"),

                // Content kind changes
                new Tuple<string, string>($@"ContentKind_{{{sourcePrefix}}}Process.PxiMxieBoard", $@"ContentKind_{{{PxiXmlPrefix}}}PxiModule.PxiModule")
            };

            mutated = MutateUtilities.MutateProcessName(rootElement, namePairsToReplace) || mutated;

            return mutated;
        }

        public override bool MutateForward(ref XElement rootElement,
            out IDictionary<string, Version> addedNamespaces)
        {
            // Stays null unless the MXI step changed something, which includes the case where the
            // file is not a project file.
            addedNamespaces = null;


            // Non-project XML is returned untouched and reported as not mutated.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // Chassis and controller results are combined with || after each call, so both steps
            // always run.
            var mutated = MutatePxiChassis(rootElement);
            mutated = MutatePxiController(rootElement) || mutated;


            // Only MXI changes pull in the Mxi extensions namespace, which is declared at version
            // 4.0.0d0.
            if (MutatePxiMxi(rootElement))
            {
                mutated = true;
                addedNamespaces = new Dictionary<string, Version>
                {
                    { "http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel", "4.0.0d0".Parse() }
                };

            }

            return mutated;
        }

    }
}
