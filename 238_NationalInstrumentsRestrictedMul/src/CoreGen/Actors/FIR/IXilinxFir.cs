using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR
{
    /// <summary>
    /// Invalid is member zero, so an unset coefficient source reads as Invalid.
    /// </summary>
    public enum XilinxFirCoefficientSource
    {
        Invalid,
        Manual,
        DataFile
    }

    /// <summary>
    /// Besides the zero default Invalid, the last four members are also Invalid-prefixed, so a
    /// check against Invalid alone does not catch them.
    /// </summary>
    public enum XilinxFirFilterClassification
    {
        Invalid,

        SingleRate,

        InterpolationInteger,

        InterpolationFixedFractional,

        DecimationInteger,

        DecimationFixedFractional,

        InvalidCommonFactor,

        InvalidInterpolationFactorOutOfRange,

        InvalidDecimationFactorOutOfRange,

        InvalidInterpolationFactorExceedsCoefficientCount,
        // Named by the FIR node's callers (next free value, number not in the tree)
        Undefined = 10,
    }

    /// <summary>
    /// Extends IXilinxIP, so every FIR also exposes CoreTypeId and a TclResultCache.
    /// </summary>
    public interface IXilinxFir : NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.IXilinxIP
    {
        int NumberOfPaths { get; }

        bool CoefficientSign { get; }

        int CoefficientWordLength { get; }

        int CoefficientFractionalBits { get; }

        IEnumerable<double> Coefficients { get; }

        XilinxFirCoefficientSource CoefficientSource { get; set; }

        ITransactedProperty<string> CoefficientString { get; }

        QualifiedName CoefficientFile { get; set; }

        void ReadCoefficientsFromFile();

        ITransactedMinMaxProperty<int> InterpolationFactor { get; }

        ITransactedMinMaxProperty<int> DecimationFactor { get; }

        XilinxFirFilterClassification FilterClassification { get; }

        bool IsConfigurationValid { get; }

        int InputSamplePeriod { get; }

        int OutputSamplePeriod { get; }

        bool IsFixedPointImplementation { get; }

        double DesignClockFrequency { get; }

        /// <summary>
        /// DesignThroughput is a bounded transacted property; MinThroughput and MaxThroughput are
        /// exposed separately as read-only values.
        /// </summary>
        ITransactedMinMaxProperty<double> DesignThroughput { get; }

        double MinThroughput { get; }

        double MaxThroughput { get; }

        string ParseError { get; }

        /// <summary>
        /// Change number of paths for the fir filter.  This is intended to be a compile time
        /// only change to the FIR Filter, not a design time change.  It should be isolated to
        /// just during the TCL call to the Xilinx tools.
        /// </summary>
        /// <param name="numberOfPaths"></param>
        void SetNumberOfPaths(int numberOfPaths);
    }
}
