using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Model of a literal.
    /// </summary>
    public interface ILiteralModel
    {
        /// <summary>
        /// Keep Data consistent with DataType when setting either.
        /// </summary>
        object Data { get; set; }

        ValriTor DataType { get; set; }

        Literal LiteralModel { get; }

        /// <summary>
        /// The terminal that carries the literal's value onto the diagram.
        /// </summary>
        NodeTerminal OutputTerminal { get; }

        /// <summary>
        /// The element that owns the literal (a cluster or array constant, or the diagram).
        /// </summary>
        Element Owner { get; }
    }
}
