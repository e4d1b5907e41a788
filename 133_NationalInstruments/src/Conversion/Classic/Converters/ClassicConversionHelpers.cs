using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Drawing = System.Drawing;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.ConversionBatchRules;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Restricted.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.VI;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using Node = NationalInstruments.Conversion.Classic.Heap.Node;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Structure = NationalInstruments.Conversion.Classic.Heap.Structure;
using Label = NationalInstruments.Conversion.Classic.Heap.Label;
using FlatSequenceTunnel = NationalInstruments.Conversion.Classic.Heap.FlatSequenceTunnel;
using Diagram = NationalInstruments.SourceModel.Diagram;
using BorderNode = NationalInstruments.SourceModel.BorderNode;
using MethodCall = NationalInstruments.SourceModel.MethodCall;
using Primitive = NationalInstruments.VI.SourceModel.Primitive;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using WaveformType = NationalInstruments.Conversion.Classic.Types.WaveformType;
using PlaceholderTunnel = NationalInstruments.SourceModel.PlaceholderTunnel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Helper class for performing common tasks in a classic vi converter
    /// </summary>
    public static class ClassicConversionHelpers
    {
        /// <summary>
        /// Performs boilerplate code for adding a next gen node to the diagram and for
        /// creating a terminal mapping.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="classicNode">The classic node</param>
        /// <param name="nextGenNode">The next gen node</param>
        public static void AddNode<T>(this BasicObjectConversionContext context,
            Node classicNode,
            T nextGenNode,
            Drawing.Rectangle bounds,
            INodeTerminalMapper nodeTerminalMapper) where T : SourceModel.Node
        {
            context.VirtualInstrument.AddNode<T>(nextGenNode, bounds, classicNode.Label);
            context.TerminalMapping.CreateTerminalMappingForNode(classicNode, (SourceModel.Node)nextGenNode, nodeTerminalMapper);
        }

        /// <summary>
        /// Adds a next gen node to the diagram using the given bounds and the default terminal mapper.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="classicNode">The classic node</param>
        /// <param name="nextGenNode">The next gen node</param>
        /// <param name="bounds">The bounds of the next gen node</param>
        public static void AddNode<T>(this BasicObjectConversionContext context,
            Node classicNode,
            T nextGenNode,
            Drawing.Rectangle bounds) where T : SourceModel.Node
        {
            AddNode(context, classicNode, nextGenNode, bounds, null);
        }

        /// <summary>
        /// Adds a next gen node to the diagram using the bounds of the classic node and the default terminal mapper.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="classicNode">The classic node</param>
        /// <param name="nextGenNode">The next gen node</param>
        public static void AddNode<T>(this BasicObjectConversionContext context,
            Node classicNode,
            T nextGenNode) where T : SourceModel.Node
        {
            AddNode(context, classicNode, nextGenNode, classicNode.Bounds);
        }

        /// <summary>
        /// This adds a vi used as a subvi to a next gen diagram without regard for the
        /// owning vi in the current gen, allowing potentially memloaded content to disappear
        /// at any inopportune time.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="classicNode">The classic representation of the qualified name to be added</param>
        /// <param name="nodeNameTarget">The named node target to add to the next-gen diagram</param>
        public static void AddNodeFromNodeNameTarget(this BasicObjectConversionContext context, Node classicNode, NodeNameTarget nodeNameTarget)
        {
            AddNodeFromNodeNameTarget(context, classicNode, nodeNameTarget, null);
        }

        /// <summary>
        /// This adds a vi used as a subvi to a next gen diagram without regard for the
        /// owning vi in the current gen, allowing potentially memloaded content to disappear
        /// at any inopportune time.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="classicNode">The classic representation of the qualified name to be added</param>
        /// <param name="nodeNameTarget">The named node target to add to the next-gen diagram</param>
        /// <param name="terminalMapper">A terminal mapper or null if using default</param>
        public static void AddNodeFromNodeNameTarget(this BasicObjectConversionContext context, Node classicNode, NodeNameTarget nodeNameTarget, INodeTerminalMapper terminalMapper)
        {
            XName methodCallTarget = nodeNameTarget.NodeName;
            var nextGenSubVI = context.VirtualInstrument.CreateNode<SourceModel.Node>(methodCallTarget.LocalName, methodCallTarget.NamespaceName);
            if (nextGenSubVI != null)
            {
                // The label is set to prefer the next gen name before the node is added, so the
                // added node picks that up.
                if (classicNode.Label != null)
                {
                    classicNode.Label.PreferNextGenLabel = true;
                }

                AddNode(context,
                    classicNode,
                    nextGenSubVI,
                    classicNode.Bounds,
                    terminalMapper);
                // The mapping warning is logged only when the node was created. A missing node
                // becomes a placeholder with a not-found message.
                nodeNameTarget.LogMappingTargetWarningMessage(context, methodCallTarget.LocalName);
            }
            else
            {
                // if not found, replace with a placeholder node
                string details = "Missing Node " + methodCallTarget;
                ConversionMessage message = ConversionMessageFactory.SubVINotFound(methodCallTarget.ToString());
                classicNode.ReplaceWithPlaceholderNode(context, details, message);
            }
        }

        /// <summary>
        /// Create the next-gen structure using the bounds of the vi.
        /// </summary>
        /// <param name="virtualInstrument">The virtual instrument to add the structure to</param>
        /// <param name="classicStructure">The original classic structure</param>
        /// <param name="nextGenStructure">The new next-gen structure</param>
        internal static void AddStructure(this NextGenDefinition virtualInstrument, Structure classicStructure, SourceModel.Structure nextGenStructure)
        {
            // The structure keeps the classic size but never goes below its own minimum in either
            // dimension.
            nextGenStructure.Width = Math.Max(classicStructure.Bounds.Width, nextGenStructure.MinimumSize.Width);
            nextGenStructure.Height = Math.Max(classicStructure.Bounds.Height, nextGenStructure.MinimumSize.Height);

            virtualInstrument.AddStructure(nextGenStructure, classicStructure.Bounds, classicStructure.Label);
        }

        /// <summary>
        /// Checks if a vi is a class dynamic dispatch vi, create the appropriate node for it, and add it to the given diagram
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="oldNode">The old node</param>
        /// <param name="methodCallTarget">The path of the invoked subvi</param>
        /// <param name="nodeTerminalMapper">The node terminal mapper, or null if using the default mapper</param>
        /// <param name="domainName">The help domain name</param>
        /// <returns>True if the subvi could be resolved</returns>
        public static Task<MethodCall> AddVIMethodCallToDiagramAsync(this BasicObjectConversionContext context,
            Node oldNode,
            QualifiedName methodCallTarget,
            INodeTerminalMapper nodeTerminalMapper,
            String domainName = "NI.LabVIEW.VI")
        {
            var builder = new VICallResolution(context, oldNode, methodCallTarget, nodeTerminalMapper) { DomainName = domainName };
            return builder.CreateMethodCallAsync(() => context.ClassicConverter.ResolveFileAsync(methodCallTarget));
        }

        /// <summary>
        /// Checks if a vi is a class dynamic dispatch vi, create the appropriate node for it, and add it to the given diagram
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="oldNode">The old node</param>
        /// <param name="methodCallTarget">The path of the invoked subvi</param>
        /// <returns>True if the subvi could be resolved</returns>
        public static Task<MethodCall> AddVIMethodCallToDiagramAsync(this BasicObjectConversionContext context,
            Node oldNode,
            QualifiedName methodCallTarget)
        {
            var builder = new CustomVICallResolution(context, oldNode) { DomainName = "NI.LabVIEW.VI" };
            return builder.CreateMethodCallAsync(() => context.ClassicConverter.ResolveFileAsync(methodCallTarget));
        }

        /// <summary>
        /// Checks if a vi is a class dynamic dispatch vi, create the appropriate node for it, and add it to the given diagram
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="oldBasicObject">The old node</param>
        /// <param name="position">The position of the nwe node</param>
        /// <param name="methodCallTarget">The path of the invoked subvi</param>
        /// <returns>True if the subvi could be resolved</returns>
        public static Task<MethodCall> AddVIMethodCallToDiagramAsync(this BasicObjectConversionContext context,
            BasicObject oldBasicObject,
            SMPoint position,
            QualifiedName methodCallTarget)
        {
            var builder = new CustomVICallResolution(context, oldBasicObject, position) { DomainName = "NI.LabVIEW.VI" };
            return builder.CreateMethodCallAsync(() => context.ClassicConverter.ResolveFileAsync(methodCallTarget));
        }

        /// <summary>
        /// Checks if a vi is a class dynamic dispatch vi and add VI Method Node (for a conversion target to an existing envoy).
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="oldNode">The node on the opened or memory-loaded classic diagram</param>
        /// <param name="fileQualifiedNameTarget">The target of a file qualified name</param>
        /// <param name="helpDomainName">The help domain name</param>
        /// <returns></returns>
        public static async Task AddVIMethodCallFromQualifiedNameTargetAsync(
            this BasicObjectConversionContext context,
            Node oldNode,
            FileQualifiedNameTarget fileQualifiedNameTarget,
            String helpDomainName)
        {
            await context.AddVIMethodCallFromQualifiedNameTargetAsync(oldNode, fileQualifiedNameTarget, helpDomainName, null);
        }

        /// <summary>
        /// Checks if a vi is a class dynamic dispatch vi and add VI Method Node (for a conversion target to an existing envoy).
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="oldNode">The node on the opened or memory-loaded classic diagram</param>
        /// <param name="fileQualifiedNameTarget">The target of a file qualified name</param>
        /// <param name="helpDomainName">The help domain name</param>
        /// <param name="terminalMapper">A terminal mapper or null if using default</param>
        /// <returns></returns>
        internal static async Task AddVIMethodCallFromQualifiedNameTargetAsync(
            this BasicObjectConversionContext context,
            Node oldNode,
            FileQualifiedNameTarget fileQualifiedNameTarget,
            String helpDomainName,
            INodeTerminalMapper terminalMapper)
        {
            await context.AddVIMethodCallToDiagramAsync(oldNode, fileQualifiedNameTarget.QualifiedName, terminalMapper, helpDomainName);
            // The warning is logged after the call is added, whether or not the callee resolved.
            fileQualifiedNameTarget.LogMappingTargetWarningMessage(context, fileQualifiedNameTarget.QualifiedName.ToString());
        }

        /// <summary>
        /// Checks repeat calls of a poly with manual selection are not inconsistent with the number of terminals and adjust to shared type setting.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="instrumentUse">The instrument to use</param>
        /// <param name="calleeEnvoy">The envoy for the callee vi.</param>
        public static void SetConversionErrorIfCallingPolyVIWithManualSelection(this BasicObjectConversionContext context,
            InstrumentUse instrumentUse,
            Envoy calleeEnvoy)
        {
            // Missing arguments, or a callee that is not a VI, end the check with nothing logged.
            if (instrumentUse == null || calleeEnvoy == null) return;

            var classicPolyViCall = instrumentUse as PolyIUse;
            var viDefinition = calleeEnvoy.ReferenceDefinition as NationalInstruments.VI.SourceModel.VirtualInstrument;
            if (viDefinition is null) return;

            // A non-empty overload group marks an adapt-to-type poly VI. For a poly call, only a
            // manual selection (index not -1) on such a VI is logged. A non-poly use of one is
            // always logged.
            bool isAdaptToTypePoly = !string.IsNullOrEmpty(viDefinition.OverloadGroup);
            if (classicPolyViCall != null)
            {
                // manual selection
                if (classicPolyViCall.PreferredInstanceIndex != -1)
                {
                    if (isAdaptToTypePoly)
                    {
                        // manual selection for adapt to type poly
                        context.ErrorLog.LogMessage(ConversionMessageFactory.PolyVIManualSelectionOnAdaptToTypeNotSupported(instrumentUse.FileName));
                    }
                }
            }
            else
            {
                if (isAdaptToTypePoly)
                    context.ErrorLog.LogMessage(ConversionMessageFactory.PolyVIManualSelectionOnAdaptToTypeNotSupported(instrumentUse.FileName));
            }
        }

        /// <summary>
        /// Resolves the filename.
        /// </summary>
        /// <param name="converter">The converter.</param>
        /// <param name="targetName">Name of the target.</param>
        /// <returns></returns>
        [Obsolete("Use DefinitionGeneratingConverter.ResolveFileAsync instead.",false)]
        [ExcludeFromCodeCoverage]
         public static Task<Envoy> ResolveFileAsync(this ClassicFileConverter converter, QualifiedName targetName)
        {
            var dfc = converter as DefinitionGeneratingConverter;
            if (!(converter is DefinitionGeneratingConverter))
                throw new ArgumentException("Must call this method on a DefinitionGeneratingConverter.", nameof(converter));

            return dfc.ResolveFileAsync(targetName);
        }

        /// <summary>
        /// Attempts to retrieve the error terminal from the passed in set of terminals.
        /// </summary>
        /// <param name="terminals">The potential error terminals.</param>
        /// <returns>The first error terminal in the list, or null if not found.</returns>
        public static WireableTerminal GetErrorTerminal(IEnumerable<SourceModel.Terminal> terminals)
        {
            return terminals.Where(terminal => terminal.DataType.IsError()).Select(terminal => terminal as WireableTerminal).FirstOrDefault();
        }

        /// <summary>
        /// Creates a tunnel on the passed in structure.
        /// </summary>
        /// <typeparam name="T">The type of tunnel to create.</typeparam>
        /// <param name="parentStructure">The structure to create the tunnel on.</param>
        /// <param name="output">true if it is an output tunnel; false if it is an input tunnel.</param>
        /// <param name="location">The location of the tunnel.  If output is true then the location refers to the right
        /// side of the tunnel, otherwise it refers to the left side.</param>
        /// <returns>The newly created tunnel.</returns>
        public static T CreateTunnel<T>(this SourceModel.Structure parentStructure, bool output, Drawing.Point location) where T : BorderNode
        {
            var tunnel = CreateTunnel<T>(parentStructure, output);

            // create and position tunnel
            tunnel.Left = StockDiagramGeometries.CoerceToGrid(location.X);
            tunnel.Top = StockDiagramGeometries.CoerceToGrid(location.Y);

            return tunnel;
        }

        /// <summary>
        /// Creates a tunnel on the passed in structure.
        /// </summary>
        /// <typeparam name="T">The type of tunnel to create.</typeparam>
        /// <param name="parentStructure">The structure to create the tunnel on.</param>
        /// <param name="output">true if it is an output tunnel; false if it is an input tunnel.</param>
        /// <returns>The newly created tunnel.</returns>
        public static T CreateTunnel<T>(this SourceModel.Structure parentStructure, bool output) where T : BorderNode
        {
            // Output tunnels attach to the last nested diagram and input tunnels to the first. For
            // a multi-frame sequence, that means data leaves from the final frame and enters the
            // first.
            var innerDiagram = output ? parentStructure.NestedDiagrams.Last() : parentStructure.NestedDiagrams.First();

            return parentStructure.CreateBorderTunnel<T>(innerDiagram, parentStructure.OwningDiagram, output);
        }

        /// <summary>
        /// Creates a border tunnel on the passed in structure.
        /// </summary>
        /// <typeparam name="T">The type of tunnel to create.</typeparam>
        /// <param name="parentStructure">The structure to create the tunnel on.</param>
        /// <param name="innerDiagram">The inner diagram to use.</param>
        /// <param name="outerDiagram">The outer diagram to use.</param>
        /// <param name="output">true if it is an output tunnel; false if it is an input tunnel.</param>
        /// <returns>The newly created tunnel.</returns>
        public static T CreateBorderTunnel<T>(this SourceModel.Structure parentStructure, Diagram innerDiagram, Diagram outerDiagram, bool output) where T : BorderNode
        {
            // Data flows from the previous diagram to the next one. For an output, that is inner
            // to outer, and the docking side follows the direction.
            var previousDiagram = output ? innerDiagram : outerDiagram;
            var nextDiagram = output ? outerDiagram : innerDiagram;

            var tunnel = parentStructure.MakeDefaultBorderNode(previousDiagram, nextDiagram) as T;
            tunnel.Docking = output ? BorderNodeDocking.Right : BorderNodeDocking.Left;

            return tunnel;
        }

        /// <summary>
        /// Creates an inner border tunnel on the passed in structure.
        /// </summary>
        /// <typeparam name="T">The type of tunnel to create.</typeparam>
        /// <param name="parentStructure">The structure to create the tunnel on.</param>
        /// <param name="previousDiagram">The diagram before the nested diagram the inner tunnel resides on.</param>
        /// <param name="nextDiagram">The diagram after the nested diagram the inner tunnel resides on.</param>
        /// <returns>The newly created tunnel.</returns>
        public static T CreateInnerTunnel<T>(this SourceModel.Structure parentStructure, Diagram previousDiagram, Diagram nextDiagram) where T : BorderNode
        {
            var tunnel = parentStructure.MakeDefaultBorderNode(previousDiagram, nextDiagram) as T;
            tunnel.Docking = BorderNodeDocking.Inside;

            return tunnel;
        }

        /// <summary>
        /// Sets up the primary inner terminals and primary outer terminal of the next gen tunnel.
        /// This method performs mapping between the primary terminals of the Classic and Next Gen tunnels.
        /// </summary>
        /// <param name="classicTunnel">The classic tunnel we should take our map to.</param>
        /// <param name="nextGenTunnel">The new next gen tunnel to set up.</param>
        /// <param name="terminalMapping">The terminal mapping.</param>
        public static void SetupTunnelBase(this ITunnel classicTunnel, SourceModel.Tunnel nextGenTunnel, ITerminalMapping terminalMapping)
        {
            int i = 0;
            // Classic inner terminals are matched by index to the next gen inner terminals.
            // Missing classic terminals at an index are skipped, and the outer terminal maps only
            // if present.
            foreach (var nextGenInnerTerminal in nextGenTunnel.PrimaryInnerTerminals)
            {
                var curGenInnerTerminal = classicTunnel.GetInnerTerminal(i);
                if (curGenInnerTerminal != null)
                {
                    terminalMapping.CreateTerminalMapping(curGenInnerTerminal, nextGenInnerTerminal);
                }
                i++;
            }

            var curGenOuterTerminal = classicTunnel.OuterTerminal;
            if (curGenOuterTerminal != null)
            {
                terminalMapping.CreateTerminalMapping(curGenOuterTerminal, nextGenTunnel.OuterTerminal);
            }
        }

        /// <summary>
        /// Creates new project for conversion work to be done in
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="fileName">The name of the default next gen source file</param>
        /// <returns>The project that should be used for conversion</returns>
        public static async Task<Project> CreateProjectAsync(ICompositionHost host, string fileName)
        {
            IStorageType storageType = (IStorageType)host.GetExports(typeof(IStorageType),
                typeof(IStorageTypeInfo), string.Empty)
                .First(t => ((IStorageTypeInfo)t.Metadata).UniqueId == "{D0DB184B-DE37-4616-8C10-8FCB5D0F5665}").Value;

         	var docManager = host.GetSharedExportedValue<IDocumentManager>();
            ProjectCreateInfo projectInfo = new ProjectCreateInfo(false, fileName, storageType);
            // A null result from NewProjectAsync means no project was created. Otherwise the
            // active project is taken to be the new one.
            var project = await docManager.NewProjectAsync(projectInfo) != null ? docManager.ActiveProject : null;

            if (project == null)
            {
                throw new InvalidOperationException("Project should not be null");
            }

            // The null-target scope is added at most once, inside a conversion-tagged transaction.
            using (var activeTransaction = project.ActiveTargetEnvoy.TransactionManager.BeginConversionTransaction("Add null target", TransactionPurpose.Convert))
            {
                if (project.GetNullTarget() == null)
                {
                    project.AddNewScope("NullTarget");
                }
                activeTransaction.Commit();
            }

            return project;
        }

        /// <summary>
        /// Creates a node with a certain name.
        /// </summary>
        /// <typeparam name="TNodeType">The next gen type.</typeparam>
        /// <param name="host">The host.</param>
        /// <param name="nodeType">Type of the node.</param>
        /// <returns>The node that gets created.</returns>
        internal static TNodeType CreateNode<TNodeType>(ICompositionHost host, Type nodeType) where TNodeType : SourceModel.Node
        {
            try
            {
                // A factory failure reported as InvalidOperationException becomes null, so callers
                // must check. The cast also gives null when the element is not TNodeType.
                return host.GetSharedExportedValue<SourceModel.Persistence.ParsedElementFactory>().CreateNewElement(nodeType) as TNodeType;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a node with a certain name
        /// </summary>
        /// <typeparam name="TNodeType">The next gen type</typeparam>
        /// <param name="host">The host</param>
        /// <param name="nodeFactoryId">The Factory id name of the node</param>
        /// <param name="nodeNamespace">The namespace of the node</param>
        /// <returns>The node that gets created</returns>
        public static TNodeType CreateNode<TNodeType>(ICompositionHost host, string nodeFactoryId, string nodeNamespace) where TNodeType : SourceModel.Node
        {
            try
            {
                var persistenceManager = host.GetSharedExportedValue<SourceModel.Persistence.ParsedElementFactory>();
                var nodeName = XName.Get(nodeFactoryId, nodeNamespace);
                return persistenceManager.GetFactoryMethod(nodeName)?.Invoke(ElementCreateInfo.ForNew) as TNodeType;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Method for creating a boolean constant
        /// </summary>
        /// <param name="vi">The virtual instrument</param>
        /// <param name="host">The host</param>
        /// <param name="value">The value of the boolean constant</param>
        /// <param name="bounds">The bounds for the boolean constant</param>
        /// <returns></returns>
        public static MocCommon.SourceModel.Literal CreateBooleanConstant(this NextGenDefinition vi, ICompositionHost host, bool value, System.Drawing.Rectangle bounds)
        {
            // Blocking on the async literal creation keeps this method synchronous. The output
            // type is set again after the node is added.
            var constant = vi.CreateLiteralAsync(SolvaNia.Boolean, value).GetAwaiter().GetResult();
            vi.AddNode(constant, bounds);
            constant.OutputTerminal.DataType = SolvaNia.Boolean;

            return constant;
        }

        /// <summary>
        /// Maps a classic FPC to a next-gen CreateDataAccessorOptions instance
        /// </summary>
        /// <param name="controller">source FPC</param>
        /// <param name="errorLog">to log any errors encountered during the mapping</param>
        /// <returns>a new mapped next gen instance</returns>
        internal static CreateDataAccessorOptions DataAccessorOptionsFromController(this FrontPanelController controller, IMessageLog errorLog)
        {
            var dataDisplay = controller.DataDisplay;
            return new CreateDataAccessorOptions
            {
                NameSource = controller,
                DefaultValue = controller.DefaultValue.GetValueOrDefault(),
                OriginalDataType = controller.Type,
                Indicator = controller.IndicatorOnly,
                CallUsage = controller.CallUsage,
                AdaptToSource = dataDisplay != null && dataDisplay.AdaptToSource,
                Parameter = controller.ConnectionNumber > -1
            };
        }

        /// <summary>
        /// Retrieves an existing data item, or null if no item can be found
        /// </summary>
        /// <param name="context">current context</param>
        /// <param name="createOptions">describes creation options and defines a means of maintaining identity for created items</param>
        /// <returns>a DataItem instance or null</returns>
        public static DataItem FindDataItem(
            this BasicObjectConversionContext context,
            CreateDataAccessorOptions createOptions)
        {
            return ((ClassicConverter)context.ClassicConverter).DataItemStateManager.GetDataItem(createOptions);
        }

        /// <summary>
        /// Creates a new DataAccessor that wraps an existing DataItem
        /// </summary>
        /// <param name="dataItem">wrapped DataItem</param>
        /// <param name="options">options for data accessor construction</param>
        /// <param name="context">current conversion context</param>
        /// <returns>a dataaccessor instance</returns>
        public static DataAccessor CreateDataAccessor(this DataItem dataItem, CreateDataAccessorOptions options, BasicObjectConversionContext context)
        {
            return CreateDataAccessor(dataItem, options.Indicator, context);
        }

        /// <summary>
        /// Locates any data accessors on the specified VI parent for the specified <paramref name="dataItem"/>.
        /// </summary>
        /// <param name="dataItem">next generation data item</param>
        /// <param name="indicator">flag indicating whether the data accessor should be a read accessor</param>
        /// <param name="context">current conversion context</param>
        /// <returns>new or existing data accessor, depending on current state</returns>
        public static DataAccessor CreateDataAccessor(this DataItem dataItem, bool indicator, BasicObjectConversionContext context)
        {
            var vi = NationalInstruments.VI.SourceModel.VirtualInstrument.GetVirtualInstrument(dataItem);
            // An unplaced accessor already bound to this data item is reused, so a data item gets
            // at most one accessor per VI. A new one is created only when none is found or the
            // item has no VI.
            var existing = vi != null ? vi.DiagramUnplacedItems.Components.OfType<DataAccessor>().FirstOrDefault(da => da.DataItem == dataItem) : null;
            DataAccessor accessor = existing ?? context.VirtualInstrument.CreateNode<DataAccessor>();

            accessor.DataItem = dataItem;
            // Indicator data accessors are written to, so they get direction In. Controls get Out.
            accessor.Direction = indicator ? SourceModel.Direction.Input : SourceModel.Direction.Output;

            return accessor;
        }

        internal static async Task<VisualModel> CreateDefaultControlAsync(this BasicObjectConversionContext context,
            IControlContext controlContext)
        {
            var elements = await controlContext.CreateDefaultUIModelAsync(context);
            // Elements that are not UI models are logged as a failure, but the first visual model
            // is still returned if there is one.
            if (!elements.OfType<UIModel>().Any())
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.CouldNotCreateControlForType(controlContext.ControlDataType.AsFormattedStringSingleLine));
            }

            return elements.ToSafeEnumerable().OfType<VisualModel>().FirstOrDefault();
        }

        internal static NationalInstruments.VI.SourceModel.StaticControlReference CreateControlReferenceNode(this BasicObjectConversionContext context, VisualModel visualModel)
        {
            var referenceNode = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.StaticControlReference>();
            referenceNode.SourceVisual = visualModel;
            var textBoxSize = ClassicConversionHelpers.GetTextBoxSizeWithDefaults(referenceNode.SourceVisual?.ToPanelControl().Name);
            referenceNode.Width = textBoxSize.Width;

            return referenceNode;
        }

        /// <summary>
        /// Factory method for creating a Next Gen counter part to a current gen primitive.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="id">The id of the classic primitive</param>
        /// <returns>A Next Gen counterpart node to classic primitive of a given id</returns>
        internal static SourceModel.Node CreateNodeFromCurrentGenPrimitive(this BasicObjectConversionContext context, PrimitiveId id)
        {
            return context.Host.GetSharedExportedValue<CreateNextGenNodeHelper>().CreateNodeFromCurrentGenPrimitive(context.VirtualInstrument, id);
        }

        /// <summary>
        /// Method to create a primitive holding a constant, and to wire that primitive to the given terminal.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="literalType">The type of the literal.</param>
        /// <param name="bounds">The bounds for the literal.</param>
        /// <param name="terminal">The terminal to insert the constant to</param>

        [Obsolete("Use CreateAndWireOrDockConstantToTerminalAsync instead.", false)]
        [ExcludeFromCodeCoverage]
        public static void CreateAndWireOrDockConstantToTerminal(
            BasicObjectConversionContext context,
            ValriTor literalType,
            Drawing.Rectangle bounds,
            WireableTerminal terminal)
        {
            CreateAndWireOrDockConstantToTerminalAsync(context, literalType, bounds, terminal).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Method to create a primitive holding a constant, and to wire that primitive to the given terminal.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="literalType">The type of the literal.</param>
        /// <param name="bounds">The bounds for the literal.</param>
        /// <param name="terminal">The terminal to insert the constant to</param>
        /// <param name="dock">The flag to set if it is to be docked or not</param>
        /// <param name="literalValue">The defaut data value for the literal</param>

        [Obsolete("Use CreateAndWireOrDockConstantToTerminalAsync instead.", false)]
        [ExcludeFromCodeCoverage]
        public static void CreateAndWireOrDockConstantToTerminal(
           BasicObjectConversionContext context,
           ValriTor literalType,
           Drawing.Rectangle bounds,
           WireableTerminal terminal,
           bool dock, object literalValue)
        {
            CreateAndWireOrDockConstantToTerminalAsync(context, literalType, bounds, terminal, dock, literalValue).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Method to create a primitive holding a constant, and to wire that primitive to the given terminal.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="literalType">The type of the literal.</param>
        /// <param name="bounds">The bounds for the literal.</param>
        /// <param name="terminal">The terminal to insert the constant to</param>
        public static Task CreateAndWireOrDockConstantToTerminalAsync(
            this BasicObjectConversionContext context,
            ValriTor literalType,
            Drawing.Rectangle bounds,
            NationalInstruments.SourceModel.Terminal terminal)
        {
            return CreateAndWireOrDockConstantToTerminalAsync(context, literalType, bounds, terminal, true, null);
        }

        /// <summary>
        /// Method to create a primitive holding a constant, and to wire that primitive to the given terminal.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="literalType">The type of the literal.</param>
        /// <param name="bounds">The bounds for the literal.</param>
        /// <param name="terminal">The terminal to insert the constant to</param>
        /// <param name="dock">The flag to set if it is to be docked or not</param>
        /// <param name="literalValue">The defaut data value for the literal</param>
        public static async Task CreateAndWireOrDockConstantToTerminalAsync(
           this BasicObjectConversionContext context,
           ValriTor literalType,
           Drawing.Rectangle bounds,
           NationalInstruments.SourceModel.Terminal terminal,
           bool dock, object literalValue)
        {
            // With no value given, a default is made from the type. That may swap the type for the
            // placeholder type, and the literal then uses the swapped type.
            if (literalValue == null)
            {
                literalValue = CreateDefaultValue(ref literalType, context.ErrorLog);
            }
            var literal = await context.VirtualInstrument.CreateLiteralAsync(literalType, literalValue);
            // If the literal cannot be created, only a message is logged and the terminal stays
            // unwired.
            if (literal != null)
            {
                context.VirtualInstrument.AddNode(literal, bounds);
                context.VirtualInstrument.WireTerminals(literal.OutputTerminal, terminal.ToReadOnlyList());
                if (dock)
                {
                    LiteralHelpers.DockConstantTransacted(literal);
                }
            }
            else
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorInsertingNode());
            }
        }

        /// <summary>
        /// This is the default method to create a property node
        /// </summary>
        /// <param name="context">The current conversion context</param>
        /// <param name="instanceDataType">Type to set instance data type of the node</param>
        /// <returns></returns>
        public static MocCommon.SourceModel.PropertyNode CreatePropertyNode(this BasicObjectConversionContext context, ValriTor instanceDataType)
        {
            var propertyNode = context.VirtualInstrument.CreateNode<MocCommon.SourceModel.PropertyNode>();

            // A Void instance type leaves the node's default instance type in place.
            if (!instanceDataType.IsVoid())
            {
                propertyNode.InstanceDataType = instanceDataType;
            }

            return propertyNode;
        }

        //This was a method provided mainly for VIServer which still has the old format of the given ref whihc now
        //maintains state in NextGen, unlike in classic
        //Therefore to preserve the functionality from VIServer NodeRefToNodeRefByIndex, the method was replaced mostly by the content of the method below
        internal static MocCommon.SourceModel.PropertyNode AddPropertyNodeForValueTypes(this BasicObjectConversionContext context,
            Heap.Interfaces.IGrowableNode currentGenNode,
            ValriTor instanceDataType,
            SourceModel.Direction direction,
            IReadOnlyList<IEnumerable<string>> itemPaths,
            bool operationByName)
        {
            // The property node must come out having the first property item be named by name
            // if operating by name or as a name value pair i.e.
            // <Name>Name2</Name>
            // <Value>NodeName</Value>
            // This decision is left up to the individual nodes
            var node = CreatePropertyNode(context, instanceDataType);
            // Error terminals are turned off, so Terminals[0] and [1] below are the instance I/O
            // pair and the rest are property items.
            node.HasErrorTerminals = false;

            ConvertGrowableNode(context, currentGenNode, node);
            context.VirtualInstrument.AddNode(node, currentGenNode.Bounds);
            int nIoTerminals;
            NIFieldAccessPolicies accessPolicy;
            // For In, the first two classic terminals are the instance I/O pair and map to out
            // then in. For Out, only the first terminal is the instance input. nIoTerminals is the
            // offset of the first property item.
            switch (direction)
            {
                case SourceModel.Direction.Input:
                    accessPolicy = NIFieldAccessPolicies.Write;
                    nIoTerminals = 2;
                    // Get and I/O maps to the out terminal
                    context.TerminalMapping.CreateTerminalMapping(currentGenNode.Terminals[0], node.InstanceOutTerminal);
                    // Set and I/O maps to in terminal
                    context.TerminalMapping.CreateTerminalMapping(currentGenNode.Terminals[1], node.InstanceInTerminal);
                    break;
                case SourceModel.Direction.Output:
                    accessPolicy = NIFieldAccessPolicies.Read;
                    nIoTerminals = 1;
                    // Set only maps to the in terminal
                    context.TerminalMapping.CreateTerminalMapping(currentGenNode.Terminals[0], node.InstanceInTerminal);
                    break;
                default:
                    throw new ArgumentException("Invalid direction.", nameof(direction));
            }

            // Property items run from the classic index nIoTerminals onward, paired with next gen
            // items from 0. Count minus nIoTerminals loop passes cover them.
            for (int i = 0; i < currentGenNode.Terminals.Count() - nIoTerminals; ++i)
            {
                int termIndex = i + nIoTerminals;
                // property item terminals are in semantic order. They stay in order when you retarget from set -> get -> compound etc.
                // (get and set from compound) however when retargeted from set -> get_compound -> get_set you preserve the children
                // order but could end up with Set First/Get First. However, in Next Gen you only have Name/Value Pair for first two
                // items. A conversion error will take care of this and it is up to the user to fix it.
                var classicParam = currentGenNode.Terminals[termIndex];
                var nextGenNodeTerm = node.PropertyItemTerminalsInSemanticOrder.ElementAt(i);

                // No ActionDefaultValue classically I think the default access for that terminal is READ if it's the first item
                // This version of SetValueProperty can targeted both by name and by node ref. For the former, all of the access
                // policies must match the instance on which the node was operating in order to match compile behavior.
                if (operationByName)
                {
                    nextGenNodeTerm.Action = accessPolicy;
                }
                else
                {
                    // If this terminal is connected to an owner signal it must want to do some action on it
                    // since the Get I/O node can have shortcut terminals which never actually drive an action.
                    nextGenNodeTerm.Action = classicParam.OwnerSignal != null ? accessPolicy : NIFieldAccessPolicies.Read;
                }

                // For backward compatibility with compiled clusters, onlyl set a property path if one was passed in and the
                // index has not overflowed (other UID-ed Namespace, vi control overload, etc.).
                // All names should come across as ordered lists of just one entry. Missing or empty entires are ignored
                // In the case that this is by name and we should match the control name on all nodes
                if (itemPaths.Count > i)
                {
                    var cpath = itemPaths.ElementAt(i).Any() ? itemPaths.ElementAt(i) : new[] { classicParam.TerminalName };
                    var propertyPath = new NationalInstruments.Dfir.PropertyPath(cpath.Select(path =>
                        new NationalInstruments.Dfir.PropertyPathElement(ValriTor.Unset, path, ValriTorKind.Unknown))
                        );
                    nextGenNodeTerm.Property = new PropertyItem(propertyPath);
                }

                context.TerminalMapping.CreateTerminalMapping(classicParam, nextGenNodeTerm);
            }
            return node;
        }

        /// <summary>
        /// Converts a single-input compound arithmetic node.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="compoundArithmetic">The compound arithmetic node to convert.</param>
        /// <param name="terminalMapping">The terminal mapping.</param>
        /// <param name="errorLog">The error log.</param>
        internal static void ConvertSingleInputCompoundArithmeticNode(this BasicObjectConversionContext context,
            CompoundArithmetic compoundArithmetic,
            ITerminalMapping terminalMapping,
            IMessageLog errorLog)
        {
            var diagram = context.VirtualInstrument;
            // Inverting the output and inverting the single input cancel under XOR. Exactly one
            // inversion needs one Negate, Reciprocal or Not node. No inversion, or both
            // inversions, falls through to the two-node path below.
            bool invertInput = compoundArithmetic.InvertedOutput ^ compoundArithmetic.InvertedInputs.First();
            bool isLogicalMode = compoundArithmetic.Mode == CompoundArithmeticMode.And ||
                                 compoundArithmetic.Mode == CompoundArithmeticMode.Or ||
                                 compoundArithmetic.Mode == CompoundArithmeticMode.ExclusiveOr;
            bool isAddMode = compoundArithmetic.Mode == CompoundArithmeticMode.Add;
            bool isMultiplyMode = compoundArithmetic.Mode == CompoundArithmeticMode.Multiply;

            // Only Add, Multiply and the three logical modes have a unary counterpart chosen
            // below. Any other mode throws rather than producing a node with no primitive behind
            // it.
            if (!(isAddMode || isMultiplyMode || isLogicalMode))
            {
                throw new InvalidOperationException("Invalid mode for Compound Aritmetic node.");
            }

            // Single input, no inverted input case- negate or not node
            if (invertInput)
            {
                // Set Next Gen node based on current gen node
                SourceModel.Node nextGenNode;
                if (isAddMode)
                {
                    nextGenNode = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId.Negate);
                }
                else if (isMultiplyMode)
                {
                    nextGenNode = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId.Reciprocal);
                }
                else
                {
                    nextGenNode = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId.Not);
                }

                // Initialize Next Gen node
                diagram.AddNode(nextGenNode, compoundArithmetic.Bounds, compoundArithmetic.Label);
                terminalMapping.CreateTerminalMapping(
                    compoundArithmetic.GetInputTerminal(0),
                    nextGenNode.InputTerminals.First());
                terminalMapping.CreateTerminalMapping(compoundArithmetic.OutputTerminal,
                                                      nextGenNode.OutputTerminals.First());
                return;
            }

            // Single input, inverted input case- negate*negate or not*not node
            bool propagateInversion = compoundArithmetic.InvertedOutput && compoundArithmetic.InvertedInputs.First();

            SourceModel.Node nextGenNode1;
            SourceModel.Node nextGenNode2;
            // Logical modes always use Not twice. Multiply uses Reciprocal twice only when both
            // inversions are set. Every other case, including Multiply with no inversion and Add,
            // uses Negate twice. Either pair leaves the value as it was.
            if (isLogicalMode)
            {
                nextGenNode1 = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId.Not);
                nextGenNode2 = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId.Not);
            }
            else if (isMultiplyMode && propagateInversion)
            {
                nextGenNode1 = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId.Reciprocal);
                nextGenNode2 = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId.Reciprocal);
            }
            else
            {
                nextGenNode1 = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId.Negate);
                nextGenNode2 = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId.Negate);
            }

            // Both nodes are placed at the classic bounds and share its label. Auto layout is left
            // to separate them. The first node's output feeds the second node's input.
            diagram.AddNode(nextGenNode1, compoundArithmetic.Bounds, compoundArithmetic.Label);
            diagram.AddNode(nextGenNode2, compoundArithmetic.Bounds, compoundArithmetic.Label);
            diagram.WireTerminals(nextGenNode1.OutputTerminals.First(),
                                  new[] { nextGenNode2.InputTerminals.First() });

            // The classic input maps to the front of the chain and the classic output to its end,
            // so wires from outside attach across both nodes.
            terminalMapping.CreateTerminalMapping(compoundArithmetic.GetInputTerminal(0),
                                                  nextGenNode1.InputTerminals.First());
            terminalMapping.CreateTerminalMapping(compoundArithmetic.OutputTerminal,
                                                  nextGenNode2.OutputTerminals.First());
        }

        /// <summary>
        /// Inserts a coerce to type between the output terminal and array if the type of the source terminals are cluster of same name but different pathname.
        /// This fixes the issue where on conversion the typedef names are propagated in such a way that individual element mappings
        /// are not always maintained - e.g.1) elementaryarrithmetic node.
        /// Preserving the coercion in all cases will maintain the information needed by the developer if they wish to go and clean up
        /// there the terminal datatypes are fine.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="originalOutputTerminal">The original output terminal.</param>
        /// <param name="originalInputTerminals">The original input terminals.</param>
        /// <param name="convertedOutputTerminalToCoerce">The converted output terminal to coerce.</param>
        internal static async Task InsertCoerceToTypeIfInputTerminalsHaveClusterNameMismatchAsync(this BasicObjectConversionContext context,
            Terminal originalOutputTerminal,
            IEnumerable<Terminal> originalInputTerminals,
            SourceModel.Terminal convertedOutputTerminalToCoerce,
            Drawing.Rectangle bounds)
        {
            // A coercion is inserted only when the classic output is actually wired and the
            // inputs' cluster names differ. An unwired output gets nothing, because there is no
            // wire to carry the naming.
            if (originalOutputTerminal.OwnerSignal != null && ClassicConversionHelpers.AnyTerminalsHaveClusterNameMismatch(originalInputTerminals))
            {
                var oldType = originalOutputTerminal.Controller.Type;
                // The output's classic type is fully resolved, typedef names included. If that
                // fails, a message is logged and no node is inserted.
                var targetType = await ConvertTypeAsync(context.ClassicConverter.ConversionEntry, oldType);

                if (targetType.Success)
                {
                    await CreateAndInsertCoerceToTypeNodeAsync(context, targetType.ConvertedType, originalOutputTerminal, convertedOutputTerminalToCoerce, bounds, true);
                    context.ErrorLog.LogMessage(ConversionMessageFactory.NodeInsertedToPreserveClusterNaming());
                }
                else
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ClusterNameMismatchNotSupported());
                }
            }
        }

        /// <summary>
        /// The coerce to type primitive was not supported as part of Stone, so this method will create the best equivalent.
        /// For fundamental types, it is a coerce to type, for enumerates, it is an unsigned number coerce to type, and for 
        /// clusters, it will be custom logic to unbundle, convert all fields to the base type, and rebundle. The last case is to 
        /// satisfy custom node (e.g. element-wise-arithmetic) handling.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="targetType">The source type</param>
        /// <param name="targetType">The target type</param>
        /// <param name="oldTerminal">The old terminal</param>
        /// <param name="newTerminal">The new terminal</param>
        /// <param name="insertAfterNode">A flag indicating whether to insert the next gen coerce to type after the current node,
        /// or before the current node</param>
        [Obsolete("Use CreateAndInsertCoerceToTypeNodeAsync instead.", false)]
        [ExcludeFromCodeCoverage]
        public static void CreateAndInsertCoerceToTypeNode(
            BasicObjectConversionContext context,
            ValriTor targetType,
            Terminal oldTerminal,
            SourceModel.Terminal newTerminal,
            Drawing.Rectangle nodeBounds,
            bool insertAfterNode)
        {
            CreateAndInsertCoerceToTypeNodeAsync(context, targetType, oldTerminal, newTerminal, nodeBounds, insertAfterNode).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The coerce to type primitive was not supported as part of Stone, so this method will create the best equivalent.
        /// For fundamental types, it is a coerce to type, for enumerates, it is an unsigned number coerce to type, and for 
        /// clusters, it will be custom logic to unbundle, convert all fields to the base type, and rebundle. The last case is to 
        /// satisfy custom node (e.g. element-wise-arithmetic) handling.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="targetType">The source type</param>
        /// <param name="targetType">The target type</param>
        /// <param name="oldTerminal">The old terminal</param>
        /// <param name="newTerminal">The new terminal</param>
        /// <param name="insertAfterNode">A flag indicating whether to insert the next gen coerce to type after the current node,
        /// or before the current node</param>
        /// <param name="dockConstant">A flag indicating whether to dock constant</param>
        [Obsolete("Use CreateAndInsertCoerceToTypeNodeAsync instead.", false)]
        [ExcludeFromCodeCoverage]
        public static void CreateAndInsertCoerceToTypeNode(BasicObjectConversionContext context,
            ValriTor targetType,
            Terminal oldTerminal,
            SourceModel.Terminal newTerminal,
            Drawing.Rectangle nodeBounds,
            bool insertAfterNode,
            bool dockConstant)
        {
            CreateAndInsertCoerceToTypeNodeAsync(context, targetType, oldTerminal, newTerminal, nodeBounds, insertAfterNode, dockConstant).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The coerce to type primitive was not supported as part of Stone, so this method will create the best equivalent.
        /// For fundamental types, it is a coerce to type, for enumerates, it is an unsigned number coerce to type, and for
        /// clusters, it will be custom logic to unbundle, convert all fields to the base type, and rebundle. The last case is to
        /// satisfy custom node (e.g. element-wise-arithmetic) handling.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="targetType">The source type</param>
        /// <param name="targetType">The target type</param>
        /// <param name="oldTerminal">The old terminal</param>
        /// <param name="newTerminal">The new terminal</param>
        /// <param name="insertAfterNode">A flag indicating whether to insert the next gen coerce to type after the current node,
        /// or before the current node</param>
        public static Task CreateAndInsertCoerceToTypeNodeAsync(
            this BasicObjectConversionContext context,
            ValriTor targetType,
            Terminal oldTerminal,
            SourceModel.Terminal newTerminal,
            Drawing.Rectangle nodeBounds,
            bool insertAfterNode)
        {
            return CreateAndInsertCoerceToTypeNodeAsync(context, targetType, oldTerminal, newTerminal, nodeBounds, insertAfterNode, true);
        }

        /// <summary>
        /// Creates VI_CoerceToType node or system of nodes that will coerce source to sink type.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="oldTerminal">source current gen terminal.</param>
        /// <param name="newTerminal">sink next gen terminal.</param>
        /// <param name="nodeBounds">node bounds.</param>
        /// <param name="insertAfterNode">Declare insert (coercion) node on source or sink.</param>
        /// <param name="dockConstant">Flag to specify if the constant is to be docked or not</param>
        public static async Task CreateAndInsertCoerceToTypeNodeAsync(
            BasicObjectConversionContext context,
            ValriTor targetType,
            Terminal oldTerminal,
            SourceModel.Terminal newTerminal,
            Drawing.Rectangle nodeBounds,
            bool insertAfterNode,
            bool dockConstant)
        {
            // The conversion behavior decides whether a real coerce node may be placed. Otherwise
            // the workaround is used, which can only handle clusters.
            if (!context.ClassicConverter.ConversionEntry.ConversionBehavior.SupportsCoerceToTypeNode)
            {
                await CreateAndInsertCoercionWorkaroundAsync(context,
                    targetType,
                    oldTerminal,
                    newTerminal,
                    nodeBounds,
                    insertAfterNode,
                    dockConstant);
            }
            else
            {
                await CreateAndInsertCoerceToTypeNodeHelperAsync(context,
                    targetType,
                    oldTerminal,
                    newTerminal,
                    nodeBounds,
                    insertAfterNode,
                    dockConstant);
            }
        }

        /// <summary>
        /// There are scenarios where a terminal mapping needs to exist but upon conversion, the input terminal might be docked into by
        /// a constant. As there is no wire on which to do an insert coerce to type operation, this method is used to clone the input
        /// terminal's data to a constant and to use that constant in an inserted coerce to type operation.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="currentGenTerminal">The current gen input terminal, which may be docked.</param>
        /// <param name="nextGenTerminal">The output terminal to have a coerce to type inserted, if necessary.</param>
        internal static async Task AddCastToTypeForInputTerminalAsync(NationalInstruments.Conversion.Classic.Heap.Primitive primitive, Terminal currentGenTerminal, WireableTerminal nextGenTerminal, BasicObjectConversionContext context)
        {
            // Only a wired input gets a cast. The cast output drives the converted terminal, input
            // 1 takes a constant of that terminal's type, and the classic wire lands on input 0.
            if (currentGenTerminal.OwnerSignal != null)
            {
                var node = context.VirtualInstrument.CreateNode<TypeCast>();
                context.VirtualInstrument.AddNode(node, primitive.Bounds);
                context.VirtualInstrument.WireTerminals(
                    node.OutputTerminals.First(), new[] { nextGenTerminal });
                await CreateAndWireOrDockConstantToTerminalAsync(context, nextGenTerminal.DataType, primitive.Bounds,
                    node.InputTerminals.ElementAt(1));
                context.TerminalMapping.CreateTerminalMapping(
                    currentGenTerminal, node.InputTerminals.First());
            }
        }

        /// <summary>
        /// This method performs wiring between an output and an input terminal
        /// </summary>
        internal static WiringResult WireBetween(this BasicObjectConversionContext context, IWiringStart start, IWiringEnd end)
        {
            // Wiring runs from the root diagram, so the start and end can sit in different nested
            // diagrams.
            var root = context.VirtualInstrument.CurrentDiagram.FindRootDiagram();
            return root.WireBetween(start, end);
        }

        /// <summary>
        /// Method to create and insert an unbundle and rebundle operation for a cluster. If field names are not specified, numeric
        /// field names are used.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="targetType"></param>
        /// <param name="sourceFieldNames"></param>
        /// <param name="oldTerminal"></param>
        /// <param name="newTerminal"></param>
        /// <param name="bounds"></param>
        /// <param name="insertAfterNode"></param>
        /// <param name="dockConstant"></param>
        internal static async Task CreateAndInsertUnbundleAndBundleNodeForClusterAsync(
            BasicObjectConversionContext context,
            ValriTor targetType,
            String[] sourceFieldNames,
            Terminal oldTerminal,
            SourceModel.Terminal newTerminal,
            Drawing.Rectangle bounds,
            bool insertAfterNode,
            bool dockConstant)
        {
            if (!targetType.IsCluster())
            {
                throw new ArgumentException("The target type is not cluster");
            }
            // A null name array is allowed and means the target's own fields are used. A non-null
            // array must hold exactly one name per target field, or the pairwise Zip below would
            // silently drop items.
            if (sourceFieldNames != null && sourceFieldNames.Length != targetType.GetFields().Count())
            {
                throw new ArgumentException("The source type is not compatible with the target type");
            }

            // With explicit field names, their count drives the chunk count. Without them, the
            // target cluster's field count is used. The check above guarantees both agree when
            // names are given, so unbundle and rebundle end up with matching item counts.
            int elementCount = (sourceFieldNames?.Count()).GetValueOrDefault(targetType.GetFields().Count());

            #region Create Unbundle
            // A Void instance type leaves the unbundle node's instance type unset (see
            // CreatePropertyNode). It then takes its type from whatever gets wired into it.
            var unbundlePropertyNode = context.CreatePropertyNode(SolvaNia.Void);
            unbundlePropertyNode.SetVerticalChunkCount(elementCount);
            context.VirtualInstrument.AddNode<MocCommon.SourceModel.PropertyNode>(unbundlePropertyNode, bounds);

            if (sourceFieldNames != null)
            {
                // Names are assigned in semantic order, so the nth source name reads the nth item.
                foreach (var pair in unbundlePropertyNode.PropertyItemTerminalsInSemanticOrder.Zip(sourceFieldNames))
                {
                    pair.Key.Property = new PropertyItem(pair.Value);
                }
            }
            #endregion

            #region Create Rebundle
            var rebundlePropertyNode = context.CreatePropertyNode(targetType);
            rebundlePropertyNode.SetVerticalChunkCount(elementCount);
            context.VirtualInstrument.AddNode<MocCommon.SourceModel.PropertyNode>(rebundlePropertyNode, bounds);

            // Every rebundle item is switched to an input so it writes into the cluster. Property
            // names come from the target fields' user-defined names, so the rebuilt cluster
            // carries the target's field names.
            foreach (var pair in rebundlePropertyNode.PropertyItemTerminalsInSemanticOrder.Zip(targetType.GetFields()))
            {
                pair.Key.Direction = SourceModel.Direction.Input;
                pair.Key.Property = new PropertyItem(pair.Value.GetUserDefinedName());
            }

            // The rebundle node needs a cluster instance to write into. A default constant of the
            // target type supplies it, so the output comes out with the target type even though
            // the fields came from the source.
            await CreateAndWireOrDockConstantToTerminalAsync(context, targetType, bounds, rebundlePropertyNode.InstanceInTerminal, dockConstant, null);
            #endregion

            // Connect constant or wire to unbundle, and wire unbundle to bundle
            unbundlePropertyNode.PropertyItemTerminalsInSemanticOrder
                    .Zip(rebundlePropertyNode.PropertyItemTerminalsInSemanticOrder)
                .ForEach(pair => context.VirtualInstrument.WireTerminals(pair.Key, pair.Value.ToEnumerable<WireableTerminal>()));

            // Lastly, connect the first and last terminal mapping
            if (insertAfterNode)
            {
                context.VirtualInstrument.WireTerminals(terminalA: (WireableTerminal)newTerminal, terminalBs: unbundlePropertyNode.InstanceInTerminal.ToReadOnlyList());
                context.TerminalMapping.CreateTerminalMapping(oldTerminal, rebundlePropertyNode.InstanceOutTerminal);
            }
            else
            {
                context.VirtualInstrument.WireTerminals(terminalA: rebundlePropertyNode.InstanceOutTerminal, terminalBs: ((WireableTerminal)newTerminal).ToReadOnlyList());
                context.TerminalMapping.CreateTerminalMapping(oldTerminal, unbundlePropertyNode.InstanceInTerminal);
            }
        }

        private static async Task CreateAndInsertCoerceToTypeNodeHelperAsync(
            BasicObjectConversionContext context,
            ValriTor targetType,
            Terminal oldTerminal,
            SourceModel.Terminal newTerminal,
            Drawing.Rectangle bounds,
            bool insertAfterNode,
            bool dockConstant)
        {
            // Coerce nodes grow only to the right. Their original bounds are recorded with zero
            // size, so auto layout keeps the top-left corner and sizes the node itself.
            var coerceToTypeNode = CoerceToType.Create(ElementCreateInfo.ForNew);
            context.VirtualInstrument.AddNode(coerceToTypeNode, bounds);

            // coerce nodes only grow to right
            context.VirtualInstrument.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(coerceToTypeNode.Identifier,
                new SMRect(bounds.X, bounds.Y, 0, 0));

            // Input 1 carries the target type as a constant. Input 0 carries the value to coerce.
            await CreateAndWireOrDockConstantToTerminalAsync(context, targetType, bounds,
                coerceToTypeNode.InputTerminals.ElementAt(1), dockConstant, null);

            // Some terms assume input and outputs
            var inputTerminal = coerceToTypeNode.InputTerminals.ElementAt(0);
            var outputTerminal = coerceToTypeNode.OutputTerminals.ElementAt(0);
            var lastOutputTerminal = coerceToTypeNode.OutputTerminals.First();
            var lastInputTerminal = coerceToTypeNode.InputTerminals.First();
            // An enumeration target first goes through a U16 conversion. The U16 result then feeds
            // the coerce node, so the chain is U16 then coerce, and its entry point is the U16
            // input.
            if (targetType.IsEnumeration())
            {
                var unsignedNode = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId.ToUnsigned16BitInteger);
                context.VirtualInstrument.AddNode(unsignedNode, bounds);

                // Coerce to U16 is a nominal width node so auto layout is going to expand the node to size needed
                context.VirtualInstrument.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(unsignedNode.Identifier,
                    new SMRect(bounds.X, bounds.Y, 0, 0));
                context.VirtualInstrument.WireTerminals(unsignedNode.OutputTerminals.First(),
                    coerceToTypeNode.InputTerminals.ElementAt(0).ToReadOnlyList());

                inputTerminal = unsignedNode.InputTerminals.First();
                outputTerminal = coerceToTypeNode.OutputTerminals.ElementAt(0);
                lastOutputTerminal = coerceToTypeNode.OutputTerminals.First();
                lastInputTerminal = unsignedNode.InputTerminals.First();
            }

            // When inserting after, the converted source wires into the chain's input, and the
            // classic terminal's sinks are re-pointed to the chain's output. When inserting
            // before, the converted terminal is wired from the chain's output as the source, and
            // the classic source maps onto the chain's input.
            if (insertAfterNode)
            {
                context.VirtualInstrument.WireTerminals(terminalA: (WireableTerminal)newTerminal, terminalBs: inputTerminal.ToReadOnlyList());
                context.TerminalMapping.CreateTerminalMapping(oldTerminal, outputTerminal);
            }
            else
            {
                context.VirtualInstrument.WireTerminals(terminalA: lastOutputTerminal, terminalBs: ((WireableTerminal)newTerminal).ToReadOnlyList());
                context.TerminalMapping.CreateTerminalMapping(oldTerminal, lastInputTerminal);
            }
        }

        private static Task CreateAndInsertCoercionWorkaroundAsync(
            BasicObjectConversionContext context,
            ValriTor targetType,
            Terminal oldTerminal,
            SourceModel.Terminal newTerminal,
            Drawing.Rectangle bounds,
            bool insertAfterNode,
            bool dockConstant)
        {
            // Without a coerce node only clusters have a workaround, which is to unbundle and then
            // rebundle. Other types are logged as not coerced and mapped straight through, so
            // wires stay connected with the type mismatch left in place.
            if (!targetType.IsCluster())
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeMismatchNotCoerced());
                context.TerminalMapping.CreateTerminalMapping(oldTerminal, newTerminal);
                return Task.CompletedTask;
            }
            else
            {
                return CreateAndInsertUnbundleAndBundleNodeForClusterAsync(
                    context,
                    targetType,
                    null,
                    oldTerminal,
                    newTerminal,
                    bounds,
                    insertAfterNode,
                    dockConstant);
            }
        }

        /// <summary>
        /// Configures the fixed point type to be used for the output terminal. This method is used for both the mock and the mem-loaded
        /// conversion paths.
        /// </summary>
        /// <param name="outputTerm">The output terminal of the source node where the mapping originated
        /// (typically a Sequence local or Subvi node).</param>
        /// <param name="adaptToSource">A flag indicator if to adapt to source</param>
        /// <param name="isSigned">A flag indicator if it signed</param>
        /// <param name="wordLength">The word length</param>
        /// <param name="integerWordLength">The integer word length</param>
        public static void ConfigureFixedPointType(this ConfigurableTerminal outputTerm,
            bool adaptToSource,
            bool isSigned,
            uint wordLength,
            int integerWordLength)
        {
            if (!adaptToSource)
            {
                ValriTor newType = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(isSigned, wordLength, integerWordLength);

                outputTerm.TypeOverrideKind = TypeOverrideKind.ExplicitDataType;
                outputTerm.DesiredType = newType;
            }
            else
            {
                outputTerm.TypeOverrideKind = TypeOverrideKind.None;
            }
        }

        /// <summary>
        /// Configures the fixed point word length reduction for the term.
        /// </summary>
        /// <param name="outputTerm">The output terminal of the source node where the mapping originated
        /// (typically a Sequence local or Subvi node).</param>
        /// <param name="overflowMode">The overflow mode to use</param>
        /// <param name="roundingMode">The rounding mode to use</param>
        public static void ConfigureFixedPointWordLengthReductionMode(
            this ConfigurableTerminal outputTerm,
            uint overflowMode,
            uint roundingMode)
        {
            WordLengthReductionMode reductionMode = new WordLengthReductionMode()
            {
                OverflowMode = WordLengthReductionMode.TranslateOverflowModes((NumericOverflow)overflowMode),
                QuantizationMode = WordLengthReductionMode.TranslateRoundModes((DataTypes.RoundMode)roundingMode),
            };
            outputTerm.WordLengthReductionMode = reductionMode;
        }

        /// <summary>
        /// Used for determining whether a LabVIEW file should be converted or not. Things that can prevent conversion:
        ///     1. null or "" file path.
        ///     2. Setting to not convert LabVIEW files.
        ///     3. Setting to not convert Built-In files and they are equivalent to the Built-In files.
        /// </summary>
        /// <param name="path">the path to the file, or null or ""</param>
        /// <param name="qualifiedName">The qualified name of the file</param>
        /// <param name="versionNumber">The version number of the file</param>
        /// <param name="host">The host</param>
        /// <returns>True, iff the file should be converted.</returns>
        internal static bool ShouldBeConverted(this LVPath path, QualifiedName qualifiedName, int versionNumber , ICompositionHost host)
        {
            // Conversion needs a valid path, a file that is not skipped as a platform API, and no
            // built-in equivalent that takes its place.
            return !LVPathHelper.IsInvalidOrEmpty(path)
                && !IsLabVIEWFileToSkip(path, host)
                && !ShouldUseBuiltInEquivalent(path, qualifiedName, versionNumber, host);
        }

        internal static bool ShouldUseBuiltInEquivalent(LVPath path, QualifiedName qualifiedName, int versionNumber, ICompositionHost host)
        {
            return !host.GetSharedExportedValue<ConvertSettings>().ConvertBuiltInFiles
                   && VirtualInstrumentBase.HasBuiltInEquivalent(path, qualifiedName, versionNumber, host);
        }

        /// <summary>
        /// This method determines whether a path corresponds to a system visa LabVIEW file
        /// that should not be converted.
        /// </summary>
        /// <param name="pseudopath">The pseudopath</param>
        /// <returns>True if the LabVIEW file at the path does not convert</returns>
        public static bool IsLabVIEWFileToSkip(LVPath pseudopath, ICompositionHost host)
        {
            var val = host.GetSharedExportedValue<ConvertSettings>().ConvertLabVIEWFiles;
            TestLogger.LogCommandLine("ConvertLabVIEWFiles", val);

            if (!val)
            {
                // Platform API files are skipped only when converting them is turned off.
                if (pseudopath.IsAPIFromLabVIEW())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the name contains the name of a lvlib containing non primitive 
        /// VIs. E.g. Obsolete.lvlib contains Fit Exponential.vi and CA Exp Filters.
        /// </summary>
        /// <param name="name"></param>
        /// <returns>Whether the name contains .lvlibp or not</returns>
        internal static bool ContainsPackedLibraryNamespace(this QualifiedName name)
        {
            // The suffix check ignores case here. The replacement below matches case exactly, so
            // ".LVLIBP" is detected here but left unchanged there.
            return name.Identifiers.Any(identifier => identifier.EndsWith(".lvlibp", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Creates a name replacing the lvlibp namespace to the lvlib namespace 
        /// e.g. Obsolete.lvlibp:Obsolete.lvlib:Filter (CA).vi becomes Obsolete.lvlib:Filter (CA).vi
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        internal static QualifiedName ReplacePackedLibraryNamespaceWithLibraryNamespace(this QualifiedName name)
        {
            if (name.IsEmpty)
                return name;
            var identifiers = name.Identifiers;
            var newName = new List<string>();

            foreach (var identifier in identifiers)
            {
                // Every identifier ending in .lvlibp is rewritten. Replace changes every
                // occurrence inside that identifier, not just the suffix.
                if (identifier.EndsWith(".lvlibp"))
                {
                    newName.Add(identifier.Replace(".lvlibp", ".lvlib"));
                }
                else
                {
                    newName.Add(identifier);
                }
            }
            return new QualifiedName(newName);
        }

        /// <summary>
        /// Convenience method for first converting the pseudopath setting and then determining whether the file should
        /// use a builtin equivalent.
        /// </summary>
        /// <param name="entry">The conversion entry to check against.</param>
        /// <returns>If it should use built in equivalent.</returns>
        internal static bool ShouldUseBuiltInEquivalent(this ConversionEntryBuilder entry)
        {
            if (entry.File.Host.GetSharedExportedValue<ConvertSettings>().ConvertBuiltInFiles)
                return false;

            Pseudopath pseudopath = entry.File.Host.ConvertPathToPseudopath(LVPathHelper.LVPathToString(entry.File.Path));
            PolyVirtualInstrument polyVI = entry.File as PolyVirtualInstrument;
            // A poly VI counts as built-in if any of its instances has a built-in equivalent.
            return VirtualInstrumentBase.HasBuiltInEquivalent(pseudopath, entry.File.QualifiedName, (int)entry.File.Version.Major, entry.File.Host)
                || polyVI != null && polyVI.HasInstanceWithBuiltInEquivalent;
        }

        internal static bool IsLabVIEWFileToSkip(this ConversionEntryBuilder entry)
        {
            var pseudoPath = entry.File.Host.ConvertPathToPseudopath(LVPathHelper.LVPathToString(entry.File.Path));
            return IsLabVIEWFileToSkip((LVPath)pseudoPath, entry.File.Host);
        }

        /// <summary>
        /// Checks whether the source type can be coerced to the the specified sink type, by checking if there is a coercion and one of the
        /// resulting base types is the specified sink type.
        /// </summary>
        /// <typeparam name="TFrom">The ValriTor of which to check existence.</typeparam>
        /// <typeparam name="TTo">The ValriTor how to present result.</typeparam>
        /// <param name="sourceType">The source type</param>
        /// <param name="sinkType">The sink type</param>
        /// <returns>true if there is a coercion and one of the resulting base types is the specified sink type.</returns>
        internal static bool ContainsSpecifiedCoercionWithSinkType<TFrom, TTo>(this BaseType sourceType, BaseType sinkType)
            where TFrom : BaseType
            where TTo : BaseType
        {
            // The check matches when the source is TFrom and the sink is TTo at the same position.
            // Arrays are compared by element type. Clusters match if any aligned pair matches. All
            // other shapes return false.
            if (sourceType is TFrom && sinkType is TTo)
            {
                return true;
            }

            ArrayType aSource = sourceType as ArrayType;
            ArrayType aSink = sinkType as ArrayType;
            if (aSource != null && aSink != null)
            {
                return ContainsSpecifiedCoercionWithSinkType<TFrom, TTo>(aSource.ElementType, aSink.ElementType);
            }
            ClusterType cSource = sourceType as ClusterType;
            ClusterType cSink = sinkType as ClusterType;
            if (cSource != null && cSink != null)
            {
                // Clusters are compared element by element, up to the shorter length. One matching
                // element pair is enough for true.
                return cSource.Elements.Zip(cSink.Elements, (sourceElementType, sinkElementType) =>
                {
                    return ContainsSpecifiedCoercionWithSinkType<TFrom, TTo>(sourceElementType, sinkElementType);
                }).Contains(true);
            }

            return false;
        }

        internal static bool IsOrContainsSpecifiedBaseType<TType>(this BaseType sourceType) where TType : BaseType
        {
            if (sourceType is TType)
            {
                return true;
            }

            ArrayType arrayType = sourceType as ArrayType;
            if (arrayType != null)
            {
                return IsOrContainsSpecifiedBaseType<TType>(arrayType.ElementType);
            }

            ClusterType clusterType = sourceType as ClusterType;
            if (clusterType != null)
            {
                return clusterType.Elements.Any(sourceElementType => IsOrContainsSpecifiedBaseType<TType>(sourceElementType));
            }

            // Waveforms are searched through their Y data type only. Arrays are searched by
            // element type, and clusters by any element.
            WaveformType waveformType = sourceType as WaveformType;
            return waveformType != null && IsOrContainsSpecifiedBaseType<TType>(waveformType.YDataType);
        }

        /// <summary>
        /// Returns true if two structs have the different names on the outer cluster(s)
        /// </summary>
        /// <param name="firstBaseType">one element from current gen</param>
        /// <param name="secondBaseType">other element from current gen</param>
        /// <returns></returns>
        internal static bool HasSimpleClusterNameMismatch(this BaseType firstBaseType, BaseType secondBaseType)
        {
            var firstArray = firstBaseType as ArrayType;
            var secondArray = secondBaseType as ArrayType;
            if (firstArray != null && secondArray != null)
            {
                return HasSimpleClusterNameMismatch(firstArray.ElementType, secondArray.ElementType);
            }

            var firstCluster = firstBaseType as ClusterType;
            var secondCluster = secondBaseType as ClusterType;
            // The check recurses into arrays and into clusters that have the same element count.
            // It reports true on the first element name that differs at any depth. Clusters of
            // different sizes, or any other types, count as no mismatch.
            if (firstCluster != null && secondCluster != null
                && firstCluster.Elements.Count() == secondCluster.Elements.Count())
            {
                return firstCluster.Elements.Zip(secondCluster.Elements).Any(pair => pair.Key.Name != pair.Value.Name
                    || HasSimpleClusterNameMismatch(pair.Key, pair.Value));
            }

            return false;
        }

        /// <summary>
        /// Returns true if any of the terminals' are of cluster type and has a underlying terminal that
        /// has a different cluster name from the others, ignoring the namespace part of the name.
        /// Only checks cluster or array or cluster in the base type.
        /// </summary>
        /// <param name="terminals">input terminals to be checked for cluster name mismatch</param>
        /// <returns>true if there is cluster name mismatch at the inputs</returns>
        internal static bool AnyTerminalsHaveClusterNameMismatch(IEnumerable<Terminal> inputTerminals)
        {
            // Every input is compared against the first one. An empty sequence throws here, so
            // callers must pass at least one terminal.
            var firstBaseType = inputTerminals.First().Controller.Type;

            var isArrayInFirstElement = firstBaseType is ArrayType;
            var firstElementType = firstBaseType.GetElementTypeIfArray();
            foreach (var inputTerminal in inputTerminals.Skip(1))
            {
                // If either terminal is not an array then the array is not supported see #185607
                // so just compare the grained element types
                BaseType elementType = inputTerminal.Controller.Type;
                var isArrayInElement = elementType is ArrayType;

                // If either side is not an array, both are reduced to their element type (when
                // they are arrays) before comparing. Only when both are arrays are the whole array
                // types compared.
                if (!isArrayInFirstElement || !isArrayInElement)
                {
                    var inputElementType = elementType.GetElementTypeIfArray();
                    if (firstElementType.HasSimpleClusterNameMismatch(inputElementType))
                    {
                        return true;
                    }
                }
                else if (firstBaseType.HasSimpleClusterNameMismatch(elementType))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether a node contains the specified type.
        /// </summary>
        /// <typeparam name="T">The type to check for.</typeparam>
        /// <param name="type">The root node.</param>
        /// <returns>True if the type is found, otherwise false.</returns>
        public static bool ContainsType<T>(this BaseType type) where T : BaseType
        {
            Verifier.VerifyArgumentIsNotNull(type, "type");

            var visitor = new ContainsTypeTraverser<T>();
            type.AcceptVisitor(visitor);
            return visitor.FoundType;
        }

        /// <summary>
        /// Swaps the error terminal and the top terminal on Call By Reference Nodes
        /// when the error terminal is on top.
        /// </summary>
        /// <param name="topTerminal"></param>
        /// <param name="bottomTerminal"></param>
        internal static bool ShouldSwapErrorTerminal(
            ConnectorPaneConnection topTerminal,
            ConnectorPaneConnection bottomTerminal)
        {
            // With either terminal missing, no swap happens. Class property accessors never swap.
            // Otherwise a swap happens whenever the bottom terminal is an error cluster.
            if (topTerminal == null ||
                bottomTerminal == null)
                return false;

            // Class members will always evaluate False for ShouldSwapErrorTerminal
            if (topTerminal.FrontPanelController.VI.IsClassPropertyAccessor())
                return false;

            return bottomTerminal.FrontPanelController.Type.IsErrorClusterType();
        }

        /// <summary>
        /// Attempts to create the default data value for a given data type.
        /// If the create throws, for certain data types, a type mismatch terminal is created as a placeholder. For other  types we
        /// just do the best we can.
        /// </summary>
        /// <param name="dataType">type for which to create the default data value</param>
        /// <param name="errorLog">error log</param>
        /// <returns>default value</returns>
        public static object CreateDefaultValue(ref ValriTor dataType, IMessageLog errorLog)
        {
            object defaultData = null;
            try
            {
                // Default values come from the type itself. The catch below handles types that
                // cannot be instantiated.
                defaultData = dataType.CreateDefaultValue();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // N-D arrays, variants and other non-instantiable types
                if (!dataType.IsArray())
                {
                    errorLog.LogMessage(ConversionMessageFactory.ErrorConvertingControl());
                    dataType = TypeConverter.GenericPlaceholderType;
                    defaultData = dataType.CreateDefaultValue();
                }
            }

            return defaultData;
        }

        /// <summary>
        /// Sanitizes a default element value for use in an array.
        /// </summary>
        /// <param name="specialTypeMapper">The scalar mapper</param>
        /// <param name="context">The conversion context</param>
        /// <param name="type">The type of the data</param>
        /// <param name="defaultData">The raw data</param>
        /// <returns></returns>
        internal static object SanitizeDefaultElementDataForArray(IScalarToArrayTypeMapper specialTypeMapper,
            BasicObjectConversionContext context,
            ValriTor type,
            object defaultData)
        {
            var sanitizedArrayValue = specialTypeMapper.SanitizeDataAsArray(context.ValueConversionContext, type, defaultData) as Array;
            // The sanitized value is read as an array of any rank, and its element at index 0 in
            // every dimension is returned. A rank-2 result reads [0,0]. An empty array throws
            // here.
            var indices = Enumerable.Repeat(0, sanitizedArrayValue.Rank).ToArray();
            return sanitizedArrayValue.GetValue(indices);
        }

        /// <summary>
        /// Gets the constant data async.
        /// </summary>
        /// <param name="blockDiagramConstant">The block diagram constant.</param>
        /// <param name="baseType">Instance of the classic to next gen RefNum impl</param>
        /// <param name="context">The conversion context.</param>
        /// <returns></returns>
        internal static async Task<object> GetConstantDataAsync(BlockDiagramConstant blockDiagramConstant, BaseType baseType, ValriTor valriTor, BasicObjectConversionContext context)
        {
            object cppConstantValue;
            // A stored constant value is used first. Only when there is none is the dataspace
            // entry consulted, and the type default is the final fallback.
            if (blockDiagramConstant.ConstantValue.TryGetValue(out cppConstantValue))
            {
                if (SolvaNia.IsPath(valriTor))
                {
                    string constantPath = ((NIPath)cppConstantValue).ToWindowsPath();
                    // Pseudopath constants are logged as unsupported, but the value is still
                    // sanitized and returned. Only a null converted path gives null.
                    if (!string.IsNullOrEmpty(constantPath) && constantPath.IsPseudopath())
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.PseudopathNotSupported(constantPath));
                    }
                    return constantPath == null ? null : await context.ValueConversionContext.SanitizeDefaultValueAsync(blockDiagramConstant, valriTor);
                }

                // A class constant holding a non-default value is logged, and the sanitized value
                // is still returned. The cast to the class refnum type assumes baseType is that
                // type whenever this sentinel appears.
                if (cppConstantValue == UserDefinedClassInstanceRefnumType.NonDefaultClassValue)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ClassNonDefaultValueConstantsNotSupported(((UserDefinedClassInstanceRefnumType)baseType).LibraryName.ToString()));
                }

                return await context.ValueConversionContext.SanitizeDefaultValueAsync(blockDiagramConstant, valriTor);
            }

            // In LabVIEW, typedef terminals (and maybe others, especially with coercion dots) sometimes have a value that includes things like
            // IDs, references, and queue contents that give problems when sanitizing. In this case, we are repurposing a field that
            // holds an index to the dataspace entry containing the extra information unknown to the converter.
            // See CORE 686846.
            if (blockDiagramConstant.TypeDescriptorIndex >= 0 &&
                (blockDiagramConstant.TypeDescriptorIndex < context.OldVirtualInstrument.Dataspace.Entries.Count))
            {
                var dataspaceEntry = context.OldVirtualInstrument.Dataspace.Entries[blockDiagramConstant.TypeDescriptorIndex];
                // An entry flagged as default-default has no data worth keeping, so a fresh
                // default of the next gen type is used in place of the stored value.
                if (dataspaceEntry.Type.Attributes.HasFlag(DataspaceTypeFlags.DefaultDefaultValue))
                {
                    return valriTor.CreateDefaultValue();
                }
                return dataspaceEntry.Value;
            }

            // Created with the IncludeDefault transformation option.
            return valriTor.CreateDefaultValue();
        }

        /// <summary>
        /// Retrieves a converted resource name from the resource name conversion results dictionary in the conversion context
        /// or if none exists, calls the converter to resolve it.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="resourceType">The resource type to look up</param>
        /// <param name="originalResourceName">the original resource name to look up</param>
        /// <returns>A resource name conversion result or an empty result if resource type or original resource name are missing</returns>
        public static ResourceNameConversionResult GetConvertedResourceName(this BasicObjectConversionContext context, string resourceType, string originalResourceName)
        {
            return context.ValueConversionContext.GetConvertedResourceName(resourceType, originalResourceName);
        }

        /// <summary>
        /// Gets the palette.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="paletteName">Name of the palette.</param>
        /// <returns>Palette with name paletteName or null if missing</returns>
        public static SourceModel.Palette GetPalette(this ICompositionHost host, string paletteName)
        {
            PaletteController controller = host.GetSharedExportedValue<PaletteController>();
            return controller.GetPalette(null, paletteName, null);
        }

        /// <summary>
        /// When displaying XML elements to the user, this method can be used to strip off common namespace
        /// prefixes, since they serve no useful purpose.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>The text with common namespace prefixes removed.</returns>
        internal static string StripNamespaceText(string text)
        {
            return text.Replace("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.", string.Empty)
                .Replace("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.", string.Empty);
        }

        /// <summary>
        /// Gets the name of the x node for unique id.
        /// </summary>
        /// <param name="vi">The vi.</param>
        /// <param name="uniqueId">The unique id.</param>
        /// <returns>Instance of the x-node name.</returns>
        public static string GetXNodeNameForUniqueId(this VirtualInstrumentBase vi, int uniqueId)
        {
            foreach (var linkRef in vi.LinkRefs[LinkObjType.BlockDiagramLinkObj].OfType<XNodeToXInterfaceLinkRef>())
            {
                // The first x node link ref that lists this ID gives its last name segment. No
                // match gives an empty string.
                if (linkRef.ObjectIds.Any(id => id == uniqueId))
                {
                    return linkRef.QualifiedName.Last;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the size of the text box passing in the given font.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>Instance of SMSize</returns>
        internal static SMSize GetTextBoxSizeWithDefaults(string text)
        {
            return GetTextBoxSizeWithFont(text, StockDiagramGeometries.Font);
        }

        /// <summary>
        /// Gets the size of the text box with font.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="font">The font.</param>
        /// <returns></returns>
        internal static SMSize GetTextBoxSizeWithFont(string text, SMFont font)
        {
            var renderData = new TextData
            {
                FontFamily = font.Family,
                FontSize = (float)font.AsWpfFontSize,
                Text = text,
            };

            // Measuring against infinite space gives the unwrapped size, rounded up to whole units
            // so the text is never clipped.
            SMSize availableSize = new SMSize(Double.PositiveInfinity, Double.PositiveInfinity);
            SMSize minSize = renderData.ComputeFitSize(availableSize);
            return new SMSize(Math.Ceiling(minSize.Width), Math.Ceiling(minSize.Height));
        }

        /// <summary>
        /// Gets the visual parent as CurrentGen StdCluster, or null if not available.
        /// </summary>
        /// <param name="basicObject"></param>
        /// <returns></returns>
        internal static StdCluster GetVisualParentAsCluster(this BasicObject basicObject)
        {
            // A control inside a pane owned by a cluster has that cluster as parent. Grouper
            // owners are skipped upward, and any other owner gives null.
            if ((basicObject.Owner as Pane)?.Owner is StdCluster cluster)
                return cluster;
            if (IsControlGrouper(basicObject.Owner))
                return GetVisualParentAsCluster(basicObject.Owner);
            return null;
        }

        internal static bool IsControlGrouper(this BasicObject basicObject)
        {
            // An exact type match is used, so subclasses of Grouper do not count.
            return basicObject.GetType() == typeof(Grouper);
        }

        internal static bool CanConvertControlReferenceNode(this BasicObjectConversionContext context,
           DataDisplay dataDisplay)
        {
            DataDisplayConversionState ddcs = dataDisplay.GetDataDisplayConversionState(context);
            var dataDisplayOwners = dataDisplay.Ancestors;
            // Controls anywhere inside a cluster cannot get a reference node. The reason is
            // recorded on the control's creation result.
            if (dataDisplayOwners.Any(x => x.GetType() == typeof(StdCluster)))
            {
                ConversionMessage message = ConversionMessageFactory.ControlReferenceForControlNotSupported(dataDisplay.ControlName);
                ddcs?.ControlCreationResult?.ConversionMessages.Add(message);
                return false;
            }

            if (ddcs?.ControlCreationResult == null)
                return false;

            var NextGenControl = dataDisplay.GetConvertedVisualModel(context);
            if (NextGenControl == null)
                return false;

            if (!NextGenControl.IsControlReferenceSupported())
            {
                ddcs.ControlCreationResult.ConversionMessages.Add(ConversionMessageFactory.ControlReferenceForControlNotSupported(dataDisplay.ControlName));
                return false;
            }

            return true;
        }

        public static IActiveTransaction BeginConversionTransaction(this ITransactionManager transactionManager, string description, TransactionPurpose transactionType = TransactionPurpose.User)
        {
            // The conversion tag marks these edits as coming from conversion (405's transactions take no locking
            // strategy).
            IActiveTransaction activeTransaction = transactionManager.BeginTransaction(description, transactionType);
            activeTransaction.AddTag(new ConversionTag());
            return activeTransaction;
        }

        [Obsolete("Use MappingSourceGenerator.CreateMapping instead.", false)]
        [ExcludeFromCodeCoverage]
        public static MappingSource CreateSourceMapping(this ClassicFile classicFile, ICompositionHost host, IVIConversionBehavior conversionBehavior)
        {
            var oldFilePath = classicFile.Path;
            // In-memory files have no path to map from, so no source mapping is made.
            if (oldFilePath is InMemoryFilePath)
                return null;

            var pseudopath = host.ConvertPathToPseudopath(oldFilePath.ToString());

            // Add the mapping target and mapping source to the Next Gen VI.
            if (pseudopath != null)
            {
                FilePathSource filePathSource = FilePathSource.Create(ElementCreateInfo.ForNew);
                filePathSource.FilePath = pseudopath;
                filePathSource.VersionRange = VersionRange.All;
                return filePathSource;
            }

            FileQualifiedNameSource fileQualifiedNameSource = FileQualifiedNameSource.Create(ElementCreateInfo.ForNew);
            fileQualifiedNameSource.QualifiedName = classicFile.QualifiedName;
            return fileQualifiedNameSource;
        }

        [Obsolete("Use MappingSourceGenerator.CreateMapping instead.", false)]
        [ExcludeFromCodeCoverage]
        public static MappingSource CreateSourceMappingToQualifiedName(this ClassicFile classicFile, ICompositionHost host, IVIConversionBehavior conversionBehavior, QualifiedName targetQualifiedName)
        {
            var mappingSource = CreateSourceMapping(classicFile, host, conversionBehavior);

            // Add the mapping target and mapping source to the Next Gen VI.
            if (mappingSource != null)
            {
                FileQualifiedNameTarget fileQualifiedNameTarget = FileQualifiedNameTarget.Create(ElementCreateInfo.ForNew);
                fileQualifiedNameTarget.QualifiedName = targetQualifiedName;
                mappingSource.Target = fileQualifiedNameTarget;
            }

            return mappingSource;
        }

        /// <summary>
        /// Use this method to convert the plain text of a classic tooltip description/help into
        /// a rich text format that the short tooltip supports in Next Gen. Replace all new lines
        /// with line breaks and preserve non-italic text and bold text.
        /// </summary>
        [ClassicSource("//labview/branches/2016/source/editor/help.cpp#8", Symbol = "GetStylizedText", Note = "Bold is the only supported formatting tag.")]
        internal static string StringToHtml(this string originalString)
        {
            // Escaping comes first so user text cannot form tags. Only bold tags in either case
            // are turned back into real markup afterward.
            if (originalString != null)
            {
                // Change special chars ('<', '&', '\'', '\"', and '>') to corresponding string values
                originalString = System.Security.SecurityElement.Escape(originalString);
                // Add support back for <B> and </B>
                originalString = originalString.Replace("&lt;b&gt;", "<b>");
                originalString = originalString.Replace("&lt;B&gt;", "<B>");
                originalString = originalString.Replace("&lt;/b&gt;", "</b>");
                originalString = originalString.Replace("&lt;/B&gt;", "</B>");
                // Replace \r\n and \n with <br> to put as a separate line in a tooltip
                originalString = originalString.ReplaceLineBreaks("<br/>");
                // Replace tabs with an em space.
                originalString = originalString.Replace("\t", "&emsp");
            }
            return originalString;
        }

        internal static string ReplaceLineBreaks(this string originalString, string replacementValue)
        {
            // Windows line endings are replaced first, so "\r\n" becomes one break and not two.
            return originalString.Replace("\r\n", replacementValue).Replace("\n", replacementValue);
        }
        internal static IReadOnlyList<IReadOnlyList<string>> GetDefaultClusterFieldNames(int count)
        {
            // Names are 1-based, so a count of 3 gives "Element 1" through "Element 3".
            return Enumerable.Range(1, count).Select(i => new[] { "Element " + i }).ToArray();
        }
        internal static IReadOnlyList<IEnumerable<string>> GetMuxOrDemuxTypeNames(ValriTor valriTor)
        {
            return valriTor.GetFields().Select(t => new[] { t.GetName() }).ToArray();
        }
        internal static Terminal GetTerminalFromPoserDCO(DataController controller)
        {
            return controller.Terminals.FirstOrDefault(t => t.Owner is Structure);
        }

        /// <summary>
        /// A method for ensuring that a next-gen node remains in the diagram, including those whose terminals cannot be mapped back
        /// to an existing node. This method solves the issue where Convert could delete those nodes due to the confusion of the
        /// AutoLayoutForwardReconciliationHandler. 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="nextGenNode"></param>
        /// <param name="currentGenNode"></param>
        /// <param name="usedTerminalMapping"></param>
        public static void AddNodeAndAnchorUnusedTerminals(this BasicObjectConversionContext context, 
            SourceModel.Node nextGenNode, 
            Node currentGenNode,
            Dictionary<Terminal, SourceModel.Terminal> usedTerminalMapping)
        {
            var terminals = currentGenNode.Terminals;
            var bounds = currentGenNode.Bounds;
            var label = currentGenNode.Label;

            // Counts only wired terminals on both sides. If every wired classic terminal has a
            // mapping, the node is added plainly. If not, it goes inside a single-frame flat
            // sequence, so unmapped wires still have an end to attach to.
            if (usedTerminalMapping.Count(terminalPair => terminalPair.Key.OwnerSignal != null) ==
                terminals.Count(terminal => terminal.OwnerSignal != null))
            {
                context.VirtualInstrument.AddNode(nextGenNode, bounds, label);
                foreach (var terminalPair in usedTerminalMapping)
                {
                    context.TerminalMapping.CreateTerminalMapping(terminalPair.Key, terminalPair.Value);
                }
                return;
            }

            var helper = new SingleFrameFlatSequenceHelper(context);
            helper.CreateFlatSequence(bounds);
            helper.SwitchToFirstDiagram();
            context.VirtualInstrument.CommitAndBeginNewTransaction();
            // Inside the new frame the node is placed at a fixed 20,20 offset and keeps the
            // classic size. The transactions around it commit the structure and the node before
            // any terminal mapping refers to them.
            context.VirtualInstrument.AddNode(nextGenNode, new Drawing.Rectangle(20, 20, bounds.Width, bounds.Height), label);
            context.VirtualInstrument.CommitAndBeginNewTransaction();
            
            foreach (var terminal in terminals.Where(terminal => terminal.OwnerSignal != null))
            {
                // A failed type conversion is logged but does not stop the mapping. The terminal
                // is still anchored in the frame.
                var result = context.TryConvertType(terminal.Controller.Type);
                if (!result.Success)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ValueOfTypeNotSupported(result.FirstErrorString));
                }

                SourceModel.Terminal mapTerminal;
                // TryGetValue already sets null on a miss. A null target tells the helper that
                // this wired terminal has no counterpart on the node.
                if (!usedTerminalMapping.TryGetValue(terminal, out mapTerminal))
                {
                    mapTerminal = null;
                }

                helper.CreateTerminalMapping(terminal, mapTerminal as WireableTerminal);
                                
                // Each mapping is committed on its own, so one terminal's edits are in place
                // before the next one is processed.
                context.VirtualInstrument.CommitAndBeginNewTransaction();
            }
            helper.PopOutOfFlatSequence();
        }

        /// <summary>
        /// Attempts to convert a classic type to the equivalent next gen type and logs any potential classic to next gen conversion
        /// issues.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="type">The classic type to convert</param>
        /// <returns>The result of a classic to next gen type conversion</returns>
        public static TypeConversionResult TryConvertType(this BasicObjectConversionContext context, BaseType type)
        {
            return TryConvertType(type, context.Host, context.ErrorLog);
        }

        /// <summary>
        /// Attempts to convert a classic type to the equivalent next gen type and logs any potential classic to next gen conversion
        /// issues.
        /// </summary>
        /// <param name="type">The classic type to convert</param>
        /// <param name="host">The composition host for the classic type file conversion</param>
        /// <param name="errorLog">A conversion message log</param>
        /// <returns>The result of a classic to next gen type conversion</returns>
        internal static TypeConversionResult TryConvertType(BaseType type, ICompositionHost host, BasicObjectConversionLog errorLog)
        {
            return TypeConverter.TryConvert(type, host, errorLog);
        }

        /// <summary>
        /// Converts a classic type to the equivalent next gen type and logs any potential classic to next gen conversion
        /// issues.
        /// </summary>
        /// <param name="type">The classic type to convert</param>
        /// <param name="typeUserEntry">The conversion entry for the type user</param>
        /// <returns>The result of a classic to next gen type conversion</returns>
        /// <remarks>
        /// Method differs from TryConvertType because it resolves Typedef type names by definition file rather than by node.
        /// This can potentially lead to extra definition files being converted that are not needed. If all type definitions
        /// are to be converted at a later time then TryConvertType can still be used.
        /// </remarks>
        public static Task<TypeConversionResult> ConvertTypeAsync(
            this ConversionEntry typeUserEntry,
            BaseType type)
        {
            return ConvertTypeAsync(typeUserEntry, type, TypeResolutionOptions.FullyResolve);
        }

        /// <summary>
        /// Converts a classic type to the equivalent next gen type and logs any potential classic to next gen conversion
        /// issues.
        /// </summary>
        /// <param name="typeUserEntry">The conversion entry for the type user</param>
        /// <param name="type">The classic type to convert</param>
        /// <param name="typeResolutionOptions">TypeResolutionOptions</param>
        /// <returns>The result of a classic to next gen type conversion</returns>
        /// <remarks>
        /// Method differs from TryConvertType because it resolves Typedef type names by definition file rather than by node.
        /// This can potentially lead to extra definition files being converted that are not needed. If all type definitions
        /// are to be converted at a later time then TryConvertType can still be used.
        /// </remarks>
        internal static Task<TypeConversionResult> ConvertTypeAsync(
            this ConversionEntry typeUserEntry,
            BaseType type,
            TypeResolutionOptions typeResolutionOptions)
        {
            var resolver = new ClassicTypedefResolver(typeUserEntry);
            return TypeConverter.ConvertTypeAsync(
                type,
                typeResolutionOptions,
                typeUserEntry.ClassicFile.Host,
                typeUserEntry.ErrorLog,
                resolver);
        }


        /// <summary>
        /// Converts a collection of classic types to a collection of next gen equivalent types and logs any potential
        /// classic to next gen conversion issues.
        /// </summary>
        /// <param name="types">The classic types to convert</param>
        /// <param name="typeUserEntry">The conversion entry for the type user</param>
        /// <returns>The results of a classic to next gen type conversion</returns>
        /// <remarks>
        /// As opposed to TryConvertType overload, this method should only be used in the rare circumstance where a user has
        /// a non-algorithmic way of accessing the file</remarks>
        public static Task<IEnumerable<TypeConversionResult>> ConvertTypesAsync(this ConversionEntry typeUserEntry, IEnumerable<BaseType> types)
        {
            var resolver = new ClassicTypedefResolver(typeUserEntry);
            return types.SelectAsync(
                async type =>
                {
                    return await TypeConverter.ConvertTypeAsync(
                        type,
                        TypeResolutionOptions.FullyResolve,
                        typeUserEntry.ClassicFile.Host,
                        typeUserEntry.ErrorLog,
                        resolver);
                }
                );
        }

        /// <summary>
        /// Queries the defining file if the typedef name should be ignored and by whom.
        /// </summary>
        /// <param name="typedefNameUserEntry">The conversion entry for the typedef name user</param>
        /// <param name="typedefName">The name of the typedef</param>
        /// <returns>The reason, if any, for typedef name to have been ignored.</returns>
        internal static IgnoredTypedefReason GetIgnoredTypedefReason(this ConversionEntry typedefNameUserEntry, QualifiedName typedefName)
        {
            // An empty typedef name is never looked up and reports no reason.
            if (typedefName.IsEmpty)
                return IgnoredTypedefReason.None;

            var resolver = new ClassicTypedefResolver(typedefNameUserEntry);
            var strategy = resolver.GetTypedefNameStrategy(typedefName) as DoNotResolveTypeName;
            return strategy?.Reason ?? IgnoredTypedefReason.None;
        }

        /// <summary>
        /// Converts breakpoint
        /// </summary>
        /// <param name="classicObject">classicObject object</param>
        /// <param name="nextGenObject">nextGenObject object</param>
        public static void ConvertBreakpoint(this BasicObject classicObject, Connectable nextGenObject)
        {
            // A breakpoint is added only when the classic object has the stubbed flag and a next
            // gen object exists.
            if (classicObject.GetFlag(BasicObjectFlag.StubbedDCOMask) && (nextGenObject != null))
            {
                nextGenObject.AddBreakpoint(new NationalInstruments.VI.SourceModel.VIBreakpoint(nextGenObject));
            }
        }

        /// <summary>
        /// Creates a next gen placeholder tunnel that can be used in the context of any structure
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="curGenBasicObject">The basic object</param>
        /// <param name="structure">The structure</param>
        /// <param name="isOutput">Flag indicating if the tunnel is an output</param>
        /// <param name="outerTerminalsCount">The count of terminals that will exist outside of the structure</param>
        /// <param name="innerTerminalsPerDiagramCount">The count of terminals that will exist inside of each structure diagram</param>
        /// <param name="placeholderMessage">The placeholder message</param>
        public static SourceModel.PlaceholderTunnel CreatePlaceholderTunnel(this BasicObjectConversionContext context, BasicObject curGenBasicObject, SourceModel.Structure structure,
            bool isOutput,
            int outerTerminalsCount,
            int innerTerminalsPerDiagramCount,
            ConversionMessage placeholderMessage)
        {
            var placeholderTunnel = context.VirtualInstrument.CreateBorderNode<SourceModel.PlaceholderTunnel>();
            // The placeholder records the classic object's runtime type name as its original name.
            placeholderTunnel.OriginalNodeName = curGenBasicObject.GetType().Name;
            context.ErrorLog.LogMessage(placeholderMessage);
            placeholderTunnel.Docking = isOutput ? BorderNodeDocking.Right : BorderNodeDocking.Left;
            placeholderTunnel.Direction = isOutput ? SourceModel.Direction.Output : SourceModel.Direction.Input;
            structure.AddBorderNode(placeholderTunnel);

            // the following steps sets up node to have the same dimensions as the number of nested diagrams
            placeholderTunnel.NestedDiagramCount = structure.NestedDiagrams.Count();

            // This check runs after the tunnel is added to the structure. A structure with no
            // nested diagrams, or a zero inner count, throws with the tunnel already attached.
            if (placeholderTunnel.NestedDiagramCount < 1 || innerTerminalsPerDiagramCount < 1)
            {
                throw new InvalidStateException("nested diagram count and inner terminals count must be greater than or equal to one");
            }

            // Each outer terminal gets an identifier made of the structure identifier and the
            // terminal index. The inner ones below use the nested diagram identifier instead, so
            // the two sets never share a prefix.
            for (uint i = 0; i < outerTerminalsCount; ++i)
            {
                var outerTerminal = placeholderTunnel.MakePrimaryOuterTerminal(structure);
                placeholderTunnel.OuterTerminalsCount++;
                outerTerminal.Direction = isOutput ? SourceModel.Direction.Output : SourceModel.Direction.Input;
                outerTerminal.TerminalIdentifier = string.Format(CultureInfo.InvariantCulture, "t{0}-{1}v", structure.Identifier, outerTerminal.Index);
            }

            foreach (var nestedDiagram in structure.NestedDiagrams)
            {
                for (uint i = 0; i < innerTerminalsPerDiagramCount; ++i)
                {
                    var innerTerminal = placeholderTunnel.MakePrimaryInnerTerminal(nestedDiagram);
                    // Inner terminals face the opposite way from outer ones. On an output tunnel,
                    // data flows in from the diagram and out of the structure.
                    innerTerminal.Direction = isOutput ? SourceModel.Direction.Input : SourceModel.Direction.Output;
                    innerTerminal.TerminalIdentifier = string.Format(CultureInfo.InvariantCulture, "t{0}-{1}v", nestedDiagram.Identifier, innerTerminal.Index);
                }
            }

            placeholderTunnel.InnerTerminalsPerDiagramCount = innerTerminalsPerDiagramCount;

            return placeholderTunnel;
        }

        /// <summary>
        /// Adds the dummy placeholder structure.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="currentGenStructure">The current gen structure.</param>
        /// <param name="replacementMessage">The replacement message.</param>
        /// <returns>Instance of Structure</returns>
        [Obsolete("Use AddDummyPlaceholderStructureAsync instead.", false)]
        [ExcludeFromCodeCoverage]
        internal static SourceModel.Structure AddDummyPlaceholderStructure(this BasicObjectConversionContext context,
            Heap.Structure currentGenStructure, string nodeTypeName, ConversionMessage replacementMessage)
        {
            return context.AddDummyPlaceholderStructureAsync(currentGenStructure.Bounds, currentGenStructure.Terminals, nodeTypeName, replacementMessage).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Adds the dummy placeholder structure.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="currentGenStructure">The current gen structure.</param>
        /// <param name="replacementMessage">The replacement message.</param>
        /// <returns>Instance of Structure</returns>
        internal static Task<SourceModel.Structure> AddDummyPlaceholderStructureAsync(this BasicObjectConversionContext context,
            Heap.Structure currentGenStructure, string nodeTypeName, ConversionMessage replacementMessage)
        {
            return context.AddDummyPlaceholderStructureAsync(currentGenStructure.Bounds, currentGenStructure.Terminals, nodeTypeName, replacementMessage);
        }

        /// <summary>
        /// Adds a placeholder for a multi-sequence-style structure including the next-gen nodes inside
        /// LabVIEW Event structures, LabVIEW Case structures and VIS_MultiViewFlatSequence nodes.
        /// </summary>
        public static SourceModel.Structure AddDummyPlaceholderMultiDiagramStructure(this BasicObjectConversionContext context,
            Heap.Structure currentGenStructure, string nodeTypeName, ConversionMessage replacementMessage)
        {
            return context.AddDummyPlaceholderMultiDiagramStructure(currentGenStructure, currentGenStructure.Bounds, currentGenStructure.Terminals, nodeTypeName, replacementMessage);
        }

        /// <summary>
        /// Adds the dummy placeholder multi frame structure.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="currentGenStructure">The current gen structure.</param>
        /// <param name="nodeTypeName">Name of the node type.</param>
        /// <param name="replacementMessage">The replacement message.</param>
        /// <param name="parentStructure">The parent structure.</param>
        /// <returns>Instance of Structure</returns>
        internal static SourceModel.Structure AddDummyPlaceholderMultiFrameStructure(this BasicObjectConversionContext context,
            Heap.FlatSequence currentGenStructure, string nodeTypeName, ConversionMessage replacementMessage, Heap.Structure parentStructure)
        {
            return context.AddDummyPlaceholderMultiFrameStructure(currentGenStructure, currentGenStructure.Bounds,
                currentGenStructure.Terminals, nodeTypeName, replacementMessage, parentStructure);
        }

        /// <summary>
        /// Creates a next gen placeholder structure with multiple diagrams that will be used as a
        /// replacement for a classic structure (such as an event structure or a case structure)
        /// that does not convert.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="currentGenStructure">The classic structure</param>
        /// <param name="bounds">The bounds of the structure</param>
        /// <param name="terminals">The terminals</param>
        /// <param name="replacementMessage">The replacement message</param>
        internal static SourceModel.Structure AddDummyPlaceholderMultiDiagramStructure(this BasicObjectConversionContext context,
            Heap.Structure currentGenStructure,
            Drawing.Rectangle bounds,
            IEnumerable<Terminal> terminals,
            String structureTypeName,
            ConversionMessage replacementMessage)
        {
            Verifier.VerifyArgumentIsNotNull(replacementMessage, "replacementMessage");

            context.ErrorLog.LogMessage(replacementMessage);

            var vidasMultiFlatSequence =
                context.VirtualInstrument.CreateNode<PlaceholderMultiDiagramStructure>();
            vidasMultiFlatSequence.OriginalNodeName = structureTypeName;
            vidasMultiFlatSequence.Top = bounds.Top;
            vidasMultiFlatSequence.Left = bounds.Left;

            // In the last part of the structure conversion call (ConverterTransfomation.UpdateStructurePatternAndSetupLabel)
            // if the next gen structure's nested diagram count is greater than 1 and the name of the structure is not set in
            // the call to AddStructure below, we would end up with no name displayed for structures.  This however is not relevant
            // to placeholder nodes so we can simply create the number of diagrams we want.
            for (int i = 0; i < currentGenStructure.DiagramCount; ++i)
            {
                var placeholderDiagram = PlaceholderDiagram.Create(ElementCreateInfo.ForNew);
                placeholderDiagram.Pattern = "[" + i + "]";
                placeholderDiagram.Width = bounds.Width;
                placeholderDiagram.Height = bounds.Height;
                vidasMultiFlatSequence.InsertDiagram(i, placeholderDiagram);
                vidasMultiFlatSequence.NestedDiagramCount++;
            }

            // The classic selected diagram index must land on one of the diagrams just created. An
            // index at or past DiagramCount throws from ElementAt before this check.
            if (!(vidasMultiFlatSequence.NestedDiagrams.ElementAt(currentGenStructure.DiagramIndex) is PlaceholderDiagram))
            {
                throw new InvalidStateException("Expected a PlaceholderDiagram");
            }

            vidasMultiFlatSequence.SelectedPlaceholderDiagram =
                (PlaceholderDiagram)vidasMultiFlatSequence.NestedDiagrams.ElementAt(currentGenStructure.DiagramIndex);

            // the last parameter isn't used for placeholder structures, so it is not the classic structure label
            context.VirtualInstrument.AddStructure(vidasMultiFlatSequence, bounds, null);

            foreach (var tunnel in currentGenStructure.Tunnels)
            {
                // Every classic tunnel becomes a placeholder tunnel with one outer terminal and
                // one inner terminal per diagram. Each of these logs its own tunnel-not-supported
                // message.
                var placeholderTunnel = CreatePlaceholderTunnel(context, tunnel as BasicObject, vidasMultiFlatSequence, tunnel.IndicatorOnly, 1, 1, ConversionMessageFactory.TunnelNotSupported(String.Empty));

                // Map terminals
                int i = 0;
                // Inner terminals are matched by index, one per nested diagram. A classic tunnel
                // with no terminal at an index leaves that next gen terminal unmapped.
                foreach (var nextGenInnerTerminal in placeholderTunnel.PrimaryInnerTerminals)
                {
                    var curGenInnerTerminal = tunnel.GetInnerTerminal(i);
                    if (curGenInnerTerminal != null)
                    {
                        context.TerminalMapping.CreateTerminalMapping(curGenInnerTerminal, nextGenInnerTerminal);
                    }
                    i++;
                }

                var curGenOuterTerminal = tunnel.OuterTerminal;
                if (curGenOuterTerminal != null)
                {
                    context.TerminalMapping.CreateTerminalMapping(curGenOuterTerminal, placeholderTunnel.PrimaryOuterTerminal);
                }

                // Make node and tunnel bounds match to ensure wires are emanating from the correct location
                placeholderTunnel.Left = tunnel.Bounds.X;
                placeholderTunnel.Top = tunnel.Bounds.Y;
            }

            // Add label to placeholder node indicating it's a placeholder for another node
            var placeholderDiagramLabel = context.VirtualInstrument.AddLabelForNode(vidasMultiFlatSequence, structureTypeName + " (Placeholder)");
            if (placeholderDiagramLabel != null)
            {
                placeholderDiagramLabel.IsReadOnly = false;
                placeholderDiagramLabel.SizeToText = true;
            }

            return vidasMultiFlatSequence;
        }

        /// <summary>
        /// Creates a next gen placeholder structure with multiple diagrams.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="currentGenStructure">The classic structure</param>
        /// <param name="bounds">The bounds of the structure</param>
        /// <param name="terminals">The terminals</param>
        /// <param name="replacementMessage">The replacement message</param>
        internal static SourceModel.Structure AddDummyPlaceholderMultiFrameStructure(this BasicObjectConversionContext context,
            Heap.FlatSequence currentGenStructure,
            Drawing.Rectangle bounds,
            IEnumerable<Terminal> terminals,
            String structureTypeName,
            ConversionMessage replacementMessage,
            Heap.Structure parentStructure)
        {
            Verifier.VerifyArgumentIsNotNull(replacementMessage, "replacementMessage");

            context.ErrorLog.LogMessage(replacementMessage);

            var vidasMultiFlatSequence =
                context.VirtualInstrument.CreateNode<PlaceholderMultiFrameStructure>();
            vidasMultiFlatSequence.OriginalNodeName = structureTypeName;
            vidasMultiFlatSequence.Top = bounds.Top;
            vidasMultiFlatSequence.Left = bounds.Left;
            vidasMultiFlatSequence.Height = bounds.Height;
            vidasMultiFlatSequence.Width = bounds.Width;

            for (int i = 0; i < currentGenStructure.Sequences.Count; ++i)
            {
                var placeholderFrame = PlaceholderFrame.Create(ElementCreateInfo.ForNew);
                // Frame widths follow each classic frame rounded up to the grid of 5. Every frame
                // takes the height of the whole structure.
                placeholderFrame.Width = RoundToGrid(currentGenStructure.Sequences[i].Bounds.Width);
                placeholderFrame.Height = bounds.Height;
                vidasMultiFlatSequence.InsertFrame(i, placeholderFrame);
            }

            if (!(vidasMultiFlatSequence.NestedDiagrams.ElementAt(currentGenStructure.DiagramIndex) is PlaceholderFrame))
            {
                throw new InvalidStateException("Expected a PlaceholdeFrame");
            }

            // the last parameter isn't used for placeholder structures, so it is not the classic structure label
            context.VirtualInstrument.AddStructure(vidasMultiFlatSequence, bounds, null);

            // Holds flat sequence tunnels seen on an earlier frame whose mate has not turned up
            // yet. A pair is complete only when the later frame's tunnel finds its mate here.
            HashSet<FlatSequenceTunnel> flatSequenceTunnelsToMates = new HashSet<FlatSequenceTunnel>();
            NestedDiagram innerNestedDiagram = null;
            int parentStructureTunnelsIter = 0;
            for (int i = 0; i < currentGenStructure.Sequences.Count(); i++)
            {
                // innerNestedDiagram will be set to null if this is the first iteration of this loop
                var outerNestedDiagram = innerNestedDiagram;
                innerNestedDiagram = vidasMultiFlatSequence.NestedDiagrams.ElementAt(i);
                foreach (var tunnel in currentGenStructure.Sequences[i].Tunnels)
                {
                    if (tunnel is FlatSequenceTunnel)
                    {
                        var tunnelFlatSeq = (FlatSequenceTunnel)tunnel;
                        var flatSequenceTunnelMate = (FlatSequenceTunnel)tunnelFlatSeq.Mate;
                        // The mate must already be pending, which means it sits on an earlier
                        // frame. Otherwise this tunnel is stored and waits for its mate on a later
                        // frame.
                        if (outerNestedDiagram != null && flatSequenceTunnelsToMates.Contains(flatSequenceTunnelMate))
                        {
                            // Do final step of wiring to create full tunnel
                            SourceModel.BorderNode flatSequenceTunnel = vidasMultiFlatSequence.CreateInnerTunnel<PlaceholderTunnel>(outerNestedDiagram, innerNestedDiagram);
                            // Sibling 0 takes the earlier frame's terminal and sibling 1 takes the
                            // later frame's, so data flows left to right across the boundary.
                            context.TerminalMapping.CreateTerminalMapping(flatSequenceTunnelMate.GetInnerTerminal(0), flatSequenceTunnel.PrimarySiblingTerminals.ElementAt(0));
                            context.TerminalMapping.CreateTerminalMapping(tunnelFlatSeq.GetInnerTerminal(0), flatSequenceTunnel.PrimarySiblingTerminals.ElementAt(1));

                            // Make node and tunnel bounds match and update dictionary
                            flatSequenceTunnel.Left = tunnel.Bounds.X;
                            flatSequenceTunnel.Top = tunnel.Bounds.Y;
                            flatSequenceTunnelsToMates.Remove(flatSequenceTunnelMate);
                        }
                        else
                        {
                            // Setup half of the tunnel, save off what will be necessary to fully connect tunnel later
                            flatSequenceTunnelsToMates.Add(tunnelFlatSeq);
                        }
                    }
                    else if (tunnel is MatedSequenceTunnel)
                    {
                        SourceModel.BorderNode flatSequenceTunnel = vidasMultiFlatSequence.CreateBorderTunnel<PlaceholderTunnel>(innerNestedDiagram, vidasMultiFlatSequence.OwningDiagram, tunnel.IndicatorOnly);
                        context.TerminalMapping.CreateTerminalMapping(tunnel.GetInnerTerminal(0), flatSequenceTunnel.InnerTerminals.First());

                        // Find matching tunnel on parent structure and create mapping if it exists
                        // Mated tunnels are placed in the same order on source and destination diagrams by the Flat Sequence Structure converter (as of 1/30/2017)
                        // Added exception handling to defend against VI's in which this is not the case (most likely user/rogue modified VI's)
                        if (parentStructure != null)
                        {
                            // A mated tunnel maps its outer side to the parent tunnel found by
                            // identity. A missing parent, or a missing mate in the parent, throws
                            // instead of leaving the outer side unmapped.
                            int parentStructureTunnelIndex = parentStructure.Tunnels.IndexOf(((MatedSequenceTunnel)tunnel).OuterMate);
                            if (parentStructureTunnelIndex == -1)
                            {
                                throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "No outer mated tunnel found for tunnel UID: {0}.", tunnel.UniqueID));
                            }
                            
                            context.TerminalMapping.CreateTerminalMapping(parentStructure.Tunnels.ElementAt(parentStructureTunnelIndex).OuterTerminal,
                                flatSequenceTunnel.PrimaryOuterTerminal);
                        }
                        else
                        {
                            throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "No parent structure found for mated tunnel UID: {0}.", tunnel.UniqueID));
                        }

                        flatSequenceTunnel.Left = tunnel.Bounds.X;
                        flatSequenceTunnel.Top = tunnel.Bounds.Y;
                    }
                    else if (tunnel is SequenceTunnel)
                    {
                        SourceModel.BorderNode flatSequenceTunnel = vidasMultiFlatSequence.CreateBorderTunnel<PlaceholderTunnel>(innerNestedDiagram, vidasMultiFlatSequence.OwningDiagram, tunnel.IndicatorOnly);
                        context.TerminalMapping.CreateTerminalMapping(tunnel.GetInnerTerminal(0), flatSequenceTunnel.InnerTerminals.First());

                        if (parentStructure != null)
                        {
                            // Plain sequence tunnels are matched to the parent's tunnels by
                            // position, using a running counter across all frames. This assumes
                            // the parent lists them in the same order as they are met here.
                            context.TerminalMapping.CreateTerminalMapping(parentStructure.Tunnels.ElementAt(parentStructureTunnelsIter).OuterTerminal, flatSequenceTunnel.PrimaryOuterTerminal);
                            parentStructureTunnelsIter++;
                        }
                        else
                        {
                            context.TerminalMapping.CreateTerminalMapping(tunnel.OuterTerminal, flatSequenceTunnel.PrimaryOuterTerminal);
                        }



                        flatSequenceTunnel.Left = tunnel.Bounds.X;
                        flatSequenceTunnel.Top = tunnel.Bounds.Y;
                    }
                    else
                    {
                        throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Did not recognize tunnel type {0}.", tunnel.GetType().Name));
                    }
                }
            }

            // A stored tunnel whose mate never appeared means a half-built pair, so the whole
            // placeholder is rejected.
            if (flatSequenceTunnelsToMates.Count != 0)
            {
                throw new InvalidStateException("Did not match all flat sequence tunnels.");
            }

            // Add label to placeholder node indicating it's a placeholder for another node
            var placeholderDiagramLabel = context.VirtualInstrument.AddLabelForNode(vidasMultiFlatSequence, structureTypeName + " (Placeholder)");
            if (placeholderDiagramLabel != null)
            {
                placeholderDiagramLabel.IsReadOnly = false;
                placeholderDiagramLabel.SizeToText = true;
            }

            return vidasMultiFlatSequence;
        }

        /// <summary>
        /// Adds a dummy placeholder node.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="currentGenNode">The current gen node</param>
        /// <param name="nodeTypeName">The name of the current gen node</param>
        /// <param name="replacementMessage">The conversion message</param>
        /// <returns>The next gen node that represents an unconverted current gen structure</returns>
        public static SourceModel.Node AddDummyPlaceholderNode(this BasicObjectConversionContext context,
            Heap.Interfaces.INode currentGenNode, string nodeTypeName, ConversionMessage replacementMessage)
        {
            return context.AddDummyPlaceholderNode(currentGenNode.Bounds, currentGenNode.Terminals, nodeTypeName, replacementMessage, false);
        }

        /// <summary>
        /// Adds a dummy placeholder node.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="currentGenTunnel">The current gen tunnel</param>
        /// <param name="nodeTypeName">The name of the current gen node</param>
        /// <param name="replacementMessage">The conversion message</param>
        /// <returns>The next gen node that represents an unconverted current gen structure</returns>
        public static SourceModel.Node AddDummyPlaceholderNode(this BasicObjectConversionContext context,
            ITunnel currentGenTunnel, string nodeTypeName, ConversionMessage replacementMessage)
        {
            return context.AddDummyPlaceholderNode(currentGenTunnel.Bounds, currentGenTunnel.Terminals, nodeTypeName, replacementMessage, false);
        }

        /// <summary>
        /// Adds a dummy placeholder node.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="currentGenNode">The current gen node</param>
        /// <param name="nodeTypeName">The name of the current gen node</param>
        /// <param name="replacementMessage">The conversion message</param>
        /// <returns>The next gen node that represents an unconverted current gen structure</returns>
        public static SourceModel.Node AddDummyPlaceholderNode(this BasicObjectConversionContext context,
            FrontPanelTerminal currentGenNode, string nodeTypeName, ConversionMessage replacementMessage)
        {
            return context.AddDummyPlaceholderNode(currentGenNode.Bounds, currentGenNode.ToEnumerable(), nodeTypeName, replacementMessage, false);
        }

        /// <summary>
        /// Creates a next gen structure for cases where the current gen structure cannot be convert.
        /// The next gen structure will only encapsulate NI Types that are convertable to next gen.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="currentGenStructure">The current gen structure</param>
        /// <param name="nodeTypeName">The type name of the current gen structure</param>
        /// <param name="replacementMessage">A message describing why the structure cannot be convertd</param>
        /// <returns>The next gen structure that represents an unconverted current gen structure</returns>
        [Obsolete("Use AddDummyPlaceholderStructureAsync instead.", false)]
        [ExcludeFromCodeCoverage]
        internal static SourceModel.Structure AddDummyPlaceholderStructure(this BasicObjectConversionContext context,
            Drawing.Rectangle bounds, IEnumerable<Terminal> terminals, String structureTypeName, ConversionMessage replacementMessage)
        {
            return context.AddDummyPlaceholderStructureAsync(bounds, terminals, structureTypeName, replacementMessage).GetAwaiter().GetResult();
        }

        internal static async Task<SourceModel.Structure> AddDummyPlaceholderStructureAsync(this BasicObjectConversionContext context, 
            Drawing.Rectangle bounds, IEnumerable<Terminal> terminals, String structureTypeName, ConversionMessage replacementMessage)
        {
            Verifier.VerifyArgumentIsNotNull(replacementMessage, "replacementMessage");
            context.ErrorLog.LogMessage(replacementMessage);

            var flatSequence = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.FlatSequence>();
            var diagram = new FlatSequenceDiagram();

            flatSequence.AddFrame(diagram);

            context.VirtualInstrument.AddStructure(flatSequence, bounds, null);

            try
            {
                int offset = 20;
                var oldTerminals = new List<Terminal>();
                int tunnel = 0;

                // work out tunnels
                foreach (Terminal term in terminals.Where(t => t.Direction == SourceModel.Direction.Input).Reverse())
                {
                    // if the type ends up being called extra true multiple times, no biggie.
                    var targetType = context.TryConvertType(term.Controller.Type);
                    var type = targetType.ConvertedType;
                    if (targetType.Success && !type.IsVoid() && term.OwnerSignal != null)
                    {
                        var tun = flatSequence.CreateTunnel<NationalInstruments.VI.SourceModel.FlatSequenceTunnel>(false, new Drawing.Point(0, tunnel + 10));
                        context.TerminalMapping.CreateTerminalMapping(term, tun.OuterTerminal);
                        context.VirtualInstrument.CommitAndBeginNewTransaction();
                        tunnel += 20;
                    }
                }
                tunnel = 0;
                foreach (Terminal term in terminals.Where(t => t.Direction == SourceModel.Direction.Output).Reverse())
                {
                    // if the type ends up being called extra true multiple times, no biggie.
                    var targetType = context.TryConvertType(term.Controller.Type);
                    var type = targetType.ConvertedType;
                    if (targetType.Success && !type.IsVoid() && term.OwnerSignal != null)
                    {
                        oldTerminals.Add(term);
                        // Output tunnels go on the right edge of the sequence. Each one gets a
                        // default constant wired from inside the frame, so the placeholder still
                        // produces a value of the converted type.
                        var tun = flatSequence.CreateTunnel<NationalInstruments.VI.SourceModel.FlatSequenceTunnel>(true, new Drawing.Point((int)flatSequence.Bounds.Right, tunnel + 10));
                        context.TerminalMapping.CreateTerminalMapping(term, tun.OuterTerminal);
                        context.VirtualInstrument.CommitAndBeginNewTransaction();
                        context.VirtualInstrument.PushDiagram(diagram);
                        // This may swap the type for the generic placeholder. The constant then
                        // uses that type, while the tunnel was already made from the original one.
                        var defaultValue = CreateDefaultValue(ref type, context.ErrorLog);

                        // Constants are 100x100 boxes moved diagonally by 20 for each output,
                        // starting at 20,20, so they do not stack on top of each other.
                        var constantBounds = new Drawing.Rectangle(0, 0, 100, 100);
                        constantBounds.Offset(offset, offset);

                        await CreateAndWireOrDockConstantToTerminalAsync(context, type,
                            constantBounds, tun.InnerTerminals.First(), true, defaultValue);
                        offset += 20;
                        context.VirtualInstrument.PopDiagram();
                        context.VirtualInstrument.CommitAndBeginNewTransaction();
                        tunnel += 20;
                    }
                }
            }
            catch (NullReferenceException)
            {
                var message = ConversionMessageFactory.ErrorConvertingStructure(Resources.ClassicNodeResources.PlaceholderStructure);
                context.ErrorLog.LogMessage(message);
                Log.ReportErrorInternal(1162113552u, message.ToString());
            }

            // The comment goes into the single frame. The explicit push and pop keep it off the
            // outer diagram.
            context.VirtualInstrument.CommitAndBeginNewTransaction();
            context.VirtualInstrument.PushDiagram(diagram);

            var comment = context.VirtualInstrument.CreateDecoration<MocCommon.SourceModel.Comment>();
            comment.Text = String.Format(
                CultureInfo.CurrentCulture,
                Resources.ConversionMessages.NodeNotSupported,
                structureTypeName);
            context.VirtualInstrument.AddDecoration(comment, new System.Drawing.Rectangle(
                0,
                0,
                100,
                100));

            context.VirtualInstrument.PopDiagram();
            context.VirtualInstrument.CommitAndBeginNewTransaction();

            return flatSequence;
        }

        /// <summary>
        /// Adds the dummy placeholder node.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="terminals">The terminals.</param>
        /// <param name="nodeTypeName">Name of the node type.</param>
        /// <param name="replacementMessage">The replacement message.</param>
        /// <param name="isPlaceholderForSubVI">Whether or not the placeholder node is created as a result of not being
        /// able to convert a subvi node.</param>
        /// <returns>PlaceholderNode</returns>
        public static MocCommon.SourceModel.PlaceholderNode AddDummyPlaceholderNode(this BasicObjectConversionContext context,
            Drawing.Rectangle bounds, IEnumerable<Terminal> terminals, string nodeTypeName, ConversionMessage replacementMessage, bool isPlaceholderForSubVI)
        {
            Verifier.VerifyArgumentIsNotNull(replacementMessage, "replacementMessage");

            context.ErrorLog.LogMessage(replacementMessage);

            // Create base placeholder node
            MocCommon.SourceModel.PlaceholderNode nextgenPlaceholderNode = context.VirtualInstrument.CreateNode<MocCommon.SourceModel.PlaceholderNode>();
            context.VirtualInstrument.AddNode(nextgenPlaceholderNode, bounds);

            context.VirtualInstrument.CommitAndBeginNewTransaction();

            // Only valid terminals whose clear-color flag bits are all zero are mirrored onto the
            // placeholder.
            nextgenPlaceholderNode.MirrorOriginalNode(context, bounds, terminals.Where(terminal => terminal.IsValid && (terminal.Flags & BasicObjectFlag.ClearColorChgMask) == 0), nodeTypeName, isPlaceholderForSubVI);

            // Move Placeholder location to be the same top left corner location of classic icon
            // This is used because Placeholder Nodes could be any size. In the placeholder case,
            // bound is set to be at least its minimum bounds. Also make sure that this node would
            // be exactly where the icon was.
            var label = nextgenPlaceholderNode.Label;
            // The label is snapped to the grid, so it lines up where the classic icon was,
            // whatever minimum size the placeholder took.
            if (label != null)
            {
                label.Left = StockDiagramGeometries.CoerceToGrid(label.Bounds.X);
                label.Top = StockDiagramGeometries.CoerceToGrid(label.Bounds.Y);
            }

            context.VirtualInstrument.CommitAndBeginNewTransaction();

            return nextgenPlaceholderNode;
        }

        /// <summary>
        /// Grabs the original node details and adds them to the existing nextGenNode.
        /// </summary>
        /// <param name="placeholderNode">next gen placeholder node to transform. Type of 
        /// node must not be important to this method so do not try to overload this method with
        /// subtypes of placeholder node.</param>
        /// <param name="context">conversion context</param>
        /// <param name="bounds">bounds of the original</param>
        /// <param name="terminals">original terminals</param>
        /// <param name="nodeTypeName">original type name</param>
        /// <param name="isPlaceholderForSubVI">Whether or not the placeholder node is created as a result of not being
        /// able to convert a subvi node. Terminals are removed for subVIs.</param>
        internal static void MirrorOriginalNode(this MocCommon.SourceModel.PlaceholderNode placeholderNode, 
            BasicObjectConversionContext context,
            Drawing.Rectangle bounds, 
            IEnumerable<Terminal> terminals,
            String nodeTypeName,
            bool isPlaceholderForSubVI = false)
        {
            placeholderNode.OriginalNodeName = nodeTypeName;
            // The icon size is the classic size rounded up to the grid of 5, but never below the
            // placeholder's minimum. The bounds keep their position and take that size.
            placeholderNode.IconWidth = Math.Max(RoundToGrid(bounds.Width), placeholderNode.MinimumSize.Width);
            placeholderNode.IconHeight = Math.Max(RoundToGrid(bounds.Height), placeholderNode.MinimumSize.Height);
            placeholderNode.Bounds = new SMRect(placeholderNode.Bounds.X, placeholderNode.Bounds.Y,
                placeholderNode.IconWidth, placeholderNode.IconHeight);

            // SubVI placeholders skip the generic terminals here. Their terminals come from the
            // connector pane pattern in CreateAndMapTerminalsForPlaceholderSubVI.
            if (!isPlaceholderForSubVI)
            {
                AddTerminalsToConversionPlaceholderNode(placeholderNode, terminals, context);
            }
            SourceModel.DiagramLabel placeholderDiagramLabel =  context.VirtualInstrument.AddLabelForNode(placeholderNode, nodeTypeName + " (Placeholder)");

            if (placeholderDiagramLabel != null)
            {
                placeholderDiagramLabel.IsReadOnly = false;
                placeholderDiagramLabel.SizeToText = true;
            }
        }

        /// <summary>
        /// This method renders terminals for placeholder subVI nodes based on the connector pane pattern.
        /// </summary>
        /// <param name="context">conversion context</param>
        /// <param name="originalInstrumentUse">classic instrument use</param>
        /// <param name="nextGenPlaceholderNode">next gen placeholder node to which to add terminals</param>
        /// <param name="connectorPaneType">The connect pane type</param>
        public static void CreateAndMapTerminalsForPlaceholderSubVI(BasicObjectConversionContext context, InstrumentUse originalInstrumentUse,
            MocCommon.SourceModel.PlaceholderNode nextGenPlaceholderNode, FunctionType connectorPaneType)
        {
            var connectorPaneConverter = context.Host.GetSharedExportedValue<ConnectorPaneConverter>();

            var cache = new ConnectorPaneForCache(connectorPaneType, context.Settings.UpdateAccessorNames);
            var newPattern = connectorPaneConverter.ConvertConnectorPanePattern(connectorPaneType.Pattern);
            var terminalMap = connectorPaneConverter.UpdatePatternAndGetTerminalMap(cache, newPattern);

            // Node and icon size are both taken from the converted connector pane pattern, not
            // from the classic bounds.
            nextGenPlaceholderNode.Height = nextGenPlaceholderNode.IconHeight = (int)newPattern.Height;
            nextGenPlaceholderNode.Width = nextGenPlaceholderNode.IconWidth = (int)newPattern.Width;

            // Only terminals that are kept advance the index, so skipped void or null terminals
            // leave no gaps in the names. A byte limits this to 256 terminals before the index
            // wraps.
            byte convTerminalIndex = 0;
            foreach (var terminalMapping in terminalMap)
            {
                // Find the classic terminal corresponding to this connector pane.
                // There must be another classic terminal that has the same control
                // as the classic terminal found above.
                var curGenTerm = originalInstrumentUse.Terminals.ElementAt(terminalMapping.Key);
                if (curGenTerm != null && !(curGenTerm.Controller.Type is VoidType))
                {
                    // Call conversion helper function to create and set up a placeholderNode
                    // terminal that corresponds to the classic terminal and the terminal
                    // on the dock.
                    AddTerminalToConversionPlaceholderNode(
                        nextGenPlaceholderNode,
                        curGenTerm,
                        convTerminalIndex++,
                        curGenTerm.Direction,
                        context,
                        terminalMapping.Value.Hotspot);
                }
            }
        }

        private static int RoundToGrid(int dim)
        {
            // Rounds up to the next multiple of 5 and leaves exact multiples as they are. For
            // example, 12 gives 12 - 2 + 5 = 15, 15 stays 15, and 1 gives 5. Placeholder icon and
            // frame sizes go through this, so they never shrink below the classic bounds.
            int roundOffset = dim % 5;
            // A zero remainder returns the input unchanged. Any other remainder drops to the
            // multiple below and adds one full step of 5, which is why this always rounds up and
            // never to the nearest multiple.
            return (roundOffset == 0) ? dim : (dim - roundOffset + 5);
        }

        /// <summary>
        /// This is a helper method to create placeholder terminals on a converted placeholderNode. Since this method is used for the special case,
        /// where a terminal hasn't been mapped, we don't have a terminal-mapping to imbibe the terminal direction information from. Therefore
        /// the direction information needs to be passed into the method.
        /// </summary>
        /// <param name="nextgenPlaceholderNode">next gen placeholder node to which to add terminals</param>
        /// <param name="terminals">a collection of classic terminals to add on the original node</param>
        /// <param name="context">conversion context</param>
        private static void AddTerminalsToConversionPlaceholderNode(this MocCommon.SourceModel.PlaceholderNode nextgenPlaceholderNode,
            IEnumerable<Terminal> terminals,
            BasicObjectConversionContext context)
        {
            var convClassicTerm = 0;
            // Inputs and outputs are numbered separately from 0, so "In 0" and "Out 0" can both
            // exist.
            foreach (Terminal term in terminals.Where(t => t.Direction == SourceModel.Direction.Input))
            {
                AddTerminalToConversionPlaceholderNode(nextgenPlaceholderNode, term, convClassicTerm++, SourceModel.Direction.Input, context, SMPoint.Empty);
            }

            convClassicTerm = 0;
            foreach (Terminal term in terminals.Where(t => t.Direction == SourceModel.Direction.Output))
            {
                AddTerminalToConversionPlaceholderNode(nextgenPlaceholderNode, term, convClassicTerm++, SourceModel.Direction.Output, context, SMPoint.Empty);
            }

            //Do the size adjustment to accomodate any terminals that might not fit within the bounds of the original node.
            nextgenPlaceholderNode.EnsureView(EnsureViewHints.ForceLayout);
        }

        /// <summary>
        /// This is a helper method to create a placeholder terminal on a converted placeholderNode. Since this method is used for the special case,
        /// where a terminal hasn't been mapped, we don't have a terminal-mapping to imbibe the terminal direction information from. Therefore
        /// the direction information needs to be passed into the method.
        /// </summary>
        /// <param name="nextgenPlaceholderNode">next gen placeholder node to which to add terminals</param>
        /// <param name="terminal">a classic terminal to add on the original node</param>
        /// <param name="terminalIndex">A unique index used to provide a unique default name for the terminal</param>
        /// <param name="direction">The direction of the terminal</param>
        /// <param name="context">conversion context</param>
        private static void AddTerminalToConversionPlaceholderNode(this SourceModel.Node nextgenPlaceholderNode,
            Terminal terminal,
            int terminalIndex,
            SourceModel.Direction direction,
            BasicObjectConversionContext context,
            SMPoint terminalHotspot)
        {
            var result = context.TryConvertType(terminal.Controller.Type);
            String name = null;

            // Valid terminals are named name, direction, index, for example "x In 2". Invalid ones
            // fall back to an identifier built from their unique ID and index.
            if (terminal.IsValid)
            {
                name = terminal.TerminalName + " " + direction + " " + terminalIndex;
            }

            // If the terminal name is empty and it wasn't already given a default name (with direction and index)
            if (String.IsNullOrEmpty(name))
            {
                name = String.Format(
                    CultureInfo.InvariantCulture,
                    "t{0}-{1}v",
                    terminal.UniqueID,
                    terminalIndex);
            }

            var nextGenTerminal = new NationalInstruments.SourceModel.NodeTerminal(direction, result.ConvertedType, name);
            nextgenPlaceholderNode.AddTerminal(nextGenTerminal);
            nextGenTerminal.Hotspot = terminalHotspot;
            nextGenTerminal.Direction = direction;
            // The data type is set even when conversion failed. In that case it is whatever
            // ConvertedType holds on a failed result.
            nextGenTerminal.DataType = result.ConvertedType;
            context.TerminalMapping.CreateTerminalMapping(terminal, nextGenTerminal);
        }

        /// <summary>
        /// Converts the grow node extent and chunk count from the old node to the new node.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="growableNode">The old current gen node</param>
        /// <param name="nextGenNode">The new next gen node</param>
        public static void ConvertGrowableNode(this BasicObjectConversionContext context, Heap.Interfaces.IGrowableNode growableNode, IVerticalGrowNode nextGenNode)
        {
            context.DiagramBuilder.SetGrowableNodeChunkCount(nextGenNode, growableNode.ChunkCount);
        }

        /// <summary>
        /// Converts the rank adaptive stuff from the old node to the new node.
        /// </summary>
        /// <param name="context">The conversion context</param>
        /// <param name="rankAdaptiveNode">The current gen node</param>
        /// <param name="nextGenNode">The next gen node</param>
        public static void ConvertRankAdaptiveNode(this BasicObjectConversionContext context, Heap.Interfaces.IRankAdaptiveNode rankAdaptiveNode, NationalInstruments.VI.SourceModel.IRankAdaptiveNode nextGenNode)
        {
            context.DiagramBuilder.SetRankAdaptiveNodeRank(nextGenNode, rankAdaptiveNode.Rank);
        }

        /// <summary>
        /// Converts the complete loop from the old loop to the next gen loop.
        /// </summary>
        /// <param name="currentGenLoop">The current gen loop</param>
        /// <param name="nextGenLoop">The next gen loop</param>
        [Obsolete("Use ConvertLoopAsync instead.", false)]
        [ExcludeFromCodeCoverage]
        public static void ConvertLoop(this BasicObjectConversionContext context, 
            Heap.Interfaces.ILoop currentGenLoop, NationalInstruments.VI.SourceModel.Loop nextGenLoop)
        {
            context.ConvertLoopAsync(currentGenLoop, nextGenLoop).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Converts the complete loop from the old loop to the next gen loop.
        /// </summary>
        /// <param name="currentGenLoop">The current gen loop</param>
        /// <param name="nextGenLoop">The next gen loop</param>
        public static async Task ConvertLoopAsync(this BasicObjectConversionContext context, 
            Heap.Interfaces.ILoop currentGenLoop, NationalInstruments.VI.SourceModel.Loop nextGenLoop)
        {
            foreach (var shiftRegister in currentGenLoop.ShiftRegisters)
            {
                await context.ConvertShiftRegisterAsync(shiftRegister, context.DiagramBuilder.MakeLoopShiftRegisters(nextGenLoop));
            }

            foreach (var feedbackInitializer in currentGenLoop.FeedbackInitializers)
            {
                // Each feedback initializer becomes an input tunnel on the first diagram. The
                // tunnel is created even when no loop terminal uses that controller, and is then
                // left unmapped.
                var tunnel = nextGenLoop.CreateTunnel<NationalInstruments.VI.SourceModel.LoopTunnel>(false);
                var term = currentGenLoop.Terminals.FirstOrDefault(t => t.Controller == feedbackInitializer);
                if (term != null)
                {
                    context.TerminalMapping.CreateTerminalMapping(term, tunnel.OuterTerminal);
                }
            }

            // A classic loop test means the next gen loop needs a conditional terminal. For loops
            // get one toggled on first. Any loop still lacking one throws.
            if (currentGenLoop.Test != null)
            {
                var forLoopNode = nextGenLoop as NationalInstruments.VI.SourceModel.ForLoop;
                if (forLoopNode != null)
                {
                    forLoopNode.ToggleConditionalTerminal();
                }

                if (nextGenLoop.LoopCondition == null)
                {
                    throw new InvalidStateException("Expected a conditional terminal on loop");
                }
                context.TerminalMapping.CreateTerminalMapping(currentGenLoop.Test.Terminal, nextGenLoop.LoopCondition.InputTerminal);
                context.DiagramBuilder.SetLoopConditionStopIfTrue(nextGenLoop.LoopCondition, currentGenLoop.Test.StopIfTrue);
            }

            // The iteration terminal is mapped before the remaining tunnels are converted.
            context.TerminalMapping.CreateTerminalMapping(currentGenLoop.Index.Terminal, nextGenLoop.LoopIteration.OutputTerminal);
            // The loop goes through ConvertStructure, which accepts only single-diagram
            // structures.
            context.ConvertStructure(currentGenLoop, nextGenLoop, new LoopTunnelConverter(context.DiagramBuilder));
        }

        /// <summary>
        /// Converts the generic structure from the current gen structure to the next gen structure.
        /// </summary>
        /// <param name="currentGenNode">The current gen structure</param>
        /// <param name="nextGenNode">The next gen structure</param>
        /// <param name="tunnelConverter">A tunnel converter that knows how to convert a particular type of tunnel</param>
        public static void ConvertStructure<TCurrentGenTunnel, TNextGenTunnel>(
            this BasicObjectConversionContext context,
            Heap.Interfaces.IStructure currentGenNode,
            SourceModel.Structure nextGenNode,
            ITunnelConverter<TCurrentGenTunnel, TNextGenTunnel> tunnelConverter)
            where TCurrentGenTunnel : class, ITunnel
            where TNextGenTunnel : SourceModel.Tunnel
        {
                // Every tunnel goes through CreateSimpleTunnel, which maps one inner and one outer
                // terminal, so structures with more than one diagram are rejected first.
                if (currentGenNode.DiagramCount != 1)
                {
                    throw new InvalidStateException("We can't handle multi-diagram structures yet.");
                }

                foreach (var tunnel in currentGenNode.Tunnels)
                {
                    CreateSimpleTunnel(nextGenNode, context.TerminalMapping, tunnel, tunnelConverter);
                }
        }

        private static void CreateSimpleTunnel<TCurrentGenTunnel, TNextGenTunnel>(SourceModel.Structure nextGenNode, ITerminalMapping terminalMapping, Heap.Interfaces.ITunnel tunnel, ITunnelConverter<TCurrentGenTunnel, TNextGenTunnel> tunnelConverter) where TCurrentGenTunnel : class, ITunnel where TNextGenTunnel : SourceModel.Tunnel
        {
            var newTun = nextGenNode.CreateTunnel<TNextGenTunnel>(tunnel.IndicatorOnly);
            terminalMapping.CreateTerminalMapping(tunnel.GetInnerTerminal(0), newTun.InnerTerminals.ElementAt(0));
            terminalMapping.CreateTerminalMapping(tunnel.OuterTerminal, newTun.OuterTerminal);
            
            tunnelConverter.ConvertTunnel(tunnel, newTun);

            var loopTunnel = tunnel as Heap.LoopTunnel;
            // A boolean loop tunnel also carries the condition, which maps to the tunnel's second
            // inner terminal.
            if (loopTunnel != null && loopTunnel.IsBoolean)
            {
                terminalMapping.CreateTerminalMapping(loopTunnel.ConditionDCO.Terminals.ElementAt(0), newTun.InnerTerminals.ElementAt(1));
            }
        }

        /// <summary>
        /// Converts a shift register the old shift register to the next gen loop shift register.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="currentGenShiftRegister">The current gen shift register.</param>
        /// <param name="nextGenShiftRegister">The next gen shift register.</param>
        [Obsolete("Use ConvertShiftRegisterAsync instead.", false)]
        [ExcludeFromCodeCoverage]
        public static void ConvertShiftRegister(this BasicObjectConversionContext context, 
            Heap.Interfaces.IShiftRegister currentGenShiftRegister, 
            NationalInstruments.VI.SourceModel.RightShiftRegister nextGenShiftRegister)
        {
            context.ConvertShiftRegisterAsync(currentGenShiftRegister, nextGenShiftRegister).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Converts a shift register the old shift register to the next gen loop shift register.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="currentGenShiftRegister">The current gen shift register.</param>
        /// <param name="nextGenShiftRegister">The next gen shift register.</param>
        public static async Task ConvertShiftRegisterAsync(this BasicObjectConversionContext context, 
            Heap.Interfaces.IShiftRegister currentGenShiftRegister, 
            NationalInstruments.VI.SourceModel.RightShiftRegister nextGenShiftRegister)
        {
            context.DiagramBuilder.SetShiftRegisterTop(nextGenShiftRegister, currentGenShiftRegister.Top);
            context.TerminalMapping.CreateTerminalMapping(currentGenShiftRegister.RightInnerTerminal, nextGenShiftRegister.InnerTerminal);
            context.TerminalMapping.CreateTerminalMapping(currentGenShiftRegister.RightOuterTerminal, nextGenShiftRegister.OuterTerminal);

            // History 0 uses the terminal the left register already has, and each further history
            // adds one. Three classic histories give the first one plus two added.
            for (int i = 0; i < currentGenShiftRegister.HistorySize; ++i)
            {
                var term =
                    i == 0
                    ? nextGenShiftRegister.LeftShiftRegister.HistoryTerminals.First()
                    : context.DiagramBuilder.AddShiftRegisterHistory(nextGenShiftRegister.LeftShiftRegister);

                // When both sides are wired and the signal feeding the right terminal has a
                // cluster name that differs from this history's type, a coerce node is inserted
                // inside the loop diagram to keep the naming.
                if (currentGenShiftRegister.GetLeftInnerTerminal(i).OwnerSignal != null && currentGenShiftRegister.RightInnerTerminal.OwnerSignal != null
                    && HasSimpleClusterNameMismatch(currentGenShiftRegister.RightInnerTerminal.OwnerSignal.Terminals.First().Controller.Type, currentGenShiftRegister.GetLeftInnerTerminal(i).Controller.Type))
                {
                    var newType = await ConvertTypeAsync(context.ClassicConverter.ConversionEntry, currentGenShiftRegister.RightOuterTerminal.Controller.Type);
                    // The insertion happens on the loop's nested diagram. Committing before the
                    // push and after the pop keeps the coerce node's edits apart from the shift
                    // register's.
                    context.VirtualInstrument.CommitAndBeginNewTransaction();
                    context.VirtualInstrument.PushDiagram(nextGenShiftRegister.SimpleStructure.NestedDiagram);

                    await CreateAndInsertCoerceToTypeNodeAsync(context, newType.ConvertedType, currentGenShiftRegister.GetLeftInnerTerminal(i), term.Inner,
                        new Drawing.Rectangle(new Drawing.Point(0, currentGenShiftRegister.Top), new Drawing.Size()), true);
                    context.ErrorLog.LogMessage(ConversionMessageFactory.NodeInsertedToPreserveClusterNaming());
                    context.VirtualInstrument.PopDiagram();
                    context.VirtualInstrument.CommitAndBeginNewTransaction();
                }
                else
                {
                    context.TerminalMapping.CreateTerminalMapping(currentGenShiftRegister.GetLeftInnerTerminal(i), term.Inner);
                }

                // The outer left terminal is mapped whichever branch ran, because only the inner
                // side gets the coercion.
                context.TerminalMapping.CreateTerminalMapping(currentGenShiftRegister.GetLeftOuterTerminal(i), term.Outer);
            }
        }

        internal static ConversionMessagesBatchRule GetConversionBatchRuleForCleaningConversionMessages(this NationalInstruments.VI.SourceModel.VirtualInstrument convertedVI)
        {
            return convertedVI.ActiveBatchRules.OfType<ConversionMessagesBatchRule>().FirstOrDefault();
        }

        /// <summary>
        /// Method to obtain the immediate source terminal of the input terminal BEFORE any conversion insertions are performed
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        internal static Terminal GetImmediateSourceTerminal(this Terminal terminal)
        {
            // Output terminals are their own source. An unwired input gives null, and a wired
            // input gives the first output on its signal.
            if (terminal.Direction != SourceModel.Direction.Input)
            {
                return terminal;
            }
            if (terminal.OwnerSignal == null)
            {
                return null;
            }
            return terminal.OwnerSignal.Terminals.First(t => t.Direction == SourceModel.Direction.Output);
        }

        /// <summary>
        /// Method to determine if the given input terminal has ANY source 
        /// terminal BEFORE any conversion insertions are performed
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public static bool HasAnyImmediateSourceTerminal(this Terminal terminal)
        {
            if (terminal.Direction != SourceModel.Direction.Input)
            {
                throw new ArgumentException("Direction of terminal is not input");
            }
            // A missing signal or terminal list counts as no source, and the same holds for sinks
            // below. Calling either check on the wrong direction throws.
            return terminal.OwnerSignal?.Terminals?.Any(t => t.Direction == SourceModel.Direction.Output) == true;
        }

        /// <summary>
        /// Method to determine if the given output terminal has ANY sink 
        /// terminal BEFORE any conversion insertions are performed
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public static bool HasAnyImmediateSinkTerminal(this Terminal terminal)
        {
            if (terminal.Direction != SourceModel.Direction.Output)
            {
                throw new ArgumentException("Direction of terminal is not output");
            }
            return terminal.OwnerSignal?.Terminals?.Any(t => t.Direction == SourceModel.Direction.Input) == true;
        }

        private class CustomVICallResolution : MethodCallResolution
        {
            private readonly SMPoint _position;
            private readonly Label _label;

            public CustomVICallResolution(BasicObjectConversionContext context, Node oldNode)
                : base(context, oldNode, context.VirtualInstrument.CurrentDiagram)
            {
                var location = oldNode.Bounds.Location;
                _position = new SMPoint(location.X, location.Y);
                _label = oldNode.Label;
            }

            public CustomVICallResolution(BasicObjectConversionContext context, BasicObject oldBasicObject, SMPoint position)
                : base(context, oldBasicObject, context.VirtualInstrument.CurrentDiagram)
            {
                _position = position;
                _label = null;
            }

            /// <see cref="MethodCallResolution.MethodCallBounds"/>
            protected override Drawing.Rectangle MethodCallBounds
            {
                get
                {
                    // Only the position matters. The zero size lets layout size the method call.
                    var location = new Drawing.Point((int)_position.X, (int)_position.Y);
                    return new Drawing.Rectangle(location, new Drawing.Size());
                }
            }

            /// <see cref="MethodCallResolution.MethodCallLabel"/>
            protected override Label MethodCallLabel { get { return _label; } }
        }
    }
}
