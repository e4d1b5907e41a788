/*
 * Value equality for vertex models of computation. Apart from null handling and reference
 * identity, only two PC-SDF models can compare equal, and only when their configuration counts
 * match. They must also agree, configuration by configuration, on execution time, initiation
 * interval and phase count.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public static class IVertexModelOfComputationEquality
    {
        public static bool Equals1(this IVertexModelOfComputation lhs, IVertexModelOfComputation rhs)
        {
            if (lhs == null)
            {
                return rhs == null;
            }

            if (rhs == null)
            {
                return lhs == null;
            }

            // Reference equality.
            if (lhs == rhs)
            {
                return true;
            }

            // For now, all PC-SDF models are comparable since they have the same OCL.
            if (lhs as IPCSDFVertexModelOfComputation != null && rhs as IPCSDFVertexModelOfComputation != null)
            {
                var l = lhs as IPCSDFVertexModelOfComputation;
                var r = rhs as IPCSDFVertexModelOfComputation;

                // Same number of configurations
                if (l.ConfigurationCount != r.ConfigurationCount)
                {
                    return false;
                }

                // Check for matching properties in every configuration
                for (int c = 0; c < l.ConfigurationCount; ++c)
                {
                    // The loop stops at the first configuration where any of the three properties
                    // differ.
                    if (!l.ExecutionTimeForConfiguration(c).Equals1(r.ExecutionTimeForConfiguration(c)) ||
                        !l.InitiationIntervalForConfiguration(c).Equals1(r.InitiationIntervalForConfiguration(c)) ||
                        l.NumberOfPhasesForConfiguration(c) != r.NumberOfPhasesForConfiguration(c))
                    {
                        return false;
                    }
                }

                return true;
            }
            // Distinct objects that are not both PC-SDF, such as two separate SDF model instances,
            // are treated as unequal.
            return false;
        }
    }
}
