using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// GLL source component attribute extensions.
    /// </summary>
    public static class GllSourceComponentAttributeExtensions
    {
        /// <summary>
        /// The attribute is keyed by the full type name, so the getter and setter share a single
        /// token for each graph.
        /// </summary>
        private static readonly AttributeDescriptor AttributeDescriptor =
                    new AttributeDescriptor(typeof(GllSourceComponentAttribute).FullName, true);

        /// <summary>
        /// Gets GLL source component attribute.
        /// </summary>
        /// <param name="graph">The DfirRoot.</param>
        /// <returns>GLL Source component attribute.</returns>
        public static GllSourceComponentAttribute GetGllSourceComponentAttribute(this DfirRoot graph)
        {
            // The token is created on first use, so calling this on a graph that has never been
            // set does not fail for a missing token.
            return graph.GetOrCreateNamedSparseAttributeToken<GllSourceComponentAttribute>(AttributeDescriptor).GetAttribute(graph);
        }

        /// <summary>
        /// Sets GLL source component attribute.
        /// </summary>
        /// <param name="graph">The DfirRoot.</param>
        /// <param name="builderAttribute">GLL source component attribute.</param>
        public static void SetGllSourceComponentAttribute(this DfirRoot graph, GllSourceComponentAttribute builderAttribute)
        {
            graph.GetOrCreateNamedSparseAttributeToken<GllSourceComponentAttribute>(AttributeDescriptor).SetAttribute(graph, builderAttribute);
        }
    }

    /// <summary>
    /// GLL source component attribute.
    /// </summary>
    public sealed class GllSourceComponentAttribute
    {
        /// <summary>
        /// Create default, only to be used for sparse attributes
        /// </summary>
        public GllSourceComponentAttribute()
        {
            //Default constructor required for Named Sparse Attributes
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Constructor for GLL source component attribute
        /// </summary>
        /// <param name="dfirRoot">Get component Root from DFIR Root</param>
        public GllSourceComponentAttribute(DfirRoot dfirRoot)
        {
        }

        /// <summary>
        /// A property for accessing GLL source component.
        /// </summary>
        public ComponentRoot ComponentRoot
        {
            // The setter is private and no shown code assigns it, so this reads back as null
            // unless it is set elsewhere.
            get;
            private set;
        }
    }
}
