using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Utilities for common analysis Core operations
    /// </summary>
    public static class AnalysisCoreUtils
    {
        /// <summary>
        /// Converts a dictionary of analysis vertices to T values to a string with consistent format to parse later.
        /// The format used for each item is vertexName=value, and the items are seperated with <see cref="MathAnalysisConstants.TerminalTreeDepthSeperator"/>.
        /// </summary>
        /// <typeparam name="T">Type of the value in the dictionary</typeparam>
        /// <param name="result">The dictionary to be converted</param>
        /// <returns>String representation of the given dictionary</returns>
        public static string SerializeVertexResult<T>(this IDictionary<IAnalysisVertex, T> result)
        {
            // For a round trip, FindVertex in DeserializeVertexResult must accept the text that
            // ToStringShort produces.
            return result.ToString1(vx => vx.ToStringShort(), vl => vl.ToString());
        }

        /// <summary>
        /// Converts a string with the given format with <see cref="MathAnalysisConstants.TerminalTreeDepthSeperator"/> seperated
        /// and name=value items to a dictionary of analysis vertices to T values.
        /// </summary>
        /// <typeparam name="T">Type of the value in the dictionary</typeparam>
        /// <param name="input">The string to be converted into a dictionary</param>
        /// <param name="graph">The analysis graph that contains the vertices to be converted</param>
        /// <param name="valueOfString">Function to convert a given string to a given type T </param>
        /// <returns>A dictionary containing analysis vertices as keys and values of type T as values</returns>
        public static IDictionary<IAnalysisVertex, T> DeserializeVertexResult<T>(this string input,
                                                                                 IAnalysisGraph graph,
                                                                                 System.Func<string, T> valueOfString)
        {
            // valueOfString must invert the ToString used when serializing.
            return input.ToDictionary1(s => graph.FindVertex(s), valueOfString);
        }
    }
}
