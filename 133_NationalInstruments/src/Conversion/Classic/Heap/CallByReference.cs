/*
 * Converts a call-by-reference node into the new source model. DoPostTraversalAsync picks a path
 * from the target VI name, Style, the link to the called VI and a feature toggle. It can build a
 * new CallByReference node and map its terminals by fixed position and by name. It can build a
 * method call inside a single-frame flat sequence, with error in carried through to error out.
 * Otherwise it leaves a placeholder node with a message. Terminals 0 to 3 have fixed roles, and
 * the called VI's parameters begin at index 4.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using DataTypes = NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.FeatureToggles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using MethodCall = NationalInstruments.SourceModel.MethodCall;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents the call-by-reference node.
    /// </summary>
    [ClassID(ClassID.CallByReference)]
    public class CallByReference : InstrumentUseCore
    {
        /// <summary>
        /// The alias to be used when executing the referred VI.
        /// </summary>
        [HeapTagName(HeapTagName.CBRExecAlias)]
        [TagDataType(TagDataType.String)]
        public string ExecAlias { get; set; }

        /// <summary>
        /// An already resolved version of the alias if available. I.e. a path.
        /// </summary>
        [HeapTagName(HeapTagName.CBRExecResolved)]
        [TagDataType(TagDataType.String)]
        public string ExecResolved { get; set; }

        /// <summary>
        /// The alias of the dynamically called VI.
        /// </summary>
        [HeapTagName(HeapTagName.CBRRefPathAlias)]
        [TagDataType(TagDataType.String)]
        public string RefPathAlias { get; set; }

        /// <summary>
        /// An already resolved version of the VI's alias if available. i.e. a path.
        /// </summary>
        [HeapTagName(HeapTagName.CBRRefPath)]
        [TagDataType(TagDataType.Path)]
        public LVPath RefPath { get; set; }

        /// <summary>
        /// Kind of configuration provided by caller.
        /// </summary>
        [HeapTagName(HeapTagName.CBRCfgMode)]
        [TagDataType(TagDataType.Int32)]
        public CallByReferenceLoadType ConfigurationMode { get; set; }

        /// <summary>
        /// Join call timeout if in wait for join mode.
        /// </summary>
        [HeapTagName(HeapTagName.CallByRefJoinTimeout)]
        [TagDataType(TagDataType.Int32)]
        public int JoinTimeout { get; set; }

        /// <summary>
        /// Internal data that needs to be associated with a point when retrieving it using a reference number to an object.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        /// <summary>
        /// An index into the Dataspace Cluster type list representing the terminal types and labels of the parameters of the VI being called.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// The kind of style used to make the subvi call, i.e. a standard call or one of the async calling kinds.
        /// </summary>
        [HeapTagName(HeapTagName.CallByReferenceStyle)]
        [TagDataType(TagDataType.Int32)]
        public CallByReferenceStyle Style { get; set; }

        /// <summary>
        /// Collection of PermanentController's that represent the controllers that are used as owned data.
        /// </summary>
        [HeapTagName(HeapTagName.PermanentControllers)]
        [TagDataType(TagDataType.List)]
        public List<DataController> Controllers { get; private set; }

        /// <summary>
        /// Unit id for an Object Manager. Referred to as Unit id in LV help.
        /// </summary>
        [HeapTagName(HeapTagName.ObjectManagerID)]
        [TagDataType(TagDataType.ObjectManagerId)]
        public BaseType ObjectManagerID { get; set; }

        /// <summary>
        /// Tells which block diagram icon is used to depict the caller, i.e. the link between the caller and
        /// referred VI.
        /// </summary>
        [HeapTagName(HeapTagName.CallByReferenceIcon)]
        [TagDataType(TagDataType.Special4)]
        public int Icon { get; set; }

        /// <summary>
        /// Terminals 0 to 3 always hold reference in, reference out, error in and error out, in
        /// that order. The four properties below read them by index, and CreateCallByReferenceAsync
        /// skips exactly these four to reach the parameter terminals.
        /// </summary>
        private Terminal ReferenceInTerminal
        {
            get { return Terminals[0]; }
        }

        private Terminal ReferenceOutTerminal
        {
            get { return Terminals[1]; }
        }

        private Terminal ErrorInTerminal
        {
            get { return Terminals[2]; }
        }

        private Terminal ErrorOutTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Default constructor for this type.
        /// </summary>
        public CallByReference()
        {
            // Controllers has a private setter, so this list, filled in by deserialization, is the
            // only instance and is never null after construction.
            Controllers = new List<DataController>();
        }

        /// <summary>
        /// Reports at most one dependency. When Linkref is set, the linked VI must be compiled, in
        /// the same MOC. With no link the sequence is empty.
        /// </summary>
        internal override IEnumerable<FileDependency> Dependencies
        {
            get
            {
                NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs.IUseToVIBaseLinkRef conditionalLink = Linkref;
                if (conditionalLink != null)
                {
                    yield return new TargetedDependency(conditionalLink.Path,
                        conditionalLink.QualifiedName,
                        DependencyType.Compile,
                        DependencyMoc.SameMoc);
                }
            }
        }

        /// <summary>
        /// Runs after the heap traversal and replaces this node in the converted diagram. The
        /// channel check comes first, so a call inside either of the two named channel VIs always
        /// becomes a structure, whatever its Style.
        /// </summary>
        internal async override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            string converterName = VI.QualifiedName.Last;
            // Only the last part of the owning VI's qualified name is compared, by exact string
            // match.
            if (converterName == ")Channel.vi" ||
                converterName == "))Channel.vi")
            {
                await ChannelClassicConversionHelpers.ReplaceWithStructureAsync(this, context, ClassicNodeResources.CallByReference);
                return;
            }

            // Style values other than these three cases match no branch, and this method then adds
            // nothing for the node.
            switch (Style)
            {
                case CallByReferenceStyle.None:
                    // Without a link or with an invalid or empty link path, the reference is
                    // resolved only at run time, so a dynamic call-by-reference node is built.
                    // Otherwise the called VI is known at edit time and is converted as a static
                    // call.
                    if (Linkref == null || LVPathHelper.IsInvalidOrEmpty(Linkref.Path))
                    {
                        await CreateCallByReferenceAsync(context, CallByReferenceStyles.None);
                    }
                    else
                    {
                        await CreateMethodCallForStaticCallSetupAsync(context);
                    }
                    break;
                case CallByReferenceStyle.ForkNode:
                    // The asynchronous start and wait styles are converted only when the toggle is
                    // on. When it is off they become placeholders with a not-supported message.
                    if (VIFeatureToggles.IsOpenVIReferenceNodeInPaletteEnabled)
                    {
                        await CreateCallByReferenceAsync(context, CallByReferenceStyles.ForkNode);
                        break;
                    }
                    ReplaceWithPlaceholderNode(context, ClassicNodeResources.StartAsynchronousCall, ConversionMessageFactory.NodeNotSupported(ClassicNodeResources.StartAsynchronousCall));
                    break;
                case CallByReferenceStyle.JoinNode:
                    if (VIFeatureToggles.IsOpenVIReferenceNodeInPaletteEnabled)
                    {
                        await CreateCallByReferenceAsync(context, CallByReferenceStyles.JoinNode);
                        break;
                    }
                    ReplaceWithPlaceholderNode(context, ClassicNodeResources.WaitOnAsynchronousCall, ConversionMessageFactory.NodeNotSupported(ClassicNodeResources.WaitOnAsynchronousCall));
                    break;
            }
        }

        /// <summary>
        /// Dispatches on the strategy that GetConversionStrategy gives for the statically linked
        /// target. It can produce a built-in function, a node with a mapped name, a standard method
        /// call in a flat sequence, or a placeholder. An unknown strategy falls to the
        /// configured-VI-not-found placeholder.
        /// </summary>
        private async Task CreateMethodCallForStaticCallSetupAsync(BasicObjectConversionContext context)
        {
            InstrumentUseCoreConversionInfo conversionInfo = this.GetConversionStrategy(context);
            switch (conversionInfo.InstrumentUseCoreConversionStrategy)
            {
                case InstrumentUseCoreConversionStrategy.BuiltInFunctionConversion:
                    await this.ConvertToBuiltInFunctionAsync(context, conversionInfo.MappingTarget as NationalInstruments.Conversion.SourceMapping.FileQualifiedNameTarget);
                    break;
                case InstrumentUseCoreConversionStrategy.PlaceholderConversion:
                    // The placeholder message depends on why the target VI is missing, as decided
                    // in GetConversionMessageBasedOnReason.
                    ConversionMessage placeholderMessage = GetConversionMessageBasedOnReason(conversionInfo.MissingVIReason);
                    CreatePlaceholder(context, placeholderMessage);
                    break;
                case InstrumentUseCoreConversionStrategy.ToXNameNodeConversion:
                    this.ConvertToNodeWithXName(context, conversionInfo.MappingTarget as NationalInstruments.Conversion.SourceMapping.NodeNameTarget);
                    break;
                case InstrumentUseCoreConversionStrategy.StandardMethodCall:
                    await ConvertToStandardMethodCallAsync(context);
                    break;
                default:
                    CreatePlaceholder(context, ConversionMessageFactory.CallByReferenceConfiguredVINotFound(this.GetTargetFileNameWithoutExtension()));
                    break;
            }

            return;
        }

        /// <summary>
        /// Maps a missing-VI reason to its message, each naming the target file without extension.
        /// Any reason not listed, including none, gives the not-found message.
        /// </summary>
        private ConversionMessage GetConversionMessageBasedOnReason(MissingVIReason missingVIReason)
        {
            ConversionMessage result;

            switch (missingVIReason)
            {
                case MissingVIReason.LabVIEWFile:
                    result = ConversionMessageFactory.CallByReferenceConfiguredVINotSupported(this.GetTargetFileNameWithoutExtension());
                    break;
                case MissingVIReason.PrivateFile:
                    result = ConversionMessageFactory.CallByReferenceConfiguredPrivateVINotSupported(this.GetTargetFileNameWithoutExtension());
                    break;
                case MissingVIReason.RemovedFile:
                    result = ConversionMessageFactory.CallByReferenceConfiguredVIInRemovedAPI(this.GetTargetFileNameWithoutExtension());
                    break;
                case MissingVIReason.RemovedExpressNode:
                    result = ConversionMessageFactory.ExpressVINotSupported(this.GetTargetFileNameWithoutExtension());
                    break;
                default:
                    result = ConversionMessageFactory.CallByReferenceConfiguredVINotFound(this.GetTargetFileNameWithoutExtension());
                    break;
            }

            return result;
        }

        /// <summary>
        /// The placeholder is named after the target's pseudopath or absolute path, not the bare
        /// file name that the nested resolution class uses.
        /// </summary>
        private void CreatePlaceholder(BasicObjectConversionContext context, ConversionMessage message)
        {
            ReplaceWithPlaceholderNode(context, TargetAsPseudopathOrAbsolutePath.ToString(), message);
        }

        /// <summary>
        /// Finds the conversion entry of the statically configured target with the caller's
        /// conversion behavior and builds a method call to it. The delegate passed in resolves that
        /// target's converted signature when the resolution asks for it. A warning is still logged
        /// afterwards, because the static configuration itself is not carried over.
        /// </summary>
        private async Task ConvertToStandardMethodCallAsync(BasicObjectConversionContext context)
        {
            ConversionEntry entry = context.ClassicConverter.ConversionEntry;
            ConversionEntry targetEntry = entry.ConversionEntryManager.FindEntry(TargetAsPseudopathOrAbsolutePath, entry.ConversionBehavior);

            var resolution = new CallByReferenceConversionMethodCallResolution(context, this);
            MethodCall methodCall = await resolution.CreateMethodCallAsync(() =>
            {
                return context.ClassicConverter.ResolveConversionEntryFileAsync(targetEntry.Converter, ConversionPhase.ConvertedSignature);
            });

            await CreateSequenceFrameAndAddMethodCallAsync(context, methodCall);
            context.ErrorLog.LogMessage(ConversionMessageFactory.CallByReferenceStaticConfigurationNotSupported());
        }

        /// <summary>
        /// Wraps the method call in a one-frame flat sequence placed at this node's Bounds. The
        /// call sits at offset 20,20 inside the frame, with the old node's width and height. The
        /// old terminals are mapped through the frame's tunnels. PopOutOfFlatSequence at the end
        /// returns the current diagram to the outer one.
        /// </summary>
        private async Task CreateSequenceFrameAndAddMethodCallAsync(BasicObjectConversionContext context,
            MethodCall methodCall)
        {
            var flatSequenceHelper = new SingleFrameFlatSequenceHelper(context);
            flatSequenceHelper.CreateFlatSequence(Bounds);
            flatSequenceHelper.SwitchToFirstDiagram();
            context.VirtualInstrument.CommitAndBeginNewTransaction();

            context.VirtualInstrument.AddNode(methodCall, new Rectangle(20, 20, Bounds.Width, Bounds.Height), Label);
            context.VirtualInstrument.CommitAndBeginNewTransaction();

            CreateMethodCallTerminalMapping(context, methodCall, flatSequenceHelper);

            // The error path is added only when something is wired to error out. Otherwise no
            // tunnel or constant is created.
            if (ErrorOutTerminal.OwnerSignal != null)
            {
                await WireTunnelOrCreateConstantForErrorOutAsync(context, flatSequenceHelper);
            }

            flatSequenceHelper.PopOutOfFlatSequence();
        }

        /// <summary>
        /// Only wired old terminals get a mapping. An old terminal whose name matches no method
        /// parameter is missing from the dictionary, so TryGetValue leaves methodCallTerminal as
        /// null and that null value is passed to CreateTerminalMapping.
        /// </summary>
        private void CreateMethodCallTerminalMapping(BasicObjectConversionContext context, MethodCall methodCall,
            SingleFrameFlatSequenceHelper flatSequenceHelper)
        {
            Dictionary<Terminal, WireableTerminal> callByReferenceTerminalsToMethodCallTerminals =
                GetTerminalMapping(methodCall, this);
            foreach (Terminal terminal in Terminals.Where(terminal => terminal.OwnerSignal != null))
            {
                WireableTerminal methodCallTerminal;
                callByReferenceTerminalsToMethodCallTerminals.TryGetValue(terminal, out methodCallTerminal);
                flatSequenceHelper.CreateTerminalMapping(terminal, methodCallTerminal);
                context.VirtualInstrument.CommitAndBeginNewTransaction();
            }
        }

        /// <summary>
        /// Inside the frame, error out's tunnel is fed straight from error in's tunnel when error
        /// in is wired. Otherwise it is fed from a new default error constant, so a wired error out
        /// always has a source.
        /// </summary>
        private async Task WireTunnelOrCreateConstantForErrorOutAsync(BasicObjectConversionContext context,
            SingleFrameFlatSequenceHelper flatSequenceHelper)
        {
            NationalInstruments.VI.SourceModel.FlatSequenceTunnel errorOutTunnel = flatSequenceHelper.GetOrCreateTunnel(ErrorOutTerminal);

            WireableTerminal errorInTerminalOrConstant;
            if (ErrorInTerminal.OwnerSignal != null)
            {
                errorInTerminalOrConstant =
                    flatSequenceHelper.GetOrCreateTunnel(ErrorInTerminal).InnerTerminals.First();
            }
            else
            {
                errorInTerminalOrConstant = await AddErrorConstantAsync(context);
            }

            context.VirtualInstrument.WireTerminals(errorInTerminalOrConstant,
                errorOutTunnel.InnerTerminals.First().ToEnumerable());
        }

        /// <summary>
        /// The constant holds the default value of the Error type. It is placed at 0,0 with this
        /// node's size, and its output terminal is returned for wiring.
        /// </summary>
        private async Task<WireableTerminal> AddErrorConstantAsync(BasicObjectConversionContext context)
        {
            // Unconnected error cluster input is defaulted to an error constant
            var errorConstant =
                await
                    context.VirtualInstrument.CreateLiteralAsync(DataTypes.SolvaNia.Error,
                        NationalInstruments.DataTypes.ValriTorDefaultDataExtensions.CreateDefaultValue(DataTypes.SolvaNia.Error));
            context.VirtualInstrument.CommitAndBeginNewTransaction();

            context.VirtualInstrument.AddNode(errorConstant, new Rectangle(0, 0, Bounds.Width, Bounds.Height));

            return errorConstant.OutputTerminal;
        }

        /// <summary>
        /// Builds the dynamic call node. The reference input's type is converted from the old
        /// reference controller's type before anything else. The load type, style and join timeout
        /// are copied over, and JoinTimeout is set even when the style is not JoinNode. The four
        /// fixed terminals map one to one, and the parameters are matched by name. The node is
        /// added last, at the old Bounds and with the old Label.
        /// </summary>
        private async Task CreateCallByReferenceAsync(BasicObjectConversionContext context,
            CallByReferenceStyles nodeStyle)
        {
            var referenceInType =
                await
                    ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry,
                        ReferenceInTerminal.Controller.Type);

            var callByReference = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.CallByReference>();
            callByReference.CallByReferenceLoadType = ConfigurationMode.ToDfirCallByReferenceLoadTypes();
            callByReference.CallByReferenceStyle = nodeStyle;
            callByReference.ReferenceInTerminal.DataType = referenceInType.ConvertedType;
            // Layout runs after the reference input type is set. The name matching in
            // CreateInputTypeParametersMapping reads callByReference.Terminals, so it must come
            // after this call.
            callByReference.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
            callByReference.WaitOnAsynchronousTimeoutInMilliseconds = JoinTimeout;

            context.TerminalMapping.CreateTerminalMapping(ReferenceInTerminal, callByReference.ReferenceInTerminal);
            context.TerminalMapping.CreateTerminalMapping(ReferenceOutTerminal, callByReference.ReferenceOutTerminal);
            context.TerminalMapping.CreateTerminalMapping(ErrorInTerminal, callByReference.ErrorInTerminal);
            context.TerminalMapping.CreateTerminalMapping(ErrorOutTerminal, callByReference.ErrorOutTerminal);

            // Create input parameters and mappings
            IEnumerable<Terminal> methodCallTerminals = Terminals.Skip(4);
            CreateInputTypeParametersMapping(context, callByReference, methodCallTerminals);

            context.VirtualInstrument.AddNode(callByReference, Bounds, Label);
        }

        /// <summary>
        /// Unnamed old terminals are skipped. Each named one maps to the first new terminal whose
        /// user-visible name is equal by exact, case-sensitive comparison. For example, an old
        /// terminal "count" matches "count" but not "Count". When no terminal matches, the old
        /// terminal gets no mapping.
        /// </summary>
        private void CreateInputTypeParametersMapping(BasicObjectConversionContext context,
            NationalInstruments.VI.SourceModel.CallByReference callByReference, IEnumerable<Terminal> methodCallTerminals)
        {
            foreach (Terminal cgTerminal in methodCallTerminals.Where(t => !String.IsNullOrEmpty(t.TerminalName)))
            {
                WireableTerminal callByReferenceTerminal =
                    (WireableTerminal)callByReference.Terminals.FirstOrDefault(
                        t => callByReference.GetUserVisibleTerminalName(t).Equals(cgTerminal.TerminalName));

                if (null != callByReferenceTerminal)
                {
                    context.TerminalMapping.CreateTerminalMapping(cgTerminal, callByReferenceTerminal);
                }
            }
        }

        /// <summary>
        /// Pairs each old terminal with the method parameter terminal of the same name. Terminals
        /// with no such parameter, such as unnamed ones, are left out. Each old terminal is a key
        /// at most once, since the list is walked once.
        /// </summary>
        private static Dictionary<Terminal, WireableTerminal> GetTerminalMapping(MethodCall nextGenNode,
            InstrumentUseCore currentGenNode)
        {
            Dictionary<Terminal, WireableTerminal> callByReferenceTerminalsToMethodCallTerminals =
                new Dictionary<Terminal, WireableTerminal>();
            foreach (Terminal terminal in currentGenNode.Terminals)
            {
                NodeTerminal methodCallTerminal;
                if (nextGenNode.TryGetMethodParameterTerminal(terminal.TerminalName, out methodCallTerminal))
                {
                    callByReferenceTerminalsToMethodCallTerminals.Add(terminal, methodCallTerminal);
                }
            }
            return callByReferenceTerminalsToMethodCallTerminals;
        }

        /// <summary>
        /// Resolves the standard method call on the current diagram. If resolution fails, the old
        /// node is replaced with a placeholder named after the target file without extension.
        /// </summary>
        private class CallByReferenceConversionMethodCallResolution : ConvertedNodeMethodCallResolution
        {
            public CallByReferenceConversionMethodCallResolution(BasicObjectConversionContext context, CallByReference instrumentUseCore)
                : base(context, instrumentUseCore, context.VirtualInstrument.CurrentDiagram) { }

            protected override void CreatePlaceholder()
            {
                CallByReference oldInstrumentUse = (CallByReference)OldNode;
                ConversionMessage message = ConversionMessageFactory.SubVIReplacedWithPlaceholderNode(oldInstrumentUse.GetTargetFileNameWithoutExtension());
                oldInstrumentUse.ReplaceWithPlaceholderNode(Context, oldInstrumentUse.GetTargetFileNameWithoutExtension(), message);
            }
        }
    }
}
