using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Public interface for digital waveform behavior
    /// </summary>
    public interface IDigitalWaveformBaseBehavior : ILiteralBehavior, IModelFacade
    {
        /// <summary>
        /// VisibleColumns
        /// </summary>
        Int32 VisibleColumns { get; set; }

        /// <summary>
        /// VisibleRows
        /// </summary>
        Int32 VisibleRows { get; set; }

        /// <summary>
        /// HorizontalScrollBarVisibility
        /// </summary>
        bool HorizontalScrollBarVisibility { get; set; }

        /// <summary>
        /// VerticalScrollBarVisibility
        /// </summary>
        bool VerticalScrollBarVisibility { get; set; }
    }
}
