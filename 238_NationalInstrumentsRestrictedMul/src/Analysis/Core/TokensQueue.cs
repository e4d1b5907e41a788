/*
 * Models the tokens waiting on one edge in a timed simulation as a FIFO of batches, each a count
 * with the time it becomes available. Enqueue appends a batch and raises TokenCount. Dequeue takes
 * tokens from the front, only from batches available by the given time, and splits a batch when it
 * needs only part of it. EarliestPossibleDequeue finds when enough tokens will be present.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;


namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal class TokensQueue : ITokensQueue
    {
        private Queue<AnalysisEdgeTokens> _queue;

        /// <summary>
        /// Running total over all batches; Dequeue checks each request against it.
        /// </summary>
        public int TokenCount { get; private set; }

        public TokensQueue()
        {
            _queue = new Queue<AnalysisEdgeTokens>();
            this.TokenCount = 0;
        }

        public void EnqueueInitialTokens(int numTokens)
        {
            this.Enqueue(numTokens, 0);
        }

        public void Enqueue(int numTokens, int timestamp)
        {
            // Empty batches are not stored.
            if (numTokens > 0)
            {
                _queue.Enqueue(new AnalysisEdgeTokens(timestamp, numTokens));
            }
            TokenCount += numTokens;
        }

        public void Enqueue(AccessPattern accessPattern, int timestamp)
        {
            if (accessPattern == null)
            {
                throw new ArgumentNullException("accessPattern");
            }
            Enqueue(accessPattern.TokenCount, timestamp);
        }

        public void Dequeue(int numTokens, int timeOut)
        {
            if (numTokens == 0)
            {
                return;
            }
            if (numTokens < 0)
            {
                throw new InvalidOperationException("Trying to dequeue a negative number of tokens.");
            }
            if (numTokens > TokenCount)
            {
                throw new InvalidOperationException("Trying to dequeue more tokens than the queue contains.");
            }

            int numTokensToDeq = numTokens;
            while (numTokensToDeq > 0)
            {
                if (_queue.IsEmpty())
                {
                    throw new InvalidOperationException("Internal error in the queue missing tokens.");
                }
                int currNumTokens = _queue.Peek().NumTokens;
                int currTimeStamp = _queue.Peek().TimeStamp;
                // Example: with batches of 2 and 3 and a request of 4, the 2 is removed, then 1
                // token is left in the second batch.
                if (currNumTokens <= numTokensToDeq && currTimeStamp <= timeOut)
                {
                    _queue.Dequeue();
                    numTokensToDeq = numTokensToDeq - currNumTokens;
                }
                else if (currTimeStamp <= timeOut)
                {
                    _queue.Peek().NumTokens = _queue.Peek().NumTokens - numTokensToDeq;
                    numTokensToDeq = 0;
                }
                else
                {
                    // A front batch stamped after timeOut cannot supply tokens, so the request
                    // fails.
                    throw new InvalidOperationException("Dequeuing failed to get the required number of tokens in the given timeout.");
                }
            }
            TokenCount -= numTokens;
        }
        public void DequeueExpiredTokens(int expiredTime)
        {
            while (!_queue.IsEmpty() && _queue.Peek().TimeStamp <= expiredTime)
            {
                TokenCount -= _queue.Peek().NumTokens;
                _queue.Dequeue();
            }
        }
        public int EarliestPossibleDequeue(int numTokens)
        {
            if (numTokens > TokenCount)
            {
                // Int32.MaxValue means too few tokens are queued; Int32.MinValue for zero tokens
                // leaves a Math.Max over edges unchanged.
                return Int32.MaxValue;
            }
            else if (numTokens == 0)
            {
                return Int32.MinValue;
            }
            int tokens = 0;
            int earliest = 0;
            foreach (var t in _queue)
            {
                // Returns the timestamp of the batch where the running total first reaches
                // numTokens: batches of 2 at time 5 and 3 at time 9 give 9 for a request of 4.
                earliest = t.TimeStamp;
                tokens += t.NumTokens;
                if (tokens >= numTokens)
                {
                    return earliest;
                }
            }
            return Int32.MaxValue;
        }
    }
}
