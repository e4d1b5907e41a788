using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.Matlab.Compiler
    {
    /// <summary>
    /// The <see cref="MatlabParameterNameAttribute"/> is a user token that is stored on data accessors
    /// to hold onto the original parameter name.
    /// </summary>
    public class MatlabParameterNameAttribute
    {
        /// <summary>
        /// Create an unset instance of the <see cref="MatlabParameterNameAttribute"/> class.
        /// </summary>
        public MatlabParameterNameAttribute()
        {
            // An unset instance reports a null name.
            ParameterName = null;
        }
        
        /// <summary>
        /// Create an instance of the <see cref="MatlabParameterNameAttribute"/> class.
        /// </summary>
        /// <param name="parameterName">The original name of the data accessor.</param>
        public MatlabParameterNameAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }
        
        /// <summary>
        /// The original name of the data accessor.
        /// </summary>
        public string ParameterName { get; private set; }
    }

    /// <summary>
    /// Extension methods for accessing the <see cref="MatlabParameterNameAttribute"/> user token.
    /// </summary>
    public static class MatlabParameterNameAttributeExtensions
    {
        /// <summary>
        /// The getter and setter both look up the token by this name. Renaming it would stop values
        /// stored under the old name from being found.
        /// </summary>
        private static readonly AttributeDescriptor _tokenName = new AttributeDescriptor("NationalInstruments.Restricted.Matlab.Compiler.MatlabDoNotCheckThisAccessorAttribute", false);
        /// <summary>
        /// Get the original parameter name of the <see cref="DataAccessor"/> which is stored in its MatlabParameterName attribute.
        /// </summary>
        /// <param name="accessor">The <see cref="DataAccessor"/> whose original parameter name is being retrieved.</param>
        /// <returns>The original parameter name of the <see cref="DataAccessor"/>.</returns>
        public static string GetMatlabParameterName(this DataAccessor accessor)
        {
            return accessor.DfirRoot.GetOrCreateNamedSparseAttributeToken<MatlabParameterNameAttribute>(_tokenName).GetAttribute(accessor).ParameterName;
        }

        /// <summary>
        /// Set the MatlabParameterName attribute of the <see cref="DataAccessor"/>.
        /// </summary>
        /// <param name="accessor">The <see cref="DataAccessor"/> whose MatlabParameterName attribute you want to set.</param>
        /// <param name="name">The original parameter name of the <see cref="DataAccessor"/>.</param>
        public static void SetMatlabParameterName(this DataAccessor accessor, string name)
        {
            // Each call stores a new instance, replacing any earlier name. The name has a private
            // setter, so a stored attribute never changes afterwards.
            accessor.DfirRoot.GetOrCreateNamedSparseAttributeToken<MatlabParameterNameAttribute>(_tokenName).SetAttribute(accessor, new MatlabParameterNameAttribute(name));
        }
    }
}
