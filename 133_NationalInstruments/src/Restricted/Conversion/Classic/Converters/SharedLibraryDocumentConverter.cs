/*
 * Converts a classic shared library document into a SharedLibraryDefinition. It copies the library
 * path and each entry point with its parameters and settings, then picks library-wide defaults
 * from the most common entry point values and clears the overrides that match them. The file also
 * holds conversion helpers: an options bag for data accessors, control positioners, terminal
 * mappers that pair classic terminal indices with new terminal identifiers, and wiring extension
 * methods. All conversion work runs in ConvertSignatureDefinitionBeforeLinkerUpdates;
 * ConvertInternalAsync and the after-linker hook do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Heap;

using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts a classic shared library file during the signature-definition phase rather than the
    /// general conversion pass.
    /// </summary>
    internal class SharedLibraryDocumentConverter : DefinitionGeneratingConverter, ISignatureDefinitionConverter
    {
        internal SharedLibraryDocumentConverter(ICompositionHost host, ConversionEntry entry) : base(host, entry)
        {

        }

        /// <summary>
        /// Returns at once, because the library's content is written by ConvertSignaturesAsync
        /// during the before-linker signature step.
        /// </summary>
        protected override Task ConvertInternalAsync()
        {
            return AsyncHelpers.CompletedTask;
        }

        public Task ConvertSignatureDefinitionBeforeLinkerUpdates()
        {
            return ConvertSignaturesAsync();
        }

        /// <summary>
        /// Requires ClassicFile to be a SharedLibraryDocument and fails otherwise. All definition
        /// edits are made inside one conversion transaction. Edits are synchronized across linked
        /// contexts only after that transaction commits.
        /// </summary>
        private Task ConvertSignaturesAsync()
        {
            SharedLibraryDefinition lib = GetDefinition<SharedLibraryDefinition>();
            SharedLibraryDocument classicLib = ClassicFile as SharedLibraryDocument;
            if (classicLib == null)
            {
                throw new InvalidStateException("ClassicFile should have been initialized by this point.");
            }

            // Groups the path, entry point and default edits into one transaction; Commit is
            // reached only if every step before it succeeds.
            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(lib.TransactionManager, "Configure converted shared library."))
            {
                lib.PlatformSpecificPathToLibrary = LVPathHelper.LVPathToString(classicLib.PlatformSpecificPathToLibrary);
                lib.PathType = classicLib.PathType;
                // A relative library reference only logs a message; conversion continues and the
                // path copied above is kept.
                if (classicLib.WasLibraryReferencedByRelativePath)
                {
                    ConversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeRelativePathNotSupported());
                }
                foreach (NationalInstruments.Conversion.Classic.FileTypes.SharedLibraryEntryPoint entryPoint in classicLib.EntryPoints)
                {
                    CreateAndAddSharedLibraryEntryPoint(entryPoint, lib);
                }
                // Runs after every entry point has been added, since it reads settings from the
                // library's loaded entry points to choose the defaults.
                UpdateLibraryDefaults(lib);
                // The string encoding is set to CodePage for every converted library, whatever the
                // classic file held.
                lib.StringEncoding = StringEncoding.CodePage;
                transaction.Commit();
            }

            return SynchronizeEditsAcrossLinkedContextsAsync();
        }

        public Task ConvertSignatureDefinitionAfterLinkerUpdates()
        {
            return AsyncHelpers.CompletedTask;
        }

        public override BindingKeyword NextGenModelDefinitionType => SharedLibraryDefinition.ModelDefinitionTypeKeyword;

        /// <summary>
        /// Every setting is written as an explicit override here; UpdateLibraryDefaults later
        /// clears the overrides that equal the library default. The first parameter setting is
        /// treated as the return value and the rest as ordinary parameters, in order.
        /// </summary>
        private void CreateAndAddSharedLibraryEntryPoint(NationalInstruments.Conversion.Classic.FileTypes.SharedLibraryEntryPoint entryPoint, SharedLibraryDefinition library)
        {
            var newEntryPoint = library.AddEntryPoint(entryPoint.UserFacingName).GetEntryPointFromEnvoy();
            newEntryPoint.Symbol = entryPoint.SymbolName;
            newEntryPoint.OverridingCallingConvention = SharedLibraryEntryPointCallingConvention(entryPoint.CallingConvention);
            newEntryPoint.OverridingThreadRequirements = SharedLibraryEntryPointThreadingRestriction(entryPoint.ThreadingRestriction);
            newEntryPoint.OverridingErrorChecking = SharedLibraryEntryPointErrorCheckingLevel(entryPoint.ErrorCheckingLevel);
            newEntryPoint.ReserveCallback = entryPoint.ReserveCallbackName;
            newEntryPoint.UnreserveCallback = entryPoint.UnreserveCallbackName;
            newEntryPoint.AbortCallback = entryPoint.AbortCallbackName;

            // First() throws if ParameterSettings is empty, and the cast below throws if the
            // return setting is not a SimpleParameterType.
            ParameterInfo returnParam = entryPoint.ParameterSettings.First();
            BaseType returnDataType = ((SimpleParameterType)returnParam.ParameterType).ParameterType;

            SharedLibraryParameter returnSourceModelParam = SharedLibraryParameter.Create(true);
            // Falls back to the name "return" when the return type's name is null, empty or
            // whitespace.
            returnSourceModelParam.Name = String.IsNullOrWhiteSpace(returnDataType.Name) ? "return" : returnDataType.Name;
            if (returnDataType is NationalInstruments.Conversion.Classic.Types.VoidType)
            {
                returnSourceModelParam.ParameterDataType = NationalInstruments.ExternalCode.SourceModel.VoidType.CreateDefault(ElementCreateInfo.ForNew);
            }
            else
            {
                SharedLibraryParameterDataType type;
                bool typeResolved = returnParam.ParameterTypeDefinitionNameResolver.TryCreateParameterDataType(ConversionEntry, returnParam, out type);
                // An unresolvable return type becomes void instead of stopping the conversion.
                if (!typeResolved)
                {
                    returnSourceModelParam.ParameterDataType = NationalInstruments.ExternalCode.SourceModel.VoidType.CreateDefault(ElementCreateInfo.ForNew);
                }
                else
                {
                    returnSourceModelParam.ParameterDataType = type;
                }    
            }    
            newEntryPoint.AddParameter(returnSourceModelParam);

            foreach (ParameterInfo paramInfo in entryPoint.ParameterSettings.Skip(1))
            {
                CreateAndAddNonReturnParameter(newEntryPoint, paramInfo);
            }

            // Sized after all parameters are added so the icon matches the final connector pane
            // dimensions.
            newEntryPoint.Icon.Model.Height = newEntryPoint.ConnectorPane.Height;
            newEntryPoint.Icon.Model.Width = newEntryPoint.ConnectorPane.Width;
        }

        /// <summary>
        /// Chooses each library default as the mode of its entry point values. For example, with
        /// calling conventions Cdecl, Cdecl and StdCall the counts are 2 and 1, so the library gets
        /// Cdecl; the two Cdecl entry points lose their override and the StdCall one keeps it. With
        /// no entry points every count is 0, so each default is the first key the dictionary
        /// enumerates.
        /// </summary>
        private void UpdateLibraryDefaults(SharedLibraryDefinition lib)
        {
            Dictionary<ErrorCheckingLevel, int> errorChecking = new Dictionary<ErrorCheckingLevel, int>()
            {
                { ErrorCheckingLevel.Default, 0},
                { ErrorCheckingLevel.Maximum, 0},
                { ErrorCheckingLevel.Disabled, 0}
            };
            Dictionary<CallingConvention, int> callingConvention = new Dictionary<CallingConvention, int>()
            {
                { CallingConvention.Cdecl, 0},
                { CallingConvention.StdCall, 0},
            };
            Dictionary<ThreadingRestriction, int> threadingRestriction = new Dictionary<ThreadingRestriction, int>()
            {
                { ThreadingRestriction.UserInterfaceThread, 0},
                { ThreadingRestriction.AnyThread, 0},
            };

            foreach (NationalInstruments.ExternalCode.SourceModel.SharedLibraryEntryPoint entryPoint in lib.LoadedEntryPoints)
            {
                // The indexers throw KeyNotFoundException if an entry point holds a value that is
                // not one of the keys listed above.
                errorChecking[entryPoint.ErrorChecking]++;
                callingConvention[entryPoint.CallingConvention]++;
                threadingRestriction[entryPoint.ThreadRequirements]++;
            }

            // On a tie, FirstOrDefault returns whichever tied key the dictionary enumerates first.
            ErrorCheckingLevel errorCheckingMode = errorChecking.FirstOrDefault(m => m.Value == errorChecking.Values.Max()).Key;
            CallingConvention callingConventionMode = callingConvention.FirstOrDefault(m => m.Value == callingConvention.Values.Max()).Key;
            ThreadingRestriction threadingRestrictionMode = threadingRestriction.FirstOrDefault(m => m.Value == threadingRestriction.Values.Max()).Key;

            lib.ErrorChecking = errorCheckingMode;
            lib.CallingConvention = callingConventionMode;
            lib.ThreadRequirements = threadingRestrictionMode;
            // Reentrancy is not counted; the library is always marked reentrant and every entry
            // point's reentrancy override is cleared below.
            lib.IsReentrant = true;

            foreach (NationalInstruments.ExternalCode.SourceModel.SharedLibraryEntryPoint entryPoint in lib.LoadedEntryPoints)
            {
                if (entryPoint.ErrorChecking == errorCheckingMode)
                {
                    entryPoint.OverridingErrorChecking = null;
                }
                if (entryPoint.CallingConvention == callingConventionMode)
                {
                    entryPoint.OverridingCallingConvention = null;
                }
                if (entryPoint.ThreadRequirements == threadingRestrictionMode)
                {
                    entryPoint.OverridingThreadRequirements = null;
                }
                entryPoint.OverridingIsReentrant = null;
            }
        }

        /// <summary>
        /// Adds one ordinary parameter. An empty or whitespace name becomes "arg". An unresolvable
        /// type becomes a default numeric type, where an unresolvable return type becomes void.
        /// </summary>
        private void CreateAndAddNonReturnParameter(NationalInstruments.ExternalCode.SourceModel.SharedLibraryEntryPoint entryPoint, ParameterInfo paramInfo)
        {
            // Unlike the return parameter, this one is created with the entry point's host.
            SharedLibraryParameter parameter = SharedLibraryParameter.Create(new ElementCreateInfo(entryPoint.Host));
            parameter.Name = paramInfo.ParameterName;
            if (String.IsNullOrWhiteSpace(parameter.Name))
            {
                parameter.Name = "arg";
            }

            SharedLibraryParameterDataType type;
            bool typeResolved = paramInfo.ParameterTypeDefinitionNameResolver.TryCreateParameterDataType(ConversionEntry, paramInfo, out type);
            if (!typeResolved)
            {
                parameter.ParameterDataType = NationalInstruments.ExternalCode.SourceModel.NumericType.CreateDefault(ElementCreateInfo.ForNew);
            }
            else
            {
                parameter.ParameterDataType = type;
            }
            entryPoint.AddParameter(parameter);
        }

        /// <summary>
        /// Only Cdecl and StdCall map; any other interop convention, such as ThisCall or FastCall,
        /// throws InvalidEnumArgumentException.
        /// </summary>
        private CallingConvention SharedLibraryEntryPointCallingConvention(System.Runtime.InteropServices.CallingConvention callingConvention)
        {
            switch (callingConvention)
            {
                case System.Runtime.InteropServices.CallingConvention.Cdecl:
                    return CallingConvention.Cdecl;
                case System.Runtime.InteropServices.CallingConvention.StdCall:
                    return CallingConvention.StdCall;
                default:
                    throw new InvalidEnumArgumentException("Unknown calling convention.");
            }
        }

        /// <summary>
        /// A method that is not thread safe is pinned to the user interface thread, and a
        /// thread-safe one may run on any thread.
        /// </summary>
        private ThreadingRestriction SharedLibraryEntryPointThreadingRestriction(NativeMethodThreadingRestriction threadingRestriction)
        {
            switch (threadingRestriction)
            {
                case NativeMethodThreadingRestriction.NotThreadSafe:
                    return ThreadingRestriction.UserInterfaceThread;
                case NativeMethodThreadingRestriction.ThreadSafe:
                    return ThreadingRestriction.AnyThread;
                default:
                    throw new InvalidEnumArgumentException("Unknown threading restriction.");
            }
        }

        /// <summary>
        /// Maps each of the three classic error checking levels to the level of the same name; any
        /// other value throws.
        /// </summary>
        private ErrorCheckingLevel SharedLibraryEntryPointErrorCheckingLevel(NativeMethodErrorCheckingLevel errorCheckingLevel)
        {
            switch (errorCheckingLevel)
            {
                case NativeMethodErrorCheckingLevel.Default:
                    return ErrorCheckingLevel.Default;
                case NativeMethodErrorCheckingLevel.Disabled:
                    return ErrorCheckingLevel.Disabled;
                case NativeMethodErrorCheckingLevel.Maximum:
                    return ErrorCheckingLevel.Maximum;
                default:
                    throw new InvalidEnumArgumentException("Unknown error checking level.");
            }
        }
    }

    /// <summary>
    /// Property bag of settings for creating a data accessor; the constructor sets the three flags
    /// to false and leaves the other properties unset.
    /// </summary>
    public class CreateDataAccessorOptions
    {
        public INameSource NameSource { get; set; }
        public ClassicValue DefaultValue { get; set; }
        public BaseType OriginalDataType { get; set; }
        public bool Indicator { get; set; }
        public bool Parameter { get; set; }
        public FrontPanelController.ParameterCallUsage CallUsage { get; set; }
        public bool AdaptToSource { get; set; }

        public CreateDataAccessorOptions()
        {
            Indicator = false;
            Parameter = false;
            AdaptToSource = false;
        }
    }

    /// <summary>
    /// A default implementation of IControlPositioner that doesn't do anything.
    /// </summary>
    public class DefaultControlPositioner : IControlPositioner
    {
        /// <summary>
        /// An instance of the default implementation of <see cref="IControlPositioner"/>.
        /// </summary>
        public static readonly DefaultControlPositioner Instance = new DefaultControlPositioner();

        // This constructor is private so that it is not publicly instantiable. Use the singleton Instance property instead.
        private DefaultControlPositioner() { }

        /// <summary>
        /// Returns the bounds input as-is, since it doesn't do any repositioning.
        /// </summary>
        public SMRect GetControlBounds(SMRect originalBounds, bool indicator)
        {
            return originalBounds;
        }
    }

    /// <summary>
    /// Builds terminal pairs from the connector pane, using the shared ConnectorPaneConverter's
    /// terminal id map with each value turned into a string.
    /// </summary>
    internal class ConnectorPaneNodeTerminalMapper : INodeTerminalMapper
    {
        private readonly ConnectorPaneForCache _conPane;

        private readonly ICompositionHost _host;

        public ConnectorPaneNodeTerminalMapper(ICompositionHost host, ConnectorPaneForCache conPane)
        {
            Verifier.VerifyArgumentIsNotNull(host, "host");
            Verifier.VerifyArgumentIsNotNull(conPane, "conPane");

            _host = host;
            _conPane = conPane;
        }

        public IEnumerable<KeyValuePair<byte, string>> GetTerminalPairs()
        {
            // The converter is fetched and the map rebuilt on every call, so each enumeration
            // reflects the connector pane's current state.
            var map = _host.GetSharedExportedValue<ConnectorPaneConverter>()
                               .CreateTerminalIdMap(_conPane);
            return map.Select(pair => new KeyValuePair<byte, string>(pair.Key, pair.Value.ToString()));
        }
    }


    /// <summary>
    /// Pairs each classic terminal index with a new terminal identifier by matching positions
    /// within the input and output terminal lists, not by absolute index.
    /// </summary>
    internal class StandardNodeTerminalMapper : INodeTerminalMapper
    {
        private readonly NationalInstruments.Conversion.Classic.Heap.Node _oldNode;
        private readonly NationalInstruments.SourceModel.Node _newNode;

        public StandardNodeTerminalMapper(NationalInstruments.Conversion.Classic.Heap.Node oldNode, NationalInstruments.SourceModel.Node newNode)
        {
            _oldNode = oldNode;
            _newNode = newNode;
        }

        public IEnumerable<KeyValuePair<byte, string>> GetTerminalPairs()
        {
            // Because the method is an iterator, these lists are copied only when enumeration
            // starts, not when the mapper is constructed.
            var newInputTerminals = _newNode.InputTerminals.ToList();
            var newOutputTerminals = _newNode.OutputTerminals.ToList();
            var oldInputTerminals = _oldNode.InputTerminals.ToList();
            var oldOutputTerminals = _oldNode.OutputTerminals.ToList();

            // The index yielded is the terminal's position in the full classic Terminals list,
            // which mixes inputs and outputs.
            for (byte i = 0; i < _oldNode.Terminals.Count; i++)
            {
                var currentOldTerminal = _oldNode.Terminals[i];
                if (currentOldTerminal.Controller.Type is NationalInstruments.Conversion.Classic.Types.VoidType)
                {
                    // A void terminal isn't really a terminal at all.
                    continue;
                }

                // Go through the input terminals from both the old and new terminal lists, and
                // look for an index match of this terminal in them. Since the model conversion
                // isn't guarenteed to directly use all of the terminals, we need to be careful
                // to check bounds and not count on a direct 1-to-1 index map.
                var sourceModelInputTermIndex = oldInputTerminals.IndexOf(currentOldTerminal);
                // For example, if the classic inputs are [A, B] and terminal 3 is B, its input
                // index is 1, so 3 is paired with the identifier of the new node's second input
                // terminal. Indices beyond the new list's length are skipped because the converted
                // node may have fewer terminals.
                if (sourceModelInputTermIndex >= 0 && sourceModelInputTermIndex < newInputTerminals.Count)
                {
                    yield return new KeyValuePair<byte, String> (i, newInputTerminals[sourceModelInputTermIndex].TerminalIdentifier);
                }

                var sourceModelOutputTermIndex = oldOutputTerminals.IndexOf(currentOldTerminal);
                // A terminal found in both the input and output lists yields two pairs with the
                // same index.
                if (sourceModelOutputTermIndex >= 0 && sourceModelOutputTermIndex < newOutputTerminals.Count)
                {
                    yield return new KeyValuePair<byte, String> (i, newOutputTerminals[sourceModelOutputTermIndex].TerminalIdentifier);
                }
            }
        }
    }

    /// <summary>
    /// Stacks controls in a column left of a center line and indicators in a column right of it.
    /// Each call advances that column's running top, so bounds depend on call order and one
    /// instance should serve one panel layout.
    /// </summary>
    internal class TwoColumnControlPositioner : IControlPositioner
    {
        private float _controlTop;
        private float _indicatorTop;
        private readonly float _columnCenter;
        private const int ControlSpacer = 15;
        private const int LabelHeight = 17;
        private const int LabelToControlSeparation = 4;

        public TwoColumnControlPositioner(float columnCenter)
        {
            _columnCenter = columnCenter;
        }

        public SMRect GetControlBounds(SMRect originalBounds, bool indicator)
        {
            // With a center of 200 and a width of 50, a control's left edge is 200 - 15 - 50 = 135
            // and an indicator's left edge is 215.
            var leftPosition = indicator ? _columnCenter + ControlSpacer : _columnCenter - ControlSpacer - originalBounds.Width;
            var topPosition = indicator ? _indicatorTop : _controlTop;
            // Despite its name, this is the new top edge: it leaves room for spacing and a label
            // above the control. For the first control of height 20 the top is 0 + 15 + 17 + 4 =
            // 36, and the column's running top becomes 56, so the next control's top is 92.
            var proposedHeight = topPosition + ControlSpacer + LabelHeight + LabelToControlSeparation;
            topPosition += ControlSpacer + LabelHeight + LabelToControlSeparation + originalBounds.Height;

            if (indicator)
            {
                _indicatorTop = topPosition;
            }
            else
            {
                _controlTop = topPosition;
            }

            return new SMRect(leftPosition, proposedHeight, originalBounds.Width, originalBounds.Height);
        }

        /// <summary>
        /// Bottom of the taller column plus one spacer, for sizing the panel after all controls are
        /// placed.
        /// </summary>
        public float MaxColumnHeight => Math.Max(_controlTop, _indicatorTop) + ControlSpacer;
    }

    public static class WiringHelpers
    {
        /// <summary>
        /// Wires the source to each sink on the root diagram, then returns the wire now connected
        /// to the source. With no sinks nothing is wired and the source's existing wire, or null,
        /// is returned.
        /// </summary>
        public static NationalInstruments.SourceModel.Wire WireBetween(this IWiringStart source, IEnumerable<IWiringEnd> sinks)
        {
            var diagram = GetDiagram(source).FindRootDiagram();
            foreach (var sink in sinks)
            {
                diagram.WireBetween(source, sink);
            }
            return GetConnectedWire(source);
        }

        internal static NationalInstruments.SourceModel.Diagram GetDiagram(this IWiringStart start)
        {
            var terminal = start as WireableTerminal;
            // Any start that is not a WireableTerminal is cast to WireJoint, which throws
            // InvalidCastException for other IWiringStart types.
            return terminal != null ? terminal.Diagram : ((WireJoint)start).Wire.OwningDiagram;
        }

        private static NationalInstruments.SourceModel.Wire GetConnectedWire(IWiringStart start)
        {
            var terminal = start as WireableTerminal;
            if (terminal != null)
            {
                // Returns null when the terminal has no connected wire terminal.
                return terminal.ConnectedWireTerminal == null ? null : terminal.ConnectedWireTerminal.Wire;
            }

            var joint = (WireJoint)start;
            return joint.Wire;
        }
    }
}
