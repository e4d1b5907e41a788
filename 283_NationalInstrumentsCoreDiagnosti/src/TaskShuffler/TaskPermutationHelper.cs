using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core.Diagnostics.TaskShuffler
{
    /// <summary>
    /// Provides helper methods related to shuffling tasks.
    /// </summary>
    public static class TaskPermutationHelper
    {
        /// <summary>
        /// Random number generator for shuffling
        /// </summary>
        private static Random _randomGenerator = new Random(TaskShufflerOptions.ShufflerSeed);

        /// <summary>
        /// Permutes a list using a random number generator created from the shuffler seed.
        /// </summary>
        /// <param name="source">List of items to be shuffled.</param>
        /// <returns>Returns a list of items whose order is shuffled using the random number generator.</returns>
        public static List<T> CreateShuffledCopy<T>(IEnumerable<T> source)
        {
            // Fisher–Yates shuffle: position i swaps with a random index in [i, Count), so each
            // permutation is equally likely for a given generator state.
            var resultList = new List<T>(source);
            for (var i = 0; i < resultList.Count; i++)
            {
                // The upper bound of Next is exclusive, so the index never equals Count.
                var index = _randomGenerator.Next(i, resultList.Count);
                var temp = resultList[i];
                resultList[i] = resultList[index];
                resultList[index] = temp;
            }

            return resultList;
        }

        /// <summary>
        /// Creates a sequence of interleaved tasks from multiple queues randomly. 
        /// </summary>
        /// <param name="listOfQueues">
        /// Interleaves all the queues passed and maintains their ordering while returning .
        /// Uses a random number generator to randomly select between the task enqueued into 2 different queues.
        /// </param>
        /// <returns>Returns a sequence of interleaved tasks from multiple queues randomly.</returns>
        public static List<T> CreateInterleavedList<T>(List<Queue<T>> listOfQueues)
        {
            // The input list and its queues are consumed: queues are dequeued and removed as they
            // empty.
            if (listOfQueues.Count == 0)
            {
                return new List<T>();
            }

            // With one queue the order is returned unchanged and no random number is drawn, which
            // keeps a replayed sequence the same.
            if (listOfQueues.Count == 1)
            {
                Log.Assert(2934683523, listOfQueues.First().Any(), "Should not have an empty queue");
                return listOfQueues[0].ToList();
            }

            var listofTasks = new List<T>();
            while (listOfQueues.Count != 0)
            {
                // Queues are picked uniformly, not by size, so a longer queue tends to leave its
                // tail at the end.
                var rndIndex = _randomGenerator.Next(0, listOfQueues.Count);
                var task = listOfQueues[rndIndex].Dequeue();
                if (listOfQueues[rndIndex].Count == 0)
                {
                    listOfQueues.RemoveAt(rndIndex);
                }

                listofTasks.Add(task);
            }

            return listofTasks;
        }

        /// <summary>
        /// Creates a list of interleaved tasks from 2 queues randomly.
        /// </summary>
        public static List<T> CreateInterleavedList<T>(Queue<T> queue1, Queue<T> queue2)
        {
            var listofTasks = new List<T>();
            while (queue1.Count != 0 || queue2.Count != 0)
            {
                Queue<T> queue;
                if (queue1.Count == 0)
                {
                    queue = queue2;
                }
                else if (queue2.Count == 0)
                {
                    queue = queue1;
                }
                else
                {
                    // Each pick is an even coin flip while both queues hold items; after that the
                    // remaining queue is drained in order.
                    queue = _randomGenerator.NextDouble() < 0.5 ? queue1 : queue2;
                }
                
                listofTasks.Add(queue.Dequeue());
            }

            return listofTasks;
        }

        /// <summary>
        /// Validates if the list is indeed permutated.
        /// </summary>
        /// <param name="permutedList">List after Permutation.</param>
        /// <returns>Returns true if list passed as input is permutated else returns false.</returns>
        public static bool ValidatePermutation(List<int> permutedList)
        {
            // True when any element is out of its identity place; an empty list gives false.
            var count = permutedList.Count;
            for (var i = 0; i < count; i++)
            {
                if (permutedList[i] != i)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Validates an array/list is sequentially sorted in ascending order or not.
        /// </summary>
        /// <param name="permutedList">List to validate order.</param>
        /// <returns>Returns true if list contains sequential integers else returns false.</returns>
        public static bool ValidateOrder(List<int> permutedList)
        {
            // An empty list counts as ordered, and so does a one-element list.
            var first = permutedList.FirstOrDefault();
            foreach (var element in permutedList.Skip(1))
            {
                if (element != first + 1)
                {
                    return false;
                }
                first = element;
            }
            return true;
        }

        internal static void ResetRandomGenerator(int seed)
        {
            // The same seed gives the same shuffle sequence only if the calls happen in the same
            // order.
            _randomGenerator = new Random(seed);
        }
    }
}
