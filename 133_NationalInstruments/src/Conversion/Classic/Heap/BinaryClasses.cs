/*
 * Converts parsed array heap nodes into their source-model equivalents. Each class's
 * DoPostTraversalAsync creates the matching node from the context's VI and copies the growable
 * settings with ClassicConversionHelpers. Some classes also copy rank-adaptive settings. The
 * helper's AddNode then adds the node. For the indexer and the replacer, any set ClusterSizeFlags
 * bit in Flags selects a matrix variant instead of the plain array node. Rank comes from the
 * source controller's ArrayType dimension count, defaults to 1 when there is no controller, and
 * throws when the type is not an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.VI.SourceModel;
using IRankAdaptiveNode = NationalInstruments.Conversion.Classic.Heap.Interfaces.IRankAdaptiveNode;

namespace NationalInstruments.Conversion.Classic.Heap
{
    #region ArrayIndexer
    [ClassID(ClassID.ArrayIndexer)]
    public class ArrayIndexer : SharedGrowArray, IRankAdaptiveNode
    {
        /// <summary>
        /// One chunk per output terminal.
        /// </summary>
        public override int ChunkCount => OutputTerminals.Count();

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Any non-zero ClusterSizeFlags bit means a matrix variant; these variants skip the
            // rank-adaptive conversion.
            if (IsVariationOfIndexArray(Flags))
            {
                // Get Matrix Diagonal
                if ((Flags & BasicObjectFlag.ClusterSizeFlags) == BasicObjectFlag.ClusterAutoSizeVerticalMask)
                {
                    var incomingNode = context.VirtualInstrument.CreateNode<GetMatrixDiagonal>();
                    ClassicConversionHelpers.ConvertGrowableNode(context, this, incomingNode);
                    ClassicConversionHelpers.AddNode(context, this, incomingNode);
                }
                // Get Matrix Elements
                else if ((Flags & BasicObjectFlag.ClusterSizeFlags) == BasicObjectFlag.ClusterAutoSizeHorizontalMask)
                {
                    var incomingNode = context.VirtualInstrument.CreateNode<GetMatrixElements>();
                    ClassicConversionHelpers.ConvertGrowableNode(context, this, incomingNode);
                    ClassicConversionHelpers.AddNode(context, this, incomingNode);
                }                
            }
            // Both Indexed/Array Subset
            else
            {
                // Plain Index Array or Array Subset: the rank-adaptive settings are copied before
                // the growable ones.
                var incomingNode = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.ArrayIndex>();
                ClassicConversionHelpers.ConvertRankAdaptiveNode(context, this, incomingNode);
                ClassicConversionHelpers.ConvertGrowableNode(context, this, incomingNode);

                ClassicConversionHelpers.AddNode(context, this, incomingNode);
            }

            return AsyncHelpers.CompletedTask;
        }

        private bool IsVariationOfIndexArray(BasicObjectFlag basicObjectFlag)
        {
            // True when any ClusterSizeFlags bit is set.
            return (basicObjectFlag & BasicObjectFlag.ClusterSizeFlags) != default(BasicObjectFlag);
        }

        /// <summary>
        /// Dimension count of the source data controller's array type, for example 2 for a 2D
        /// array; 1 when there is no controller, and InvalidOperationException when the type is not
        /// an ArrayType.
        /// </summary>
        public int Rank
        {
            get
            {
                if (SourceDataController != null)
                {
                    var arrayType = SourceDataController.Type as ArrayType;
                    if (arrayType == null)
                    {
                        throw new InvalidOperationException("Expected an array");
                    }
                    return arrayType.Dimensions.Count;
                }
                return 1;
            }
        }
    }
    #endregion

    #region ArrayInitializer
    [ClassID(ClassID.ArrayInitializer)]
    public class ArrayInitializer : SharedGrowArray
    {
        /// <summary>
        /// Initialize Array only needs growable conversion; it is not rank-adaptive.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            var incomingNode = context.VirtualInstrument.CreateNode<InitializeArray>();
            ClassicConversionHelpers.ConvertGrowableNode(context, this, incomingNode);

            ClassicConversionHelpers.AddNode(context, this, incomingNode);
            return AsyncHelpers.CompletedTask;
        }
    }

    #endregion

    #region ArrayInserter
    [ClassID(ClassID.ArrayInserter)]
    public class ArrayInserter : GrowArray, IRankAdaptiveNode
    {
        /// <summary>
        /// Read from the SourceController3 tag; Rank depends on it.
        /// </summary>
        [HeapTagName(HeapTagName.SourceController3)]
        [TagDataType(TagDataType.ScopedObject)]
        public DataController SourceController { get; set; }

        /// <summary>
        /// The first Rank controllers are not counted as chunks. For example, a 2D source with 5
        /// controllers gives 3 chunks.
        /// </summary>
        public override int ChunkCount => Controllers.Count - Rank;

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            var incomingNode = context.VirtualInstrument.CreateNode<InsertIntoArray>();
            ClassicConversionHelpers.ConvertRankAdaptiveNode(context, this, incomingNode);
            ClassicConversionHelpers.ConvertGrowableNode(context, this, incomingNode);

            ClassicConversionHelpers.AddNode(context, this, incomingNode);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Same derivation as the indexer's Rank, but a non-array type raises
        /// NotSupportedException.
        /// </summary>
        public int Rank
        {
            get
            {
                if (SourceController != null)
                {
                    var arrayType = SourceController.Type as ArrayType;
                    if (arrayType == null)
                    {
                        throw new NotSupportedException("Expected an array.");
                    }
                    return arrayType.Dimensions.Count;
                }
                return 1;
            }
        }
    }
    #endregion

    #region ArrayPoserInterface
    [ClassID(ClassID.ArrayPoserInterface)]
    public class ArrayPoserInterface : PoserInterface
    {
    }
    #endregion

    #region ArrayReplacer
    [ClassID(ClassID.AReplace)]
    public class ArrayReplacer : GrowArray, IRankAdaptiveNode
    {
        /// <summary>
        /// Dimensions and Chunks come straight from the heap and determine the input terminal order
        /// below.
        /// </summary>
        [HeapTagName(HeapTagName.Dimensions)]
        [TagDataType(TagDataType.Int32)]
        public int Dimensions { get; set; }

        [HeapTagName(HeapTagName.Chunks)]
        [TagDataType(TagDataType.Int32)]
        public int Chunks { get; set; }

        public override int ChunkCount => Chunks;

        /// <summary>
        /// Maps each index produced by GetTerminalOrder to a terminal, so the inputs appear array
        /// first, then each chunk's indices followed by its element.
        /// </summary>
        public override IEnumerable<Terminal> InputTerminals => GetTerminalOrder(ChunkCount, Dimensions).Select(terminalIndex => Terminals[terminalIndex]);

        public override IEnumerable<Terminal> OutputTerminals
        {
            // The single output is always terminal 1.
            get { yield return Terminals[1]; }
        }

        public int Rank
        {
            get
            {
                if (SourceDataController != null)
                {
                    var arrayType = SourceDataController.Type as ArrayType;
                    if (arrayType == null)
                    {
                        throw new NotSupportedException("Expected an array.");
                    }
                    return arrayType.Dimensions.Count;
                }
                return 1;
            }
        }

        /// <summary>
        /// Read from the SourceController2 tag and used by Rank.
        /// </summary>
        [HeapTagName(HeapTagName.SourceController2)]
        [TagDataType(TagDataType.ScopedObject)]
        public DataController SourceDataController { get; set; }

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Any set ClusterSizeFlags bit picks a matrix node; the exact mask value decides which
            // one.
            if (IsVariationOfReplaceArraySubset(Flags))
            {
                // Set Matrix Diagonal
                if ((Flags & BasicObjectFlag.ClusterSizeFlags) == BasicObjectFlag.ClusterAutoSizeVerticalMask)
                {
                    var incomingNode = context.VirtualInstrument.CreateNode<SetMatrixDiagonal>();
                    ClassicConversionHelpers.ConvertGrowableNode(context, this, incomingNode);
                    ClassicConversionHelpers.AddNode(context, this, incomingNode);
                }
                // Set Matrix Elements
                else if ((Flags & BasicObjectFlag.ClusterSizeFlags) == BasicObjectFlag.ClusterAutoSizeHorizontalMask)
                {
                    var incomingNode = context.VirtualInstrument.CreateNode<SetMatrixElements>();
                    ClassicConversionHelpers.ConvertGrowableNode(context, this, incomingNode);
                    ClassicConversionHelpers.AddNode(context, this, incomingNode);
                }
                // Set SubMatrix
                else if ((Flags & BasicObjectFlag.ClusterSizeFlags) == BasicObjectFlag.ClusterSizeFlags)
                {
                    var incomingNode = context.VirtualInstrument.CreateNode<SetSubMatrix>();
                    ClassicConversionHelpers.ConvertGrowableNode(context, this, incomingNode);
                    ClassicConversionHelpers.AddNode(context, this, incomingNode);
                }
            }
            // Both Replace Array Subset
            else
            {
                // Plain Replace Array Subset: rank-adaptive settings are copied first, then
                // growable ones.
                var incomingNode = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.ReplaceArraySubset>();
                ClassicConversionHelpers.ConvertRankAdaptiveNode(context, this, incomingNode);
                ClassicConversionHelpers.ConvertGrowableNode(context, this, incomingNode);

                ClassicConversionHelpers.AddNode(context, this, incomingNode);
            }

            return AsyncHelpers.CompletedTask;
        }

        private bool IsVariationOfReplaceArraySubset(BasicObjectFlag basicObjectFlag)
        {
            return (basicObjectFlag & BasicObjectFlag.ClusterSizeFlags) != default(BasicObjectFlag);
        }

        /// <summary>
        /// Yields terminal 0, then for each chunk its rank index terminals followed by its element
        /// terminal. The layout assumed here puts each element directly before its indices, with
        /// terminal 1 skipped. For example, 2 chunks of rank 2 give 0, 3, 4, 2, 6, 7, 5. With 0
        /// chunks only 0 is yielded, and with rank 0 the sequence is 0, 2, 3 and so on.
        /// </summary>
        private static IEnumerable<int> GetTerminalOrder(int chunkCount, int rank)
        {
            yield return 0;

            int elementTerminalIndex = 2;

            for (int i = 0; i < chunkCount; i++)
            {
                int indexTerminalIndex = elementTerminalIndex + 1;
                for (int d = 0; d < rank; d++)
                {
                    yield return indexTerminalIndex;
                    indexTerminalIndex++;
                }

                yield return elementTerminalIndex;
                // The next chunk's element terminal comes right after this chunk's last index
                // terminal.
                elementTerminalIndex = indexTerminalIndex;
            }
        }
    }
    #endregion

    #region ArrayReshaper
    [ClassID(ClassID.AReshape)]
    public class ArrayReshaper : SharedGrowArray
    {
        /// <summary>
        /// Reshape Array only needs growable conversion before the node is added.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            var incomingNode = context.VirtualInstrument.CreateNode<ReshapeArray>();
            ClassicConversionHelpers.ConvertGrowableNode(context, this, incomingNode);

            ClassicConversionHelpers.AddNode(context, this, incomingNode);
            return AsyncHelpers.CompletedTask;
        }
    }
    #endregion
}
