using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it; 309's data items, 259's exported function parameters and the function
    // definitions' Parameters name it in this namespace): a parameter of a diagram's function (its call
    // usage is the compiler's ParameterCallUsage, which NationalInstruments.Core holds).

    /// <summary>
    /// A parameter of a diagram's function: its name, type, and how it is passed in a call.
    /// </summary>
    public interface IDiagramParameter
    {
        /// <summary>Gets or sets the name of the parameter.</summary>
        string Name { get; set; }

        /// <summary>Gets or sets the data type of the parameter.</summary>
        ValriTor DataType { get; set; }

        /// <summary>Gets or sets whether a call must, should or may wire the parameter.</summary>
        ParameterCallUsage CallUsage { get; set; }

        /// <summary>Gets or sets the direction the parameter is passed in a call.</summary>
        ParameterCallDirection CallDirection { get; set; }

        /// <summary>Gets the element that is the parameter.</summary>
        Element Element { get; }
    }
}
