using System;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// Attribute to store the Matlab parameter name on DfirNodes
    /// </summary>
    public class MatlabParameterNameAttribute
    {
        /// <summary>
        /// Parameterless constructor, need this to exist for reflection.
        /// </summary>
        public MatlabParameterNameAttribute()
        {
            // Used when the attribute is created by reflection. The name stays null until the
            // other constructor supplies it.
            ParameterName = null;
        }

        /// <summary>
        /// Constructs the Attribute Object.
        /// </summary>
        /// <param name="parameterName">The Matlab parameter name attached to the accessor.</param>
        public MatlabParameterNameAttribute(string parameterName)
        {
            // The name is stored as given, without validation. Null and empty are accepted.
            ParameterName = parameterName;
        }

        /// <summary>
        /// Gets the Matlab parameter name attached to the accessor.
        /// </summary>
        public string ParameterName { get; private set; }
    }
}
