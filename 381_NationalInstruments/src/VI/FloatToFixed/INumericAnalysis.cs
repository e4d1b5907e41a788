using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.VI.FloatToFixed;

namespace NationalInstruments.VI.FloatToFixed
{
    /// <summary>
    /// Indicates that a class has a "DataSet" property.
    /// </summary>
    public interface INumericAnalysis<out T> : INotifyProgress
    {
        /// <summary>
        /// The numeric profiling data that was collected during the VI profile.
        /// </summary>
        INumericProfileDataSet DataSet { get; }

        /// <summary>
        /// Probes are identified by compilers "NodeId" enumeration and a "name".  The name is a string identifier with 3 parts, each separated
        /// by dots (no spaces).
        ///  1. Either "data" or "control"
        ///  2. Direction is either "in" or "out"
        ///  3. A number assigned by the compiler that is unique per "NodeId" 
        /// 
        /// So for example, the name for a numeric control output may be: "control.out.1".  An indicator control used for a numeric input may be "data.in.1"
        /// 
        /// There is an additional piece of data that is oftentimes used in the probe definition which is a "label", this is the name before the dot 
        /// (<seealso cref="TerminalInformation.Label"/>).
        /// </summary>
        /// <param name="nodeId">The compiler "NodeId" for the entity the probe is attached to.</param>
        /// <param name="terminalName">The string representation of the probe.</param>
        /// <returns>bool indicating if the information is present.</returns>
        bool Contains(uint nodeId, string terminalName);

        /// <summary>
        /// Probes are identified by compilers "NodeId" enumeration and a "name".  The name is a string identifier with 3 parts, each separated
        /// by dots (no spaces).
        ///  1. Either "data" or "control"
        ///  2. Direction is either "in" or "out"
        ///  3. A number assigned by the compiler that is unique per "NodeId" 
        /// 
        /// So for example, the name for a numeric control output may be: "control.out.1".  An indicator control used for a numeric input may be "data.in.1"
        /// 
        /// There is an additional piece of data that is oftentimes used in the probe definition which is a "label", this is the name before the dot 
        /// (<seealso cref="TerminalInformation.Label"/>).
        /// </summary>
        /// <param name="terminalInformation">Terminal that the probe is attached to.</param>
        /// <returns>bool indicating if the information is present.</returns>
        bool Contains(TerminalInformation terminalInformation);

        /// <summary>
        /// Probes are identified by compilers "NodeId" enumeration and a "name".  The name is a string identifier with 3 parts, each separated
        /// by dots (no spaces).
        ///  1. Either "data" or "control"
        ///  2. Direction is either "in" or "out"
        ///  3. A number assigned by the compiler that is unique per "NodeId" 
        /// 
        /// So for example, the name for a numeric control output may be: "control.out.1".  An indicator control used for a numeric input may be "data.in.1"
        /// 
        /// There is an additional piece of data that is oftentimes used in the probe definition which is a "label", this is the name before the dot 
        /// (<seealso cref="TerminalInformation.Label"/>).
        /// </summary>
        /// <param name="nodeId">The compiler "NodeId" for the entity the probe is attached to.</param>
        /// <param name="terminalName">Terminal that the probe is attached to.</param>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">Thrown when the data does not exist</exception>
        T GetFor(uint nodeId, string terminalName);

        /// <summary>
        /// Probes are identified by compilers "NodeId" enumeration and a "name".  The name is a string identifier with 3 parts, each separated
        /// by dots (no spaces).
        ///  1. Either "data" or "control"
        ///  2. Direction is either "in" or "out"
        ///  3. A number assigned by the compiler that is unique per "NodeId" 
        /// 
        /// So for example, the name for a numeric control output may be: "control.out.1".  An indicator control used for a numeric input may be "data.in.1"
        /// 
        /// There is an additional piece of data that is oftentimes used in the probe definition which is a "label", this is the name before the dot 
        /// (<seealso cref="TerminalInformation.Label"/>).
        /// </summary>
        /// <param name="terminalInformation">Terminal that the probe is attached to.</param>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">Thrown when the data does not exist</exception>
        T GetFor(TerminalInformation terminalInformation);
    }
}
