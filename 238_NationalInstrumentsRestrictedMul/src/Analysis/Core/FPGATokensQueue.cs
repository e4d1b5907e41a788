using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Queue of tokens that can be used by FPGA analysis.
    /// </summary>
    internal class FPGATokensQueue : ITokensQueue
    {
        /// <summary>
        /// Each entry is a run of consecutive stamps. The timeout checks below only look at the
        /// front run, so they rely on runs being enqueued in non-decreasing stamp order.
        /// </summary>
        private Queue<AnalysisEdgeTokens> _queue;

        /// <summary>
        /// Returns the number of tokens
        /// </summary>
        public int TokenCount { get; private set; }

        /// <summary>
        /// As part of the API to interface with FPGAAnalyses, simply initializes the queue
        /// </summary>
        public FPGATokensQueue()
        {
            _queue = new Queue<AnalysisEdgeTokens>();
            TokenCount = 0;
        }

        /// <summary>
        /// Code uses Enqueue for initial tokens as well as for production of tokens. So queueing initial tokens is the same 
        /// as enqueuing them with negative timestamps ending in 0 (all time stamps must be non negative).
        /// </summary>
        /// <param name="numTokens">Number of initial tokens to enqueue</param>
        public void EnqueueInitialTokens(int numTokens)
        {
            // The last stamp is 1 - numTokens. One token is stamped 0, and 3 tokens cover -4 to
            // -2. Initial tokens are therefore always ready by time 0.
            Enqueue(numTokens, 1 - numTokens);
        }

        /// <summary>
        /// Enqueues numTokens with a time stamp between timestamp - numTokens + 1 (inclusive) and timestamp (inclusive)
        /// </summary>
        /// <param name="numTokens">Number tokens to enqueue</param>
        /// <param name="timestamp">Time stamp of the last time value to be enqueued</param>
        public void Enqueue(int numTokens, int timestamp)
        {
            // Empty runs are not stored, so the dequeue loops never peek an entry holding zero
            // tokens.
            if (numTokens > 0)
            {
                // Stores the first stamp. For example, 4 tokens ending at 10 occupy 7, 8, 9 and 10
                // and are stored as (7, 4).
                _queue.Enqueue(new AnalysisEdgeTokens(timestamp - numTokens + 1, numTokens));
            }
            TokenCount += numTokens;
        }

        /// <summary>
        /// Enqueues the tokens in an access pattern with a time stamp equal to the last time value in the access pattern
        /// </summary>
        /// <param name="accessPattern">Access pattern containing the values to enqueue</param>
        /// <param name="timestamp">Time stamp that should be placed on the token</param>
        public void Enqueue(AccessPattern accessPattern, int timestamp)
        {
            if (accessPattern == null)
                throw new ArgumentNullException("accessPattern");
            // Example: timestamp 20 with Suffix 3 and 4 tokens gives a run ending at 17, covering
            // 14 to 17.
            if (accessPattern is BlockAccessPattern)
            {
                //every token enqueued has the same number of copies so the earliest time is the block prefix plus num copies prefix, and the latest is the block prefix plus num copies suffix
                Enqueue(accessPattern.TokenCount, timestamp - ((BlockAccessPattern)accessPattern).Suffix);
            }
            else //default handling (same for all other types)
            {
                // Every other pattern uses timestamp as the stamp of its last token.
                Enqueue(accessPattern.TokenCount, timestamp);
            }
        }

        /// <summary>
        /// Removes the specified number of tokens from the queue at the specified timestamp
        /// </summary>
        /// <param name="numTokens">Number of tokens to dequeue</param>
        /// <param name="timeOut">Timestamp for dequeue</param>
        public void Dequeue(int numTokens, int timeOut)
        {
            // Zero tokens is a no-op, even on an empty queue.
            if (numTokens == 0)
                return;
            if (numTokens < 0)
                throw new InvalidOperationException("Trying to dequeue a negative number of tokens.");
            // Checked before the loop, so asking for too many tokens fails before any run is
            // touched.
            if (numTokens > TokenCount)
                throw new InvalidOperationException("Trying to dequeue more tokens than the queue contains.");

            int remainingTokens = numTokens;
            while (remainingTokens > 0)
            {
                // Only reached if TokenCount and the stored runs disagree.
                if (_queue.IsEmpty())
                    throw new InvalidOperationException("Internal error in the queue missing tokens.");

                int numTokensForNextValue = _queue.Peek().NumTokens;
                int timestampForNextValue = _queue.Peek().TimeStamp;
                if (numTokensForNextValue <= remainingTokens)
                {
                    // A whole run is taken only if its last token, stamped TimeStamp + NumTokens -
                    // 1, is ready by timeOut.
                    if (timestampForNextValue + numTokensForNextValue - 1 > timeOut)
                    {
                        TokenCount -= numTokens - remainingTokens;
                        throw new InvalidOperationException("Dequeuing failed to get the required number of tokens in the given timeout.");
                    }
                    _queue.Dequeue();
                    remainingTokens -= numTokensForNextValue;
                }
                else //if numTokensForNextValue > remainingTokens
                {
                    // Partial take: the last token taken is stamped TimeStamp + remainingTokens -
                    // 1. Example: run (7, 4), taking 2 with timeOut 8, takes stamps 7 and 8 and
                    // leaves (9, 2).
                    if (timestampForNextValue + remainingTokens - 1 <= timeOut)
                    {
                        _queue.Peek().NumTokens = _queue.Peek().NumTokens - remainingTokens;
                        _queue.Peek().TimeStamp = _queue.Peek().TimeStamp + remainingTokens;
                        remainingTokens = 0;
                    }
                    else
                    {
                        TokenCount -= numTokens - remainingTokens;
                        throw new InvalidOperationException("Dequeuing failed to get the required number of tokens in the given timeout.");
                    }
                }
            }
            // TokenCount drops once, at the end, after the full count has been taken; on failure it
            // drops by the tokens already removed.
            TokenCount -= numTokens;
        }

        /// <summary>
        /// Removes tokens that were supposed to be dequeued by the expiredTime
        /// </summary>
        /// <param name="expiredTime">Last time on expiration.</param>
        public void DequeueExpiredTokens(int expiredTime)
        {
            // Works from the front and stops at the first run that starts after expiredTime.
            while (!_queue.IsEmpty() && _queue.Peek().TimeStamp <= expiredTime)
            {
                int timeStampForNextValue = _queue.Peek().TimeStamp;
                int numTokensForNextValue = _queue.Peek().NumTokens;
                if (timeStampForNextValue + numTokensForNextValue - 1 <= expiredTime)
                {
                    TokenCount -= numTokensForNextValue;
                    _queue.Dequeue();
                }
                else  //if timeStampForNextValue + numTokensForNextValue - 1 > expiredTime
                {
                    // Example: run (7, 4) with expiredTime 8 drops 2 tokens and leaves (9, 2).
                    int numExpiredTokens = expiredTime - timeStampForNextValue + 1;
                    TokenCount -= numExpiredTokens;
                    _queue.Peek().TimeStamp += numExpiredTokens;
                    _queue.Peek().NumTokens -= numExpiredTokens;
                }
            }
        }

        /// <summary>
        /// Earliest possible time that might be able to dequeue numTokens.
        /// Note:  This ignores any time when a dequeue of fewer values might be possible but just gives the earliest time we might get number of tokens.
        /// </summary>
        /// <param name="numTokens">Number of tokens needed</param>
        /// <returns>Earliest possible time to dequeue</returns>
        public int EarliestPossibleDequeue(int numTokens)
        {
            // Asking for more than is stored is never possible (int.MaxValue). Asking for zero is
            // always possible (int.MinValue).
            if (numTokens > TokenCount)
                return int.MaxValue;
            else if (numTokens == 0)
                return int.MinValue;

            int numTokensPrecedingThisValue = 0;
            foreach (AnalysisEdgeTokens timeValuePair in _queue)
            {
                int valueTimestamp = timeValuePair.TimeStamp;
                if (numTokensPrecedingThisValue + timeValuePair.NumTokens >= numTokens)
                {
                    // Example: runs (5, 2) and (10, 3) with 4 needed. Two tokens come first, so
                    // the 4th is stamped 10 + 4 - 2 - 1 = 11. The result is clamped at 0 so that
                    // negatively stamped initial tokens report time 0.
                    return Math.Max(0, valueTimestamp + numTokens - numTokensPrecedingThisValue - 1);
                }
                else
                {
                    numTokensPrecedingThisValue += timeValuePair.NumTokens;
                }
            }
            // Only reached if TokenCount exceeds what the stored runs hold.
            return int.MaxValue;  //we somehow did not get enough tokens so could not dequeue numTokens
        }
    }
}
