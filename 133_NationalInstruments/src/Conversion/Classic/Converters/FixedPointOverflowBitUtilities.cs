/*
 * Builds and rewires diagram nodes during classic conversion so that fixed-point values carrying
 * an overflow status flag line up between a source terminal and its sinks. Recursive type helpers
 * walk arrays, clusters and fixed-point types to test for the flag, merge it across two types,
 * strip it, or decide whether two types differ only in it. AddOverflowBitCoercionAsync uses
 * NeedOverflowBitCoercion to choose between a straight wire, a for loop per array level, an
 * unbundle/bundle pair per cluster level, or a leaf node that adds or drops the flag. It recurses
 * through each level with the matching element types. Nodes are added to the current diagram of
 * context.VirtualInstrument, so the array case pushes the loop's nested diagram before building
 * inside it and pops it afterward.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using PropertyNode = NationalInstruments.MocCommon.SourceModel.PropertyNode;
using ForLoop = NationalInstruments.VI.SourceModel.ForLoop;
using LoopTunnel = NationalInstruments.VI.SourceModel.LoopTunnel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// The static class contains basic functions to process Fixed Point Overflow status bit of types
    /// </summary>
    public static class FixedPointOverflowBitUtilities
    {
        #region Fixed Point node creation

        /// <summary>
        /// Creates a fixed point value node with overflow state (read by reference)
        /// </summary>
        internal static PropertyNode CreateFixedPointAndOverflowRead(BasicObjectConversionContext context, Rectangle bounds)
        {
            // Both yields two output terminals, the value first and the overflow flag second.
            return CreateFixedPointAndOverflowAccessor(context, FixedPointWithOverflowElementToUnbundle.Both, bounds);
        }

        /// <summary>
        /// Creates a fixed point value node (read by reference)
        /// </summary>
        internal static PropertyNode CreateFixedPointValueRead(BasicObjectConversionContext context, Rectangle bounds)
        {
            return CreateFixedPointAndOverflowAccessor(context, FixedPointWithOverflowElementToUnbundle.Value, bounds);
        }

        /// <summary>
        /// Creates a overflow node (read by reference)
        /// </summary>
        internal static PropertyNode CreateOverflowRead(BasicObjectConversionContext context, Rectangle bounds)
        {
            return CreateFixedPointAndOverflowAccessor(context, FixedPointWithOverflowElementToUnbundle.Overflow, bounds);
        }

        /// <summary>
        /// This function is used to accelerate creation of Fixed Point and overflow status unbundle property node.
        /// </summary>
        private static PropertyNode CreateFixedPointAndOverflowAccessor(BasicObjectConversionContext context, FixedPointWithOverflowElementToUnbundle elementsToRead, Rectangle bounds)
        {
            // Both needs two terminals, while Value or Overflow alone needs one. This count also
            // bounds the loop below, so it must match the number of items placed in
            // desiredPropertyItems.
            var initialTerminalNumber = elementsToRead == FixedPointWithOverflowElementToUnbundle.Both ? 2 : 1;
            // Step1. Create Unbundle Node
            var unbundlePropertyNode = ClassicConversionHelpers.CreatePropertyNode(context, SolvaNia.Void);
            // Sets the number of property terminals to initialTerminalNumber, and the terminal
            // list read below is indexed up to that count.
            unbundlePropertyNode.SetVerticalChunkCount(initialTerminalNumber, GrowNodeResizeDirection.Bottom);
            context.VirtualInstrument.AddNode(unbundlePropertyNode, bounds);

            // Step2. Config Unbundle node terminals w/wo overflow terminal
            var desiredPropertyItems = new List<PropertyItem>();
            // The value item comes first for Value and for Both; only Overflow alone puts the
            // overflow item first. Both gives [Value, Overflow] and Overflow gives [Overflow].
            if (elementsToRead == FixedPointWithOverflowElementToUnbundle.Overflow)
            {
                desiredPropertyItems.Add(new PropertyItem(TypeConverter.FixedPointOverflowName));
            }
            else
            {
                desiredPropertyItems.Add(new PropertyItem(TypeConverter.FixedPointValueName));
            }

            if (elementsToRead == FixedPointWithOverflowElementToUnbundle.Both)
            {
                desiredPropertyItems.Add(new PropertyItem(TypeConverter.FixedPointOverflowName));
            }

            // Terminals are taken in semantic order, so index j pairs the j-th item above with the
            // j-th terminal. Each one becomes an output because this node reads fields from the
            // cluster wired into its instance input.
            var propertyItemTerminals = unbundlePropertyNode.PropertyItemTerminalsInSemanticOrder.ToList();
            for (var j = 0; j < initialTerminalNumber; j++)
            {
                propertyItemTerminals[j].Property = desiredPropertyItems[j];
                propertyItemTerminals[j].Direction = Direction.Output;
            }

            // The caller wires the fixed-point cluster into InstanceInTerminal and takes the
            // fields from the property terminals.
            return unbundlePropertyNode;
        }

        /// <summary>
        /// create Fixed point with overflow bundle
        /// </summary>
        internal static async Task<PropertyNode> CreateFixedPointWithOverflowBuilderAsync(this BasicObjectConversionContext context, ValriTor numericType, FixedPointWithOverflowElementToUnbundle elementsToWrite, Rectangle bounds, bool oldTypeHasOverflow = false)
        {
            // The node's type is a two-field cluster: a value of numericType, then a Boolean
            // overflow flag, under the same field names the accessor above reads.
            var fixedPointOverflowType = new ClusterField[]
            {
                new ClusterField {Name = TypeConverter.FixedPointValueName, DataType = numericType},
                new ClusterField {Name = TypeConverter.FixedPointOverflowName, DataType = SolvaNia.Boolean}
            }.ToClusterValriTor();

            // Step1 Create bundle node
            var bundlePropertyNode = ClassicConversionHelpers.CreatePropertyNode(context, fixedPointOverflowType);
            // Uses the same sizing rule as the accessor: two input terminals for Both, one
            // otherwise.
            var desiredChunkCount = elementsToWrite == FixedPointWithOverflowElementToUnbundle.Both ? 2 : 1;
            bundlePropertyNode.SetVerticalChunkCount(desiredChunkCount, GrowNodeResizeDirection.Bottom);
            context.VirtualInstrument.AddNode(bundlePropertyNode, bounds);

            // When the old type had no overflow field, a constant of the cluster type is wired to
            // the instance input, giving the node a full cluster to write into even when only one
            // field is set. With oldTypeHasOverflow true, the instance input is left for the
            // caller.
            if (!oldTypeHasOverflow)
            {
                await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(context, fixedPointOverflowType, bounds, bundlePropertyNode.InstanceInTerminal);
            }

            var desiredPropertyItems = new List<PropertyItem>();
            // Overflow gives [Overflow] and Value gives [Value]. Anything else, including Both,
            // gives [Value, Overflow].
            if (elementsToWrite == FixedPointWithOverflowElementToUnbundle.Overflow)
            {
                desiredPropertyItems.Add(new PropertyItem(TypeConverter.FixedPointOverflowName));
            }
            else if (elementsToWrite == FixedPointWithOverflowElementToUnbundle.Value)
            {
                desiredPropertyItems.Add(new PropertyItem(TypeConverter.FixedPointValueName));
            }
            else
            {
                desiredPropertyItems.Add(new PropertyItem(TypeConverter.FixedPointValueName));
                desiredPropertyItems.Add(new PropertyItem(TypeConverter.FixedPointOverflowName));
            }

            var propertyItemTerminals = bundlePropertyNode.PropertyItemTerminalsInSemanticOrder.ToList();
            for (var j = 0; j < desiredChunkCount; j++)
            {
                propertyItemTerminals[j].Property = desiredPropertyItems[j];
                // Input direction makes each property terminal write a field; InstanceOutTerminal
                // then carries the rebuilt cluster.
                propertyItemTerminals[j].Direction = Direction.Input;
            }

            return bundlePropertyNode;
        }

        /// <summary>
        /// Places a new for loop one width to the left of bounds and half a height lower, at the
        /// same size. For example, bounds (100, 40, 20, 10) give loop bounds (80, 45, 20, 10).
        /// propertyNodeBounds gets the same size at the origin, and the caller uses it for nodes
        /// inside the loop's nested diagram.
        /// </summary>
        internal static ForLoop CreateLoopForArrayUnbundles(Rectangle bounds, NextGenDefinition vi, out Rectangle propertyNodeBounds)
        {
            var loop = vi.CreateNode<ForLoop>();

            var loopBounds = new Rectangle(bounds.Left - bounds.Width, bounds.Top + bounds.Height / 2, bounds.Width, bounds.Height);
            vi.AddStructure(loop, loopBounds);

            propertyNodeBounds = new Rectangle(0, 0, bounds.Width, bounds.Height);
            return loop;
        }

        #endregion

        #region Fixed Point Overflow type propagation

        /// <summary>
        /// determines if a type contains FixedPointOverflow type
        /// </summary>
        public static bool ContainsFixedPointOverflowStatus(this Terminal terminal)
        {
            // Judges the terminal by the type of its controller.
            return TypeContainsFixedPointOverflowStatus(terminal.Controller.Type);
        }

        /// <summary>
        /// determines if the input BaseType contains FixedPointOverflow status
        /// </summary>
        internal static bool TypeContainsFixedPointOverflowStatus(this BaseType type)
        {
            // An array is judged by its element type and a cluster by whether any element holds
            // the flag. Any other type counts only if it is a fixed-point type with
            // HasOverflowStatus set. For example, an array of clusters containing a Boolean and a
            // flagged fixed-point type gives true.
            var arrayType = type as ArrayType;
            var clusterType = type as ClusterType;

            if (arrayType != null)
            {
                return TypeContainsFixedPointOverflowStatus(arrayType.ElementType);
            }

            if (clusterType != null)
            {
                // An empty cluster yields false. The || short-circuits, so once an element is
                // found to hold the flag, the remaining elements are not examined.
                var resultBool = false;
                foreach (var innerType in clusterType.Elements)
                {
                    resultBool = resultBool || TypeContainsFixedPointOverflowStatus(innerType);
                }
                return resultBool;
            }

            var fixedPointType = type as FixedPointType;

            return (fixedPointType != null) && (fixedPointType.HasOverflowStatus);
        }

        /// <summary>
        /// For cross type analysis with fixed point data types
        /// </summary>
        internal static BaseType AlignTwoTypesForOverflowBit(BaseType xType, BaseType yType)
        {
            // Merges two types. When both are arrays, both clusters or both fixed point, the
            // result follows x's shape with the flag set wherever either side has it. At any level
            // where the shapes differ, x is returned unchanged. For example, an unflagged
            // fixed-point x and a flagged y give x's fixed-point type with the flag set.
            var xArrayType = xType as ArrayType;
            var xClusterType = xType as ClusterType;
            var yArrayType = yType as ArrayType;
            var yClusterType = yType as ClusterType;
            if (xArrayType != null && yArrayType != null)
            {
                // The dimensions come from x only.
                var ret = new ArrayType { Dimensions = xArrayType.Dimensions, ElementType = AlignTwoTypesForOverflowBit(xArrayType.ElementType, yArrayType.ElementType) };
                return ret;
            }

            if (xClusterType != null && yClusterType != null)
            {
                var retCluterType = new ClusterType();
                var typeList = new TypeList();
                // Elements of the two clusters are paired by position and merged pair by pair.
                foreach (var innerType in xClusterType.Elements.Zip(yClusterType.Elements))
                {
                    typeList.Add(AlignTwoTypesForOverflowBit(innerType.Key, innerType.Value));
                }
                // Only Elements is assigned on the new cluster.
                retCluterType.Elements = typeList;
                return retCluterType;
            }

            var xFixedPointType = xType as FixedPointType;
            var yFixedPointType = yType as FixedPointType;

            if (xFixedPointType != null && yFixedPointType != null)
            {
                // The result starts from x's fixed-point type. The flag is only ever turned on
                // here, never cleared, and y contributes nothing beyond its flag.
                var ret = new FixedPointType(xFixedPointType);
                if (xFixedPointType.HasOverflowStatus || yFixedPointType.HasOverflowStatus)
                {
                    ret.Flags.HasOverflowStatus = true;
                }

                return ret;
            }

            return xType;
        }

        /// <summary>
        /// Strip overflow bit (only with DFIR node when Types are different)
        /// </summary>
        internal static BaseType StripOverflowBitForType(this BaseType sourceType)
        {
            // Rebuilds arrays and clusters with every fixed-point type's flag cleared, and returns
            // other leaf types as they are. For example, a cluster of a flagged fixed-point type
            // and a Boolean becomes a cluster of an unflagged fixed-point type and the same
            // Boolean.
            var sourceArrayType = sourceType as ArrayType;
            var sourceClusterType = sourceType as ClusterType;

            if (sourceArrayType != null)
            {
                return new ArrayType { Dimensions = sourceArrayType.Dimensions, ElementType = StripOverflowBitForType(sourceArrayType.ElementType) };
            }

            if (sourceClusterType != null)
            {
                var retCluterType = new ClusterType();
                var typeList = new TypeList();
                foreach (var innerType in sourceClusterType.Elements)
                {
                    typeList.Add(StripOverflowBitForType(innerType));
                }

                retCluterType.Elements = typeList;
                return retCluterType;
            }

            var sourceFixedPointType = sourceType as FixedPointType;

            if (sourceFixedPointType != null)
            {
                // The object initializer clears the flag on the newly constructed type.
                return new FixedPointType(sourceFixedPointType) { Flags = { HasOverflowStatus = false } };
            }

            return sourceType;
        }

        /// <summary>
        /// need coercion determination
        /// </summary>
        internal static bool NeedOverflowBitCoercion(BaseType source, BaseType destination)
        {
            // Returns true only where the two types share their shape down to a fixed-point pair
            // whose flags differ. Mismatched shapes, or leaves that are not both fixed point,
            // count as needing no coercion. For example, an array of flagged fixed-point types
            // against an array of unflagged ones gives true.
            var arraySource = source as ArrayType;
            var clusterSource = source as ClusterType;
            var arrayDestination = destination as ArrayType;
            var clusterDestination = destination as ClusterType;

            if (arraySource != null && arrayDestination != null)
            {
                return NeedOverflowBitCoercion(arraySource.ElementType, arrayDestination.ElementType);
            }

            if (clusterSource != null && clusterDestination != null)
            {
                // Any differing element pair makes the whole cluster need coercion, and an empty
                // cluster needs none.
                var returnType = false;
                foreach (var innerType in clusterSource.Elements.Zip(clusterDestination.Elements))
                {
                    returnType = returnType || NeedOverflowBitCoercion(innerType.Key, innerType.Value);
                }
                return returnType;
            }

            var fixedPointSource = source as FixedPointType;
            var fixedPointDestination = destination as FixedPointType;

            return (fixedPointSource != null) && (fixedPointDestination != null) && fixedPointSource.HasOverflowStatus != fixedPointDestination.HasOverflowStatus;
        }

        /// <summary>
        /// if types are different, add coercion
        /// </summary>
        internal static async Task<WireableTerminal> AddOverflowBitCoercionAsync(BasicObjectConversionContext context, WireableTerminal ngSourceTerminal, IEnumerable<WireableTerminal> ngSinkTerminals, BaseType sourceType, BaseType destinationType, Rectangle bounds)
        {
            // Each branch that builds nodes wires ngSourceTerminal into them and wires their
            // output to every sink. It then returns the terminal the source now feeds, or the
            // source itself when nothing is built. Recursive calls rely on this to link one nested
            // level to the next.
            var arrayDestination = destinationType as ArrayType;
            var clusterDestination = destinationType as ClusterType;
            var arraySource = sourceType as ArrayType;
            var clusterSource = sourceType as ClusterType;

            // Runs first, so types with equal flags, or with shapes that differ, are wired
            // directly without building any nodes.
            if (!NeedOverflowBitCoercion(sourceType, destinationType))
            {
                // No coercion needed, wire straight through
                ngSinkTerminals.ForEach(x => ClassicConversionHelpers.WireBetween(context, ngSourceTerminal, x));
                return ngSourceTerminal;
            }

            // The branch is chosen by the destination's shape. NeedOverflowBitCoercion only
            // returns true when both types have the same shape at this level, so arraySource or
            // clusterSource is non-null in the matching branch.
            if (arrayDestination != null)
            {
                // Create a for loop
                var forLoop = CreateLoopForArrayUnbundles(bounds, context.VirtualInstrument, out bounds);
                // Pushing the nested diagram makes the nodes built by the recursive call land
                // inside the loop. bounds now holds the same-size origin rectangle returned by
                // CreateLoopForArrayUnbundles.
                context.VirtualInstrument.PushDiagram(forLoop.NestedDiagram);

                // The root diagram is looked up so the output tunnel's outer terminal can be wired
                // to the sinks while the nested diagram is current.
                var rootDiagram = context.VirtualInstrument.CurrentDiagram.FindRootDiagram();

                var valueLoopTunnelIn = ClassicConversionHelpers.CreateTunnel<LoopTunnel>(forLoop, true,
                    new Point((int)forLoop.Bounds.Left, (int)(forLoop.Bounds.Top - 5)));
                // Auto-indexing on both tunnels makes the loop take the incoming array one element
                // per iteration and collect the coerced results back into an array.
                valueLoopTunnelIn.AutoIndex = true;
                var clusterLoopTunnelOut = ClassicConversionHelpers.CreateTunnel<LoopTunnel>(forLoop, true,
                    new Point((int)forLoop.Bounds.Right, (int)(forLoop.Bounds.Top - 10)));
                clusterLoopTunnelOut.AutoIndex = true;

                ngSinkTerminals.ForEach(x => rootDiagram.WireBetween(clusterLoopTunnelOut.OuterTerminal, x));

                // Recurses on the types returned by GetElementTypeOrReduceDimensionForArrayType
                // for source and destination, from the input tunnel's inner terminal to the output
                // tunnel's inner terminal. Those nodes are built inside the loop because the
                // nested diagram is still pushed.
                await AddOverflowBitCoercionAsync(context, valueLoopTunnelIn.InnerTerminal, clusterLoopTunnelOut.InnerTerminal.ToEnumerable(),
                    arraySource.GetElementTypeOrReduceDimensionForArrayType(), arrayDestination.GetElementTypeOrReduceDimensionForArrayType(), bounds);

                // The pop must come after the recursive call and before the source is wired,
                // because the source lies on the outer diagram.
                context.VirtualInstrument.PopDiagram();

                ClassicConversionHelpers.WireBetween(context, ngSourceTerminal, valueLoopTunnelIn.OuterTerminal);

                return valueLoopTunnelIn.OuterTerminal;
            }

            if (clusterDestination != null)
            {
                // The source and destination element lists are walked in step, so index i matches
                // the i-th unbundle and bundle terminals.
                var sourceElementTypes = clusterSource.Elements;
                var destinationElementTypes = clusterDestination.Elements;

                // Unbundle the source
                var unbundle = ClassicConversionHelpers.CreatePropertyNode(context, SolvaNia.Void);
                // Gives the unbundle one property terminal per source element.
                unbundle.SetVerticalChunkCount(sourceElementTypes.Count, GrowNodeResizeDirection.Bottom);

                context.VirtualInstrument.AddNode(unbundle, bounds);

                ClassicConversionHelpers.WireBetween(context, ngSourceTerminal, unbundle.InstanceInTerminal);

                // the dummy for build
                var bundle = ClassicConversionHelpers.CreatePropertyNode(context, SolvaNia.Void);
                bundle.SetVerticalChunkCount(sourceElementTypes.Count, GrowNodeResizeDirection.Bottom);

                // The destination type is converted so that a default-valued literal of it can
                // feed the bundle's instance input, giving the bundle a complete destination
                // cluster to overwrite field by field. The bundle's field names also come from
                // this converted type.
                var dummyType = TypeConverter.TryConvert(destinationType, context.Host, context.ErrorLog).ConvertedType;
                var dummyElement = dummyType.ExtractClusterFields();

                var dummyLiteral = await context.VirtualInstrument.CreateLiteralAsync(dummyType, dummyType.CreateDefaultValue());

                context.VirtualInstrument.AddNode(bundle, bounds);
                context.VirtualInstrument.AddNode(dummyLiteral, bounds);

                //Wire dummy
                ngSinkTerminals.ForEach(x => ClassicConversionHelpers.WireBetween(context, bundle.InstanceOutTerminal, x));
                ClassicConversionHelpers.WireBetween(context, dummyLiteral.OutputTerminal, bundle.InstanceInTerminal);

                // Each bundle terminal is named after the i-th destination field, typed with the
                // converted i-th destination element, and made an input.
                for (var i = 0; i < destinationElementTypes.Count; i++)
                {
                    var oldType = destinationElementTypes.ElementAt(i);
                    var terminal = bundle.PropertyItemTerminalsInSemanticOrder.ElementAt(i);

                    terminal.Property = new PropertyItem(dummyElement.ElementAt(i).Name);
                    terminal.DataType = TypeConverter.TryConvert(oldType, context.Host, context.ErrorLog).ConvertedType;
                    terminal.Direction = Direction.Input;
                }

                var clusterIndex = 0;
                // Unbundle terminals in semantic order are paired with bundle terminals in
                // source-model order, and each pair is coerced recursively with the matching
                // element types. Nested arrays or clusters therefore get their own loops or node
                // pairs, and pairs that need no change are wired straight through.
                foreach (var terminals in unbundle.PropertyItemTerminalsInSemanticOrder.Zip(bundle.PropertyItemTerminalsInSourceModelOrder))
                {
                    await AddOverflowBitCoercionAsync(context, terminals.Key, terminals.Value.ToEnumerable(), sourceElementTypes.ElementAt(clusterIndex), destinationElementTypes.ElementAt(clusterIndex), bounds);
                    clusterIndex++;
                }

                // The unbundle's instance input, already wired from ngSourceTerminal, is the entry
                // point of this level.
                return unbundle.InstanceInTerminal;
            }

            // This is the leaf case: source and destination are fixed-point types with different
            // flags. If the destination has the flag, the value is rebuilt into a value/overflow
            // cluster. Otherwise the code at the end reads only the value field.
            if (TypeContainsFixedPointOverflowStatus(destinationType))
            {
                var destinationElementTypes = (await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, destinationType)).ConvertedType;
                // The first field of the converted destination cluster is taken as the fixed-point
                // type the value must have.
                var expectedFixedPointType = destinationElementTypes.ExtractClusterFields()[0].DataType;

                // special treatment for different FP types! the FP values have to be translated first to the new type by textprogramming node.
                var sourceLogicalType =
                    (await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, sourceType)).ConvertedType;
                // When the converted source differs from the expected value type, a ToFixedPoint
                // node converts the value and its overflow output fills the flag. When they match,
                // the value is bundled unchanged.
                if (sourceLogicalType != expectedFixedPointType)
                {
                    // Coerce
                    var outputConversion = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.ToFixedPoint) as ToFixedPoint;
                    context.VirtualInstrument.AddNode(outputConversion, bounds);

                    var fixedPointTerminal = outputConversion.ValueOutTerminal as ConfigurableTerminal;

                    // Forces the output to expectedFixedPointType, using Overflow mode for
                    // overflow and rounding for quantization.
                    fixedPointTerminal.DesiredType = expectedFixedPointType;
                    fixedPointTerminal.TypeOverrideKind = TypeOverrideKind.ExplicitDataType;
                    fixedPointTerminal.WordLengthReductionMode =
                        new WordLengthReductionMode(OverflowMode.Overflow, QuantizationMode.Round);
                    ClassicConversionHelpers.WireBetween(context, ngSourceTerminal, (WireableTerminal)outputConversion.InputTerminals.First());



                    // Both fields are written here: the converted value into the first terminal
                    // and ToFixedPoint's overflow output into the last. oldTypeHasOverflow stays
                    // false, so a constant also feeds the bundle's instance input.
                    var bundlePropertyNode = await CreateFixedPointWithOverflowBuilderAsync(context, expectedFixedPointType,
                                FixedPointWithOverflowElementToUnbundle.Both, bounds);

                    ngSinkTerminals.ForEach(x => ClassicConversionHelpers.WireBetween(context, bundlePropertyNode.InstanceOutTerminal, x)); // Wire output

                    ClassicConversionHelpers.WireBetween(context, fixedPointTerminal,
                                bundlePropertyNode.PropertyItemTerminalsInSemanticOrder.First()); // value passthrough
                    ClassicConversionHelpers.WireBetween(context, outputConversion.OverflowTerminal,
                                bundlePropertyNode.PropertyItemTerminalsInSemanticOrder.Last()); // Overflow passthrough

                    // Returns the ToFixedPoint input, which the source has just been wired to.
                    return (WireableTerminal)outputConversion.InputTerminals.First();
                }

                // Update bit here
                var bundleWithoutExtraTerminalNode = await CreateFixedPointWithOverflowBuilderAsync(context, expectedFixedPointType,
                                FixedPointWithOverflowElementToUnbundle.Value, bounds);
                // Only the value field is written here; the overflow field keeps whatever the
                // constant from CreateFixedPointWithOverflowBuilderAsync supplies.
                ngSinkTerminals.ForEach(x => ClassicConversionHelpers.WireBetween(context, bundleWithoutExtraTerminalNode.InstanceOutTerminal, x)); // Wire output

                ClassicConversionHelpers.WireBetween(context, ngSourceTerminal,
                            bundleWithoutExtraTerminalNode.PropertyItemTerminalsInSemanticOrder.First()); // value passthrough

                return bundleWithoutExtraTerminalNode.PropertyItemTerminalsInSemanticOrder.First();
            }

            // The destination has no flag, so the source is read as a value/overflow cluster and
            // only its value field goes to the sinks.
            var sourceUnbundlePropertyNode = CreateFixedPointValueRead(context, bounds);
            ngSinkTerminals.ForEach(x => ClassicConversionHelpers.WireBetween(context, sourceUnbundlePropertyNode.PropertyItemTerminalsInSemanticOrder.First(), x)); // Wire output

            ClassicConversionHelpers.WireBetween(context, ngSourceTerminal, sourceUnbundlePropertyNode.InstanceInTerminal);
            // Returns the reader's instance input, which the source now feeds.
            return sourceUnbundlePropertyNode.InstanceInTerminal;
        }
        #endregion
    }
}
