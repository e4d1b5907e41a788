using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel.DfirBuilder
{
    /// <summary>
    /// Describes an implementation of <see cref="IDfirBuilderRegistrant"/>.
    /// </summary>
    [MetadataAttribute]
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class DfirBuilderRegistrantAttribute : BaseRegistrantAttribute
    {
        /// <summary>
        /// Creates a new instance of <see cref="DfirBuilderRegistrantAttribute"/>.
        /// </summary>
        /// <param name="associatedNamespace">The namespace we're registering for.</param>
        public DfirBuilderRegistrantAttribute(string associatedNamespace)
            : base(typeof(IDfirBuilderRegistrant), new string[] { associatedNamespace }, true)
        {
        }
    }
}
