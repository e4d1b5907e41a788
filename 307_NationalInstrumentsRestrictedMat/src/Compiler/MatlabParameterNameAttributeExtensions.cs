using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// Extensions to allow for easy usage of <see cref="MatlabParameterNameAttribute"/>.
    /// </summary>
    public static class MatlabParameterNameAttributeExtensions
    {
        /// <summary>
        /// Gets the Matlab parameter name for a given <see cref="DataAccessor"/>.
        /// </summary>
        /// <param name="accessor">The accessor to get.</param>
        /// <returns>The Matlab parameter name attached to the accessor.</returns>
        public static string GetMatlabParameterName(this DataAccessor accessor)
        {
            // The token is created on first use per DfirRoot. An accessor that was never given a
            // name is assumed to yield an attribute whose ParameterName is null.
            return accessor.DfirRoot.GetOrCreateNamedSparseAttributeToken<MatlabParameterNameAttribute>(_tokenName).GetAttribute(accessor).ParameterName;
        }

        /// <summary>
        /// Sets a given <see cref="DataAccessor"/> with the Matlab parameter name.
        /// </summary>
        /// <param name="accessor">The accessor to set.</param>
        /// <param name="name">The Matlab parameter name attached to the accessor.</param>
        public static void SetMatlabParameterName(this DataAccessor accessor, string name)
        {
            // A new attribute object is stored on each call, so setting the name again replaces
            // the previous value.
            accessor.DfirRoot.GetOrCreateNamedSparseAttributeToken<MatlabParameterNameAttribute>(_tokenName).SetAttribute(accessor, new MatlabParameterNameAttribute(name));
        }

        /// <summary>
        /// The descriptor string identifies the sparse attribute token. Get and Set share this one
        /// descriptor, so changing the string breaks lookups across both.
        /// </summary>
        private static readonly AttributeDescriptor _tokenName = new AttributeDescriptor("NationalInstruments.Restricted.Matlab.Compiler.MatlabDoNotCheckThisAccessorAttribute", false);
    }
}
