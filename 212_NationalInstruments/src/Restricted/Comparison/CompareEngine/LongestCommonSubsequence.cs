namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.Linq;

    /// <summary>
    /// This class computes the longest common subsequence elements pair. This is different from most of algorithms which tries to find the longest common subsequence. This method computes the longest common subsequence pair.
    /// </summary>
    public static class LongestCommonSubsequence
    {
        /// <summary>
        /// Get the longest sequence of equal elements pair in source and target.
        /// This is different from most of algorithms which tries to find the longest common subsequence. This method computes the longest common subsequence pair.
        /// For example, if we have source = <![CDATA[<]]>C, A, B> target = <![CDATA[<]]>A, B, C, D>, the longest sequence of eqaul elements pair might be <![CDATA[<]]><![CDATA[<]]>A, B<![CDATA[>]]>, <![CDATA[<]]>C, D<![CDATA[>]]><![CDATA[>]]>
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="source">The source sequence.</param>
        /// <param name="target">The target sequence.</param>
        /// <param name="equal">Compare two items is equal or not.</param>
        /// <param name="recordStatusWithOtherFactor">Use other records to determine which item pair is better to form the longest sequence of equal elements</param>
        /// <returns>The common elements in source and target.</returns>
        public static IEnumerable<Tuple<T, T>> GetLongestSequenceOfEqualElementsPair<T>(IEnumerable<T> source,
             IEnumerable<T> target, Func<T, T, Boolean> equal, IStatus[,] recordStatusWithOtherFactor)
        {
            return PrivateGetLongestSequenceOfEqualElementsPair<T>(source, target, equal, recordStatusWithOtherFactor);
        }

        /// <summary>
        /// Get the longest sequence of equal elements pair in source and target. This is different from most of algorithms which tries to find the longest common subsequence. This method computes the longest common subsequence pair.
        ///  For example, if we have source = <![CDATA[<]]>C, A, B> target = <![CDATA[<]]>A, B, C, D>, the longest sequence of eqaul elements pair might be <![CDATA[<]]><![CDATA[<]]>A, B<![CDATA[>]]>, <![CDATA[<]]>C, D<![CDATA[>]]><![CDATA[>]]>
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="source">The source sequence.</param>
        /// <param name="target">The target sequence.</param>
        /// <param name="equal">Compare two items is equal or not.</param>
        /// <returns>The common elements in source and target.</returns>
        public static IEnumerable<Tuple<T, T>> GetLongestSequenceOfEqualElementsPair<T>(IEnumerable<T> source,
             IEnumerable<T> target, Func<T, T, Boolean> equal)
        {
            return PrivateGetLongestSequenceOfEqualElementsPair<T>(source, target, equal, null);
        }

        private static IEnumerable<Tuple<T, T>> PrivateGetLongestSequenceOfEqualElementsPair<T>(
            IEnumerable<T> source,
            IEnumerable<T> target,
            Func<T, T, Boolean> equal,
            IStatus[,] recordStatusWithOtherFactor = null)
        {
            // Both sequences are counted and indexed many times, so they must yield the same items
            // in the same order on every enumeration.
            int sourceLength = source.Count();
            int targetLength = target.Count();

            // One extra row and column stand for empty prefixes; cell [i, j] covers the first i
            // source items and the first j target items.
            TraceRecord[,] recordMatrix = new TraceRecord[sourceLength + 1,targetLength + 1];
            // Every cell needs a status before the loop reads its neighbours. A supplied status
            // array must be at least (sourceLength + 1) by (targetLength + 1).
            InitRecordMatrix<T>(source, target, recordMatrix, recordStatusWithOtherFactor);

            for (int i = 0; i < sourceLength; i++)
            {
                for (int j = 0; j < targetLength; j++)
                {
                    if (equal(source.ElementAt(i), target.ElementAt(j)))
                    {
                        // This is the diagonal status extended by one pair. With DefaultStatus the
                        // receiver's own length is ignored, so a diagonal length of 2 gives 3.
                        IStatus expectedStatus = recordMatrix[i + 1,j + 1].Status.NextStatus(recordMatrix[i, j].Status);
                        IStatus maxStatus = MaxStatus(expectedStatus, recordMatrix[i + 1,j].Status, recordMatrix[i,j + 1].Status);

                        // Statuses are compared by value, so on equal length the diagonal wins,
                        // then Top, then Left.
                        if (maxStatus.Equal(expectedStatus))
                        {
                            recordMatrix[i + 1,j + 1].Status = expectedStatus;
                            recordMatrix[i + 1,j + 1].TraceDirection = TraceDirection.LeftTop;
                        }
                        else if (maxStatus.Equal(recordMatrix[i, j + 1].Status))
                        {
                            recordMatrix[i + 1,j + 1].Status = recordMatrix[i,j + 1].Status;
                            recordMatrix[i + 1,j + 1].TraceDirection = TraceDirection.Top;
                        }
                        else
                        {
                            recordMatrix[i + 1,j + 1].Status = recordMatrix[i + 1,j].Status;
                            recordMatrix[i + 1,j + 1].TraceDirection = TraceDirection.Left;
                        }
                    }
                    else
                    {
                        // Top is taken only when strictly greater; ties go Left.
                        if (recordMatrix[i,j + 1].Status.GreaterThan(recordMatrix[i + 1,j].Status))
                        {
                            recordMatrix[i + 1,j + 1].TraceDirection = TraceDirection.Top;
                            recordMatrix[i + 1,j + 1].Status = recordMatrix[i,j + 1].Status;
                        }
                        else
                        {
                            recordMatrix[i + 1,j + 1].TraceDirection = TraceDirection.Left;
                            recordMatrix[i + 1,j + 1].Status = recordMatrix[i + 1, j].Status;
                        }
                    }
                }
            }

            // Pairs are collected walking back from the end, so they come out last pair first.
            // Source C, A, B against target A, B, C, D with plain equality yields (B, B) and then
            // (A, A).
            Collection<Tuple<T, T>> result = new Collection<Tuple<T, T>>();
            return GetLCSElements<T>(source, target, recordMatrix, sourceLength, targetLength, result);
        }

        /// <summary>
        /// On ties the later argument is returned; callers compare the result by value, so the tied
        /// instance chosen does not change the path.
        /// </summary>
        private static IStatus MaxStatus(IStatus a, IStatus b, IStatus c)
        {
            IStatus maxStatus = a.GreaterThan(b) ? a : b;
            maxStatus = maxStatus.GreaterThan(c) ? maxStatus : c;
            return maxStatus;
        }

        private static void InitRecordMatrix<T>(IEnumerable<T> source,
            IEnumerable<T> target,
            TraceRecord[,] recordMatrix,
            IStatus[,] recordStatus)
        {
            int sourceLength = source.Count();
            int targetLength = target.Count();

            // Row and column zero also take their status from the supplied array.
            if (recordStatus != null)
            {
                for (int i = 0; i <= sourceLength; i++)
                {
                    for (int j = 0; j <= targetLength; j++)
                    {
                        recordMatrix[i, j].Status = recordStatus[i, j];
                    }
                }
            }
            else
            {
                for (int i = 0; i <= sourceLength; i++)
                {
                    for (int j = 0; j <= targetLength; j++)
                    {
                        recordMatrix[i, j].Status = new DefaultStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Recursion depth can reach sourceLength + targetLength. Recursive calls ignore the null
        /// returned at an edge, so only an empty sequence makes the top-level call return null.
        /// </summary>
        private static IEnumerable<Tuple<T, T>> GetLCSElements<T>(
            IEnumerable<T> source, 
            IEnumerable<T> target,
            TraceRecord[,] traceRecords, 
            int sourceIndex, 
            int targetIndex, 
            ICollection<Tuple<T, T>> result)
        {
            if (source == null || target == null || traceRecords == null)
            {
                return null;
            }

            if (sourceIndex == 0 || targetIndex == 0)
            {
                return null;
            }

            switch (traceRecords[sourceIndex, targetIndex].TraceDirection)
            {
                case TraceDirection.LeftTop:
                    result.Add(new Tuple<T, T>(source.ElementAt(sourceIndex - 1), target.ElementAt(targetIndex - 1)));
                    GetLCSElements<T>(source, target, traceRecords, sourceIndex - 1, targetIndex - 1, result);
                    break;
                case TraceDirection.Left:
                    GetLCSElements<T>(source, target, traceRecords, sourceIndex, targetIndex - 1, result);
                    break;
                case TraceDirection.Top:
                    GetLCSElements<T>(source, target, traceRecords, sourceIndex - 1, targetIndex, result);
                    break;
            }
            return result;
        }

        /// <summary>
        /// using this direction to track which sequence to choose.
        /// For example, in recordMatrix[i, j], TraceDirection = LeftTop means in the longest sequence, the recordMatrix[i,
        /// j] element should be chose when recordMatrix[i, j] is a matched pair. The recordMatrix[i,j] should be chosed means
        /// data from <code>Places</code> [i,j] and <code>ZOrders</code> [i,j]  should be chosed. For another example, the
        /// TraceDirection = Top means, the recordMatrix[i-1, j] and recordMatrix[i, j] have the same longest length in long
        /// sequence. So, we need compute the sequence data from recordMatrix[i-1, j] and when recordMatrix[i, j] is a matched
        /// pair
        /// </summary>
        private enum TraceDirection
        {
            /// <summary>
            /// the left top
            /// </summary>
            LeftTop,

            /// <summary>
            /// the top
            /// </summary>
            Top,

            /// <summary>
            /// the left
            /// </summary>
            Left
        }

        /// <summary>
        /// this is a record stored in each cells of the recordMatrix
        /// </summary>
        private struct TraceRecord
        {
            /// <summary>
            /// through the direction, we determine which direction will contribute the status
            /// </summary>
            public TraceDirection TraceDirection;

            /// <summary>
            /// status used to compare to contribute a new longest sequence
            /// </summary>
            public IStatus Status;
        }
    }
}
