using NationalInstruments.Compiler;
using System;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Holds the name of the attribute that marks nodes added by transforms.
    /// </summary>
    public static class DfirTransformNodeMarkingToken
    {
        // This Attribute token is used to mark the nodes created through DfirTransforms using DfirBuilder
        // Those nodes are added before the creation of the Semantic Model and properly converted.
        public static readonly AttributeDescriptor TokenName = new AttributeDescriptor("DfirTransformSemanticAnalysisNodeMarkingToken", false);
    }
}
