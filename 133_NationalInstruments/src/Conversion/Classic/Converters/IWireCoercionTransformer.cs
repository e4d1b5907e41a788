using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using DataTypes = NationalInstruments.DataTypes;
using SourceModel = NationalInstruments.SourceModel;
using VI = NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    #region Interfaces
    /// <summary>
    /// The API to support coercions that need to be inserted on a wire connecting
    /// a source terminal to sink terminal based on terminal types.
    ///
    /// </summary>
    public interface IWireCoercionTransformer
    {
        /// <summary>
        ///  Check to see whether we still need this Coercion on the wire connecting
        /// a source terminal to sink terminal.
        /// </summary>
        ///<param name="originalSourceType">The BaseType of the original source,
        ///any embedded NTypes must be available in the VirtualInstrument's
        ///TypeMgr.</param>
        /// <param name="originalSinkType">The BaseType of the coerced sink,
        /// any embedded NTypes must be available in the VirtualInstrument's
        /// TypeMgr.</param>
        /// <param name="convertedSourceType">The source type after conversion.</param>
        /// <param name="convertedSinkType">The converted sink type.</param>
        /// <returns>Returns true if we still need to insert the coercion;
        /// returns false if Coercion is not needed anymore on the wire</returns>
        bool ShouldInsertCoercion(BaseType originalSourceType,
            BaseType originalSinkType, DataTypes.ValriTor convertedSourceType, DataTypes.ValriTor convertedSinkType);

        /// <summary>
        /// Create the coercion based on source and sink's current converted data types.
        /// </summary>
        /// <param name="context">Conversion context.</param>
        /// <param name="signal">Classic signal that the sinks are connected to.</param>
        /// <param name="sinksToCoerce">The list of sinks need coercion.</param>
        /// <param name="diagram">The NG diagram to place the node.</param>
        /// <param name="position">The position to place the NG node</param>
        /// <returns>A list of NG wiring-end waiting to be wired up </returns>
        IEnumerable<SourceModel.IWiringEnd> HandleWiringPhase(
        BasicObjectConversionContext context,
        Signal signal,
        IEnumerable<Terminal> sinksToCoerce,
        SourceModel.Diagram diagram,
        NationalInstruments.Core.SMPoint position);

        /// <summary>
        /// Create the coercion based on source and sink's current converted data types.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="signal">Classic signal that the source and sinks are connected to.</param>
        /// <param name="sinksToCoerce">The list of sinks need coercion</param>
        /// <param name="position">The position to place the NG node</param>
        /// <returns>A task with the results of conversion</returns>
        Task HandleConversionPhase(
        BasicObjectConversionContext context,
        Signal signal,
        IEnumerable<Terminal> sinksToCoerce,
        NationalInstruments.Core.SMPoint position);
    }
    #endregion
}
