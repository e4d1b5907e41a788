/*
 * Converts a rank-adaptive subset node into one of three results, chosen from a heap flag and the
 * type on its first input terminal. Ordinary arrays become an ArraySubset with its rank-adaptive
 * settings carried over. Numeric matrices become a GetSubMatrix node, which also makes
 * Dependencies report the matrix package file. Any other matrix input is replaced by a placeholder
 * with a conversion message. The same decision method feeds both the conversion and the dependency
 * list, so the two stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.VI.SourceModel;
using EnumerableExtensions = NationalInstruments.Restricted.EnumerableExtensions;
using IRankAdaptiveNode = NationalInstruments.Conversion.Classic.Heap.Interfaces.IRankAdaptiveNode;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.Subset)]
    public class Subset : GrowArray, IRankAdaptiveNode
    {
        #region Heap Tag Properties

        [HeapTagName(HeapTagName.InArrDCO)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public DataController InArrDCO { get; set; }

        [HeapTagName(HeapTagName.LengthDCOList)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<DataController> LengthDCOList { get; } = new List<DataController>();
        #endregion // Heap Tag Properties

        #region Other ITapeNode Members
        /// <summary>
        /// The rank is the number of dimensions of the input array's type, for example 2 for a 2D
        /// array. It is 1 when no input array data controller is set, and it throws when that
        /// controller's type is not an array.
        /// </summary>
        public int Rank
        {
            get
            {
                if (InArrDCO != null)
                {
                    if (!(InArrDCO.Type is ArrayType))
                        throw new System.InvalidOperationException(@"Expected an array");

                    var arrayType = InArrDCO.Type as ArrayType;
                    return arrayType.Dimensions.Count;
                }

                return 1;
            }
        }
        #endregion // Other ITapeNode Members

        #region Conversion Method Overrides

        /// <summary>
        /// Picks the target once, then builds, configures and adds the matching node. The
        /// unsupported case instead replaces this node with a placeholder that carries the message.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            SubsetTarget targetSubset = DetermineSubsetTarget();
            switch (targetSubset)
            {
                case SubsetTarget.ArraySubset:
                {
                    ArraySubset subset = context.VirtualInstrument.CreateNode<ArraySubset>();
                    ClassicConversionHelpers.ConvertRankAdaptiveNode(context, this, subset);
                    ClassicConversionHelpers.AddNode(context, this, subset);
                        break;
                }

                case SubsetTarget.GetSubmatrix:
                {
                    // Unlike the ArraySubset case, no rank-adaptive settings are copied to this
                    // node; it is only created and added.
                    GetSubMatrix submatrix = context.VirtualInstrument.CreateNode<GetSubMatrix>();
                    ClassicConversionHelpers.AddNode(context, this, submatrix);
                    break;
                }

                // The default label sends any unexpected target to the placeholder path as well.
                case SubsetTarget.UnsupportedGetSubmatrix:
                default:
                {
                    ReplaceWithPlaceholder(context, ClassicNodeResources.GetSubMatrix, ConversionMessageFactory.ComplexMatrixTypeUnsupported(ClassicNodeResources.GetSubMatrix));
                    break;
                }
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The Get Submatrix file from the analysis matrix package is needed only when the node
        /// converts to GetSubMatrix; the other targets add no dependency.
        /// </summary>
        internal override IEnumerable<FileDependency> Dependencies
        {
            get
            {
                if(DetermineSubsetTarget() == SubsetTarget.GetSubmatrix)
                {
                    return EnumerableExtensions.MakeEnumerable(
                        new NextGenFileDependency(PackageLocationConstants.AnalysisMatrixPackage, new QualifiedName(new[] { "NI", "Analysis", "Matrix", "Get Submatrix.gvi" })));
                }
                return Enumerable.Empty<FileDependency>();
            }
        }

        /// <summary>
        /// The flag check comes first. With the flag set, an input array of numbers gives
        /// GetSubmatrix, while an array of another element type or a non-array gives
        /// UnsupportedGetSubmatrix. With the flag clear, the type is not inspected and ArraySubset
        /// is returned. ElementAt(0) needs at least one input terminal when the flag is set.
        /// </summary>
        private SubsetTarget DetermineSubsetTarget()
        {
            //NextGen ArraySubset only supports Arrays
            //Since Subset is rank adaptive, it can convert to multiple structures
            //Check to see if we have a matrix and Convert to GetMatrix or place holder
            if (GetFlag(BasicObjectFlag.ClusterSizeFlags))
            {
                if (!((InputTerminals.ElementAt(0).Controller.Type) is ArrayType arrayType) || !(arrayType.ElementType is NumberType))
                    return SubsetTarget.UnsupportedGetSubmatrix;

                return SubsetTarget.GetSubmatrix;
            }
            return SubsetTarget.ArraySubset;
        }
        #endregion

        private enum SubsetTarget
        {
            ArraySubset,
            GetSubmatrix,
            UnsupportedGetSubmatrix
        }
    }
}
