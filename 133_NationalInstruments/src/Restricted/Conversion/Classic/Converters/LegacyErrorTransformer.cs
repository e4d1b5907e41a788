/*
 * Replaces calls to three classic error-handling VIs with calls to G Core error VIs. SupportsPath
 * stores the checked path in _viPath and TransformOfTAsync switches on it, so SupportsPath must
 * run for a call before that call is transformed; the shared instance holds only the latest path.
 * When the only wired terminal is the error input, a call becomes a call to the simpler Display
 * Error or Clear Error Cluster VI. For Clear Errors, a wired error output is also allowed on that
 * simpler path. Any other wiring uses the Legacy copy of the same handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer)), PartCreationPolicy(CreationPolicy.Shared)]
    internal class LegacyErrorTransformer : StandardVITransform
    {
        public override bool SupportsPath(LVPath pathToVI)
        {
            // The path string is stored even when false is returned. A match also requires a
            // pseudopath and an exact string, so any case or separator difference fails.
            _viPath = LVPathHelper.LVPathToString(pathToVI);
            return LVPathHelper.IsPseudopath(pathToVI) && (_viPath == "<vilib>:\\Utility\\error.llb\\General Error Handler.vi" ||
                _viPath == "<vilib>:\\Utility\\error.llb\\Simple Error Handler.vi" ||
                _viPath == "<vilib>:\\Utility\\error.llb\\Clear Errors.vi");
        }

        /// <summary>
        /// Positional name lists handed to PersistedNameTerminalMapper. Each has 16 entries, and
        /// both General Error Handler lists put error in at index 11, so the Display Error list
        /// names only that slot.
        /// </summary>
        private static readonly List<string> _generalErrorHandlerToDisplayErrorList = new List<string>
            {null, null, null, null, null, null, null, null, null, null, null, "error in", null, null, null, null};
        private static readonly List<string> _generalErrorHandlerToGeneralErrorHandlerList = new List<string>
            {"error code", "user-defined codes", "user-defined descriptions", null, "error?", "error source", "code out",
            "search ni.com link visible?", "source out", "type of dialog", "message", "error in",
            "exception action", "exception code", "exception source", "error out"};

        /// <summary>
        /// The Simple Error Handler lists have 10 entries, with error in at index 9 in both.
        /// </summary>
        private static readonly List<string> _simpleErrorHandlerToDisplayErrorList = new List<string>
            {null, null, null, null, null, null, null, null, null, "error in"};
        private static readonly List<string> _simpleErrorHandlerToSimpleErrorHandlerList = new List<string>
            {"error?", "code out", null, "error code", "error source", "source out", "error out", "message", "type of dialog", "error in"};

        /// <summary>
        /// The Clear Errors lists have 8 entries, with error out at index 0 and error in at index
        /// 4. Only the Legacy list also names the specific error terminals, at 3 and 7.
        /// </summary>
        private static readonly List<string> _clearErrorsToClearErrorsList = new List<string>
            {"error out", null, null, "specific error cleared?", "error in", null, null, "specific error code to clear"};
        private static readonly List<string> _clearErrorsToClearErrorClusterList = new List<string>
            {"error out", null, null, null, "error in", null, null, null};
        private string _viPath;

        protected async override System.Threading.Tasks.Task TransformOfTAsync(InstrumentUse obj, BasicObjectConversionContext context)
        {
            // A path that matches none of the three cases does nothing, and the method completes
            // without adding a call.
            switch (_viPath)
            {
                case "<vilib>:\\Utility\\error.llb\\General Error Handler.vi":
                    // All is true when each terminal is unwired or is the error input, and a call
                    // with no terminals also passes. Example: wiring only error in picks Display
                    // Error, while wiring error in plus any other terminal picks the Legacy
                    // handler.
                    if(obj.Terminals.All(t=>t.OwnerSignal == null || t.TerminalName == "error in (no error)"))
                    {
                        await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context,
                        obj, new NationalInstruments.Core.QualifiedName("NI", "G Core", "Error", "Display Error.gvi"),
                        new PersistedNameTerminalMapper(_generalErrorHandlerToDisplayErrorList),
                        domainName: "NI.LabVIEW.VI");
                    }
                    else
                    {
                        await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context,
                        obj, new NationalInstruments.Core.QualifiedName("NI", "G Core", "Error", "Legacy", "General Error Handler.gvi"),
                        new PersistedNameTerminalMapper(_generalErrorHandlerToGeneralErrorHandlerList),
                        domainName: "NI.LabVIEW.VI");
                    }

                    break;
                case "<vilib>:\\Utility\\error.llb\\Simple Error Handler.vi":
                    if(obj.Terminals.All(t=>t.OwnerSignal == null || t.TerminalName == "error in (no error)"))
                    {
                        await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context,
                        obj, new NationalInstruments.Core.QualifiedName("NI", "G Core", "Error", "Display Error.gvi"),
                        new PersistedNameTerminalMapper(_simpleErrorHandlerToDisplayErrorList),
                        domainName: "NI.LabVIEW.VI");
                    }
                    else
                    {
                        await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context,
                        obj, new NationalInstruments.Core.QualifiedName("NI", "G Core", "Error", "Legacy", "Simple Error Handler.gvi"),
                        new PersistedNameTerminalMapper(_simpleErrorHandlerToSimpleErrorHandlerList),
                        domainName: "NI.LabVIEW.VI");
                    }

                    break;
                case "<vilib>:\\Utility\\error.llb\\Clear Errors.vi":
                    // Here the error output may also be wired and still take the simpler Clear
                    // Error Cluster path.
                    if(obj.Terminals.All(t=>t.OwnerSignal == null || t.TerminalName == "error in (no error)" || t.TerminalName == "error out"))
                    {
                        await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context,
                        obj, new NationalInstruments.Core.QualifiedName("NI", "G Core", "Error", "Clear Error Cluster.gvi"),
                        new PersistedNameTerminalMapper(_clearErrorsToClearErrorClusterList),
                        domainName: "NI.LabVIEW.VI");
                    }
                    else
                    {
                        await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context,
                        obj, new NationalInstruments.Core.QualifiedName("NI", "G Core", "Error", "Legacy", "Clear Errors.gvi"),
                        new PersistedNameTerminalMapper(_clearErrorsToClearErrorsList),
                        domainName: "NI.LabVIEW.VI");
                    }
                    break;
            }
        }
    }
}
