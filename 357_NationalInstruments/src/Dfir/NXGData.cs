using NationalInstruments;
using NationalInstruments.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Useful operations on a vector
    /// </summary>
    internal sealed class Permute<T>
    {
        /// <summary>
        /// List to be permuted
        /// </summary>
        private readonly List<T> _listToPermute;

        /// <summary>
        /// Number of permutations that can be generated for the list
        /// </summary>
        private readonly int _numberOfPermutationsPossible;

        /// <summary>
        /// Current Factoraic
        /// </summary>
        private readonly int[] _currentFactoraic;

        /// <summary>
        /// Current permutation index
        /// </summary>
        private int _currentIndex;

        /// <summary>
        /// A constructor taking a list to permute. This is also the starting permutation
        /// </summary>
        /// <param name="listToBePermuted">List to be permuted</param>
        public Permute(IEnumerable<T> listToBePermuted)
        {
            _listToPermute = new List<T>();
            _listToPermute.AddRange(listToBePermuted);
            // Count! is held in an int, so lists of 13 or more items overflow the total.
            _numberOfPermutationsPossible = Factorial(_listToPermute.Count);
            _currentIndex = 0;
            _currentFactoraic = new int[_listToPermute.Count];
        }

        /// <summary>
        /// Gets a current Factoraic of the number of permutations possible
        /// </summary>
        /// <returns> Is there another desired result</returns>
        private bool GetNextFactoraic()
        {
            // Once every index from 0 to Count!-1 has been produced, no further permutations are
            // returned.
            if (_currentIndex >= _numberOfPermutationsPossible)
            {
                return false;
            }

            int digitIntNumber = _listToPermute.Count;
            int remain = _currentIndex;

            // This writes _currentIndex as a factoradic number with the least significant digit in
            // the last slot; digit j ranges from 0 to j-1. For 3 items and index 3: digits
            // [1,1,0].
            for (int j = 1; j <= digitIntNumber; j++)
            {
                _currentFactoraic[digitIntNumber - j] = remain % j;
                remain /= j;
            }

            return true;
        }

        /// <summary>
        /// Current index reset to -1
        /// </summary>
        public void Reset()
        {
            // Set to -1 because GetNextPermutation increments the index first, so the next call
            // produces index 0, the identity ordering.
            _currentIndex = -1;
        }

        /// <summary>
        /// Gets the next permutation
        /// </summary>
        /// <param name="desiredResult">Vector after permutation</param>
        /// <returns>Desired result generation tells is there another permutation</returns>
        public bool GetNextPermutation(out List<T> desiredResult)
        {
            // The index is advanced before use. Right after construction it starts at 0, so the
            // first call produces index 1 and skips the identity; a call to Reset first makes
            // index 0 come out first.
            _currentIndex++;
            desiredResult = new List<T>();
            // When the permutations run out, the caller still receives an unpermuted copy of the
            // list.
            desiredResult.AddRange(_listToPermute);

            // True if new output valid
            if (!GetNextFactoraic())
            {
                return false;
            }

            int[] BVect = new int[_listToPermute.Count];
            int[] IndirectPermutationVector = new int[_listToPermute.Count];

            for (int i = 0; i < _listToPermute.Count; i++)
            {
                // This also changes _currentFactoraic in place. That is harmless, because
                // GetNextFactoraic rewrites every digit before each use.
                IndirectPermutationVector[i] = ++_currentFactoraic[i];
            }

            BVect[_listToPermute.Count - 1] = 1;

            // Find appropriate ordering
            for (int i = _listToPermute.Count - 2; i >= 0; i--)
            {
                BVect[i] = IndirectPermutationVector[i];
                for (int j = i + 1; j < _listToPermute.Count; j++)
                {
                    if (BVect[j] >= BVect[i])
                    {
                        BVect[j]++;
                    }
                }
            }

            for (int i = 0; i < _listToPermute.Count; i++)
            {
                BVect[i]--;
            }

            for (int j = 0; j < _listToPermute.Count; j++)
            {
                desiredResult[j] = _listToPermute[BVect[j]];
            }

            return true;
        }

        /// <summary>
        /// Computes factorial of a number
        /// </summary>
        /// <param name="p">Number for which factorial is to be computed</param>
        /// <returns>Returns factorial</returns>
        public static int Factorial(int p)
        {
            // For p below 3 this returns p itself, so 0! gives 0 rather than 1; an empty group
            // therefore allows zero permutations.
            if (p < 3)
            {
                return p;
            }

            int k = 1;
            while (p > 0)
            {
                k *= p--;
            }

            return k;
        }
    }

    /// <summary>
    /// A class that generates permutations of a list as mentioned in the paper "Symmetry Matching for Patterned 
    /// Program Graphs"
    /// </summary>
    internal sealed class Permuter
    {
        /// <summary>
        /// Vector of nodes from left graph
        /// </summary>
        private readonly List<Node> _referenceAVector;

        /// <summary>
        /// Vector containing nodes from the right graph - This is transformed to be compared with the left graph (Pattern)
        /// </summary>
        private readonly List<Node> _referenceBVector;

        /// <summary>
        /// Vector which contains all the nodes in the vector A grouped based on certain properties
        /// all sub sets of nodes from _referenceAVector
        /// </summary>
        private readonly List<List<Node>> _groupAVector;

        /// <summary>
        /// A vector which contains nodes from the node containing the reference node
        /// all sub sets of nodes from _referenceBVector
        /// </summary>
        private readonly List<List<Node>> _groupBVector;

        /// <summary>
        /// Map containing a reference between group A and B - holds additional values not part of any group
        /// </summary>
        private readonly Dictionary<Node, Node> _additionalMap;

        /// <summary>
        /// A vector containing group sizes for vector A, vector B
        /// would also have group sizes
        /// </summary>
        private readonly List<int> _groupSizes;

        /// <summary>
        /// Counts on each permutation
        /// </summary>
        private readonly List<int> _currentCounts;

        /// <summary>
        /// Vector of permutations
        /// </summary>
        private readonly List<Permute<Node>> _permutations;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="referenceAVector">over linked ports</param>
        /// <param name="referenceBVector">persistent outputs</param>
        /// <param name="nodeMap">node map</param>
        public Permuter(
            List<Node> referenceAVector,
            List<Node> referenceBVector,
            Dictionary<Node, Node> nodeMap)
        {
            _referenceAVector = referenceAVector;
            _referenceBVector = referenceBVector;
            _additionalMap = nodeMap;

            _groupAVector = new List<List<Node>>();
            _groupBVector = new List<List<Node>>();
            _groupSizes = new List<int>();
            _currentCounts = new List<int>();
            _permutations = new List<Permute<Node>>();

            // Groups are runs of consecutive nodes with the same runtime type, so inputs are
            // expected to be ordered by type already. The code indexes B's groups by A's
            // positions, so both lists must produce matching group counts and sizes.
            GenerateGroupings(_referenceAVector, _groupAVector);
            GenerateGroupings(_referenceBVector, _groupBVector);

            // Find which group of nodes have 2 or more member nodes and make group sizes vector.
            // group sizes is the count of the group size
            for (int i = 0; i < _groupAVector.Count; i++)
            {
                // This holds the number of orderings of each group. A group of one gives 1, so it
                // never advances the carry.
                _groupSizes.Add(Permute<int>.Factorial(_groupAVector[i].Count));

                // Each B group is sorted by node type, so it starts from a fixed ordering before
                // any permutation is applied.
                _groupBVector[i].Sort(CompareGraphs.BasicNodeTypeComparison);
            }

            // One extra counter beyond the last group works as an overflow digit. Once it is
            // nonzero, every combination has been visited.
            for (int i = 0; i <= _groupAVector.Count; i++)
            {
                _currentCounts.Add(0);
            }

            // _permutations containing groups B (containing group B's permutations)
            foreach (List<Node> vectorOfNodes in _groupBVector)
            {
                var permutations = new Permute<Node>(vectorOfNodes);
                _permutations.Add(permutations);
            }
        }

        /// <summary>
        /// Checks if the permutation has been exhausted
        /// </summary>
        /// <returns>true if exhausted, else false</returns>
        private bool IsOverFlowSet()
        {
            // With no counters at all, there is nothing to enumerate, so it counts as exhausted.
            int flag = _currentCounts.Count;

            /* Willing for this to terminate and return an empty vector if this is false.
            A node containing neither ports nor members is not a valid node */

            if (flag == 0)
            {
                return true;
            }

            return _currentCounts[flag - 1] > 0;
        }

        /// <summary>
        /// Iterate around all values of the interior dimensions
        /// </summary>
        /// <param name="finalMapping">Mapping containing valid permutations</param>
        /// <returns>Returns if there is another gateway</returns>
        public bool GetPermutation(out Dictionary<Node, Node> finalMapping)
        {
            finalMapping = new Dictionary<Node, Node>();
            if (IsOverFlowSet())
            {
                return false;
            }

            // nodeMap: maps other nodes other than ports and members in the diagrams
            for (int i = 0; i < _additionalMap.Count; i++)
            {
                // Fixed mappings go in first; the group mappings below overwrite any key they
                // share.
                finalMapping.Add(_additionalMap.Keys.ElementAt(i), _additionalMap.Values.ElementAt(i));
            }

            /* vectorNodeMap: maps group B's permutations to group A and places in an output vector */
            for (int i = 0; i < _groupBVector.Count; i++)
            {
                for (int j = 0; j < _groupBVector[i].Count; j++)
                {
                    Node left = _groupAVector[i][j];
                    Node right = _groupBVector[i][j];
                    finalMapping[left] = right;
                }
            }

            /* iterates over all states, break down of first if, condition is that output of secondary node until this evaluation*/
            IncreaseCountAndPermute();

            return true;
        }

        /// <summary>
        /// Gets the next result from the vector (iterates over all states)
        /// </summary>
        /// <param name="digit">Signed digit</param>
        internal void IncreaseCountAndPermute(int digit = 0)
        {
            // This works like an odometer with mixed bases. Each digit counts up to its group's
            // factorial, then resets and carries into the next digit.
            _currentCounts[digit] += 1;

            // The last counter is the overflow digit. It has no group or permutation of its own,
            // so it only counts.
            if (digit >= _currentCounts.Count - 1)
            {
                return;
            }

            if (_currentCounts[digit] == _groupSizes[digit])
            {
                _currentCounts[digit] = 0;
                // On wraparound the group's permutation is reset so that it starts again from
                // index 0, the identity ordering.
                _permutations[digit].Reset();

                List<Node> desiredResult;
                _permutations[digit].GetNextPermutation(out desiredResult);
                _groupBVector[digit] = desiredResult;

                IncreaseCountAndPermute(digit + 1);
                return;
            }

            List<Node> desiredResultIn;
            _permutations[digit].GetNextPermutation(out desiredResultIn);
            _groupBVector[digit] = desiredResultIn;
        }

        /// <summary>
        /// Group Items into linear vector
        /// </summary>
        /// <param name="referenceVector">Node Vector</param>
        /// <param name="groupVector">Group Vector</param>
        private static void GenerateGroupings(IEnumerable<Node> referenceVector, List<List<Node>> groupVector)
        {
            groupVector.Clear();
            foreach (Node node in referenceVector)
            {
                // A new group starts whenever the type differs from the previous node's type, so
                // same-type nodes that are not next to each other form separate groups.
                if (groupVector.Count == 0 || !CompareForGrouping(groupVector.Last().Last(), node))
                {
                    var list = new List<Node>();
                    list.Add(node);
                    groupVector.Add(list);
                }
                else
                {
                    groupVector.Last().Add(node);
                }
            }
        }

        /// <summary>
        /// Compares Nodes for grouping
        /// </summary>
        /// <param name="node1">NodeA</param>
        /// <param name="node2">NodeB</param>
        /// <returns>True if node types are same, else false</returns>
        private static bool CompareForGrouping(Node node1, Node node2)
        {
            return node1.GetType() == node2.GetType();
        }
    }
}
