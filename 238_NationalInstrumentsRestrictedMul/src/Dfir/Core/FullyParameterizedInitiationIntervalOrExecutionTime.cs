using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Fully paramterized Initialiation Interval Or Execution Time.
    /// InitiationInterval: Represents the number of samples deemed to have elapsed each time the actor completes execution.
    /// <para/>If not specified, defaults to true value(1).
    /// <para/>Note: Initialiation Interval Value can be a fraction. But, in our libraries it is 1. We only have implicit
    /// converter operator from/to our IInitiationInterval interface.
    /// <para/>ExecutionTime: Represents the number of clock cycles taken by an implementation to complete its execution.
    /// When a DSP actor is placed on a hardware that includes a processor, this attribute is used in the scheduling process
    /// and in verifying throughput constraints.
    /// <para/>We have allowed fractional execution times, since we might have occasions in future where providing fractional
    /// execution times would be convenient. But, we do not have this in our libraries at present. So, we have no implicit
    /// converter operator from/to our IExecutionTime interface.
    /// <para/>It extends FullyParameterizedAttributeValue{T} for dealing with paramterized initiation interval and execution
    /// time values for static nodes.
    /// </summary>
    public class FullyParameterizedInitiationIntervalOrExecutionTime : FullyParameterizedAttributeValue<int>,
        IInitiationInterval, IExecutionTime
    {
        /// <summary>
        /// Constructor that accepts parameter domain size.
        /// ParameterDomainSize: Number of parameter configrations.
        /// </summary>
        /// <param name="parameterDomainSize"></param>
        public FullyParameterizedInitiationIntervalOrExecutionTime(int parameterDomainSize)
            : base(parameterDomainSize, (int)StaticExecutionTime.DefaultValue)
        {
        }
    }
}
