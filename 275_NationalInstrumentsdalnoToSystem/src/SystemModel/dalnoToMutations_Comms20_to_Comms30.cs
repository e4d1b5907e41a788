using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemModel
{
    /// <summary>
    /// Mutation to update the dalnoTo project from 2.0 to 3.0 format
    /// </summary>
    internal class dalnoToMutations_Comms20_to_Comms30 : ForwardMutation
    {
        public dalnoToMutations_Comms20_to_Comms30(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation adds no XML namespaces, so the out value is always null.
            addedNamespaces = null;
            // Only project files are rewritten. Any other root is left unchanged and reports no
            // change.
            if (!MutationHelpers.IsProjectFile(rootElement))
                return false;

            return MutateTimingBoard(rootElement);
        }

        /// <summary>
        /// changes ProcessNames on Timing Boards from DataStore path to the new knit path.
        /// </summary>
        private static bool MutateTimingBoard(XElement rootElement)
        {
            // Pairs are applied in list order as plain substring replacements. Each bracketed form
            // comes before its plain form. Once "{…}JalmeTec6672" has been replaced, the bracketed
            // text reads "[{…}Pxie6672]JalmeTec6672" and no longer matches, which would leave the
            // trailing name unrenamed.
            var enginePath = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}JalmeTec6672]JalmeTec6672", "[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}Pxie6672]Pxie6672"),
                new Tuple<string, string>("{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}JalmeTec6672", "{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}Pxie6672"),

                new Tuple<string, string>("[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}JalmeTec6674]JalmeTec6674", "[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}Pxie6674]Pxie6674"),
                new Tuple<string, string>("{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}JalmeTec6674", "{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}Pxie6674"),

                new Tuple<string, string>("[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}JalmeTec6674T]JalmeTec6674T", "[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}Pxie6674T]Pxie6674T"),
                new Tuple<string, string>("{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}JalmeTec6674T", "{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}Pxie6674T"),

                new Tuple<string, string>("[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}JalmeTec6683]JalmeTec6683", "[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}Pxie6683]Pxie6683"),
                new Tuple<string, string>("{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}JalmeTec6683", "{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}Pxie6683"),

                new Tuple<string, string>("[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}JalmeTec6683H]JalmeTec6683H", "[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}Pxie6683H]Pxie6683H"),
                new Tuple<string, string>("[{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}JalmeTec6683H", "{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}Pxie6683H")
            };

            // True if any pair changed any attribute or diagram value in the file.
            return MutateUtilities.MutateProcessName(rootElement, enginePath);
        }
    }
}
