using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.CommonModel
{
    /// <summary>
    /// Provides information about a function parameter
    /// </summary>
    public interface IFunctionParameter
    {
        /// <summary>
        /// Gets the call direction of this parameter.
        /// </summary>
        ParameterCallDirection CallDirection
        {
            // Read-only, so implementers fix the direction. Callers cannot change it through this
            // interface.
            get;
        }

        /// <summary>
        /// Gets the side index of this parameter.
        /// </summary>
        SideIndex SideIndex
        {
            // Read-only. The side index comes from the implementer and cannot be set through this
            // interface.
            get;
        }
    }
}
