/*
 * Compares analysis vertices by value: null handling, then reference identity, then model of
 * computation, delay, execution time, initiation interval and phase count. The comparer wraps this
 * for hashed collections.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public static class IAnalysisVertexEquality
    {
        public static bool Equals1(this IAnalysisVertex lhs, IAnalysisVertex rhs)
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

            // Distinct vertex objects are equal only when all five properties match. Name and Id
            // are not compared.
            return
                lhs.ModelOfComputation.Equals1(rhs.ModelOfComputation) &&
                (lhs.DelayForGraphML == rhs.DelayForGraphML) &&
                lhs.ExecutionTimeForGraphML.Equals1(rhs.ExecutionTimeForGraphML) &&
                lhs.InitiationIntervalForGraphML.Equals1(rhs.InitiationIntervalForGraphML) &&
                lhs.NumberOfPhasesForGraphML == rhs.NumberOfPhasesForGraphML;
        }
    }

    /// <summary>
    /// Equality comparer that uses Equals1 and hashes by the number of phases.
    /// </summary>
    public class IAnalysisVertexEqualityComparer : System.Collections.Generic.EqualityComparer<IAnalysisVertex>
    {
        public override bool Equals(IAnalysisVertex x, IAnalysisVertex y)
        {
            return IAnalysisVertexEquality.Equals1(x, y);
        }

        /// <summary>
        /// Hashing by phase count stays consistent with Equals1, because equal vertices must share
        /// a phase count. A null argument throws here.
        /// </summary>
        public override int GetHashCode(IAnalysisVertex obj)
        {
            return obj.NumberOfPhasesForGraphML;
        }
    }
}
