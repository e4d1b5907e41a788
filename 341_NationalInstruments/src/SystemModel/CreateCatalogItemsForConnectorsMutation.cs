/*
 * Forward file mutation that renames a fixed set of connector process paths in project files. In
 * each new path, the last connector segment carries a qualifier in the Common SystemModel
 * namespace, and the parent segments stay as they were. MutateForward first checks the file kind.
 * It then calls MutateProcessNameChangeUtilities.MutateProcessName once for each old/new path
 * pair, in a fixed sequence, and ORs the results, so the return value tells whether any rename
 * applied. It never reports added namespaces.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A forward-only mutation with no fields of its own, so each MutateForward call depends only
    /// on the element passed in.
    /// </summary>
    sealed class CreateCatalogItemsForConnectorsMutation : ForwardMutation
    {
        /// <summary>
        /// Passes the version string and date straight to ForwardMutation; this class adds nothing
        /// to construction.
        /// </summary>
        public CreateCatalogItemsForConnectorsMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Returns true when at least one of the 25 rename calls reported a change. Returns false
        /// when none did, or when the root is not a project file. rootElement is a ref parameter to
        /// match the override, but this method never reassigns it.
        /// </summary>
        public override bool MutateForward(
            ref XElement rootElement,
            out System.Collections.Generic.IDictionary<string, Version> addedNamespaces)
        {
            // The out parameter has to be assigned before the early return below; null means this
            // mutation adds no namespaces on either return path.
            addedNamespaces = null;

            // Files that are not project files are left untouched and report no mutation, so none
            // of the renames below runs for them.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // The first rename sets the flag directly, and every later call ORs into it. Example:
            // the desktop-host path ending in UsbConnector maps to the same path whose final
            // segment is the Common-namespace-qualified UsbConnector.
            bool mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Desktop]Desktop/DesktopHost/UsbConnector",
                "[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Desktop]Desktop/DesktopHost/[{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector]UsbConnector");

            // The helper call sits on the left of || on purpose. Written as mutated || call,
            // short-circuiting would skip this rename and every later one once an earlier rename
            // had succeeded. Trace: if the USB rename returned true and this one returns false,
            // mutated stays true.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Desktop]Desktop/DesktopHost/EthernetConnector",
                "[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Desktop]Desktop/DesktopHost/[{http://www.ni.com/SystemDesigner/Common/SystemModel}EthernetConnector]EthernetConnector") ||
                mutated;

            // From here on, every pair targets an MxieConnector child. Only the parent segment
            // differs between pairs (here NiPcie8371), and only the final segment gains the Common
            // qualifier.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}NiPcie8371]NiPcie8371/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}NiPcie8371]NiPcie8371/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            // Same MxieConnector rename under the MxieBoard parent, still in the Desktop
            // namespace.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}MxieBoard]MxieBoard/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}MxieBoard]MxieBoard/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            // The first parent taken from the Pxi namespace rather than Desktop; the new final
            // segment is still qualified with the Common namespace, not with Pxi.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8374]PXIe-8374/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8374]PXIe-8374/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            // Six USRP entries share the 200 MSps display segment, one for each model qualifier
            // ending in R120. Each model gets its own call with a full literal path rather than a
            // pattern, so adding a model means adding another call in the same || form.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2952R120]USRP 294xR; 295xR 200 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2952R120]USRP 294xR; 295xR 200 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2953R120]USRP 294xR; 295xR 200 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2953R120]USRP 294xR; 295xR 200 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2943R120]USRP 294xR; 295xR 200 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2943R120]USRP 294xR; 295xR 200 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            // Same shape as its neighbours; only the model qualifier inside the first bracket
            // changes between these calls.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2950R120]USRP 294xR; 295xR 200 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2950R120]USRP 294xR; 295xR 200 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2940R120]USRP 294xR; 295xR 200 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2940R120]USRP 294xR; 295xR 200 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2942R120]USRP 294xR; 295xR 200 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2942R120]USRP 294xR; 295xR 200 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            // The same six models without the R120 suffix, paired with the 120 MSps display
            // segment instead of 200 MSps.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2952R]USRP 294xR; 295xR 120 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2952R]USRP 294xR; 295xR 120 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2953R]USRP 294xR; 295xR 120 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2953R]USRP 294xR; 295xR 120 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2943R]USRP 294xR; 295xR 120 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2943R]USRP 294xR; 295xR 120 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2950R]USRP 294xR; 295xR 120 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2950R]USRP 294xR; 295xR 120 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            // As with the other entries, the old and new strings must keep an identical parent
            // part; only the final segment differs.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2940R]USRP 294xR; 295xR 120 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2940R]USRP 294xR; 295xR 120 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2942R]USRP 294xR; 295xR 120 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2942R]USRP 294xR; 295xR 120 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            // The same six models again, under the X310 display segment. Each call is independent
            // of the others, so any subset of these paths may be present in a file.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2952R]USRP X310; 294xR; 295xR/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2952R]USRP X310; 294xR; 295xR/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2953R]USRP X310; 294xR; 295xR/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2953R]USRP X310; 294xR; 295xR/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2943R]USRP X310; 294xR; 295xR/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2943R]USRP X310; 294xR; 295xR/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2950R]USRP X310; 294xR; 295xR/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2950R]USRP X310; 294xR; 295xR/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2940R]USRP X310; 294xR; 295xR/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2940R]USRP X310; 294xR; 295xR/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2942R]USRP X310; 294xR; 295xR/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2942R]USRP X310; 294xR; 295xR/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            // The Andromeda variant appears under two display segments: X310 here and 120 MSps in
            // the next call.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2940R_Andromeda]USRP X310; 294xR; 295xR/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2940R_Andromeda]USRP X310; 294xR; 295xR/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            // The last rename; like every call before it, it still runs even though earlier calls
            // may already have set mutated to true.
            mutated = MutateProcessNameChangeUtilities.MutateProcessName(
                rootElement,
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2940R_Andromeda]USRP 294xR; 295xR 120 MSps/MxieConnector",
                "[{http://www.ni.com/SystemDesigner/Usrp/SystemModel}USRP-2940R_Andromeda]USRP 294xR; 295xR 120 MSps/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector") ||
                mutated;

            // True if any one of the 25 calls reported a change, false only when every call
            // returned false.
            return mutated;
        }
    }
}
