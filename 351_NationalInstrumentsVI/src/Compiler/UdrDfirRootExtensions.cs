using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.UserDefinedRefnums.CommonModel;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// UdrDfirRoot attribute extensions with type safe setters and getters.
    /// </summary>
    public static class UdrDfirRootExtensions
    {
        /// <summary>
        /// These key strings identify the attributes; changing their spelling would stop roots that
        /// were stored under the old key from being found.
        /// </summary>
        private static readonly AttributeDescriptor _memberClassesToken = new AttributeDescriptor("NatationalInstruments.VI.UdrDefinition.MemberClasses", false);
        private static readonly AttributeDescriptor _classInformationToken = new AttributeDescriptor("NatationalInstruments.UserDefinedRefnums.ClassInformation", false);

        #region UdrClasses Attribute Extensions
        /// <summary>
        /// Retrieves the UdrClasses in the udrdefinition dfir.
        /// </summary>
        /// <param name="graph">Instance of DfirRoot.</param>
        /// <returns>The set of UdrClasses in the udrdefinition dfir.</returns>
        public static IEnumerable<CompileSpecification> GetUdrClasses(this DfirRoot graph)
        {
            // Returns whatever list was stored, which may be null if nothing was ever set on this
            // root.
            return graph.GetOrCreateNamedSparseAttributeToken<List<CompileSpecification>>(_memberClassesToken).GetAttribute(graph);
        }

        /// <summary>
        /// Sets the UdrClasses in the UdrDefinition dfir.
        /// </summary>
        /// <param name="graph">Instance of DfirRoot.</param>
        /// <param name="udrClasses">The set of UdrClasses to set on the UdrDefinition dfir.</param>
        public static void SetUdrClasses(this DfirRoot graph, IEnumerable<CompileSpecification> udrClasses)
        {
            // The input is copied into a new list, so later changes to the caller's sequence do
            // not affect the stored value. A lazy query is evaluated at this point.
            graph.GetOrCreateNamedSparseAttributeToken<List<CompileSpecification>>(_memberClassesToken).SetAttribute(graph, new List<CompileSpecification>(udrClasses));
        }

        /// <summary>
        /// Retrieves the UdrClassInformation in the dfir.
        /// </summary>
        /// <param name="graph">Instance of DfirRoot.</param>
        /// <returns>The set of UdrClassInformation in the dfir.</returns>
        public static IEnumerable<UdrClassInformation> GetClassInformation(this DfirRoot graph)
        {
            return graph.GetOrCreateNamedSparseAttributeToken<List<UdrClassInformation>>(_classInformationToken).GetAttribute(graph);
        }

        /// <summary>
        /// Sets the UdrClassInformation in the dfir.
        /// </summary>
        /// <param name="graph">Instance of DfirRoot.</param>
        /// <param name="classInformation">The set of UdrClassInformation to set on the dfir.</param>
        public static void SetClassInformation(this DfirRoot graph, IEnumerable<UdrClassInformation> classInformation)
        {
            // The lazy ancestor query passed in is evaluated once here, when it is copied into the
            // list.
            graph.GetOrCreateNamedSparseAttributeToken<List<UdrClassInformation>>(_classInformationToken).SetAttribute(graph, new List<UdrClassInformation>(classInformation));
        }

        #endregion
    }
}
