using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Token count for edges
    /// </summary>
    public class TokenCount
    {
        /// <summary>
        /// Constructor for array of int arrays
        /// </summary>
        /// <param name="forAllConfigurations">Array with an array of phases in each cell for each configuration</param>
        public TokenCount(int[][] forAllConfigurations)
        {
            // The arrays are stored by reference, so the caller's later changes show through.
            ForAllConfigurations = forAllConfigurations;
        }

        /// <summary>
        /// Constructor for a single array
        /// </summary>
        /// <param name="count">Array of phases for a single configuration</param>
        public TokenCount(int[] count)
            : this(new[] { count })
        {
        }

        /// <summary>
        /// Constructor for a single int (single configuration and a single phase)
        /// </summary>
        /// <param name="count">Count for a single configuration and a single phase</param>
        public TokenCount(int count)
            : this(new[] { count })
        {
        }

        /// <summary>
        /// Constructor for empty token count
        /// </summary>
        public TokenCount()
            : this(new int[0][])
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other">Instance to be copied</param>
        public TokenCount(TokenCount other)
            : this(other.ForAllConfigurations.Clone2())
        {
        }

        /// <summary>
        /// Count for each phase in each configuration
        /// </summary>
        public int[][] ForAllConfigurations { get; private set; }

        /// <summary>
        /// Checks whether the token count represents a single phase single rate SDF edge
        /// </summary>
        public bool IsSingleRateSDF
        {
            get
            {
                var one = new[] { 1 };
                // True only when every configuration has exactly one phase of one token, e.g.
                // [[1], [1]]. An empty structure is also true, because All over no configurations
                // is true.
                return ForAllConfigurations != null && ForAllConfigurations.All(a => a.Equals1(one));
            }
        }
    }
}
