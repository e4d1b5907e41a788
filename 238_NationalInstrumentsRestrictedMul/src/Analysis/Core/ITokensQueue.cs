using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The tokens on a channel during a simulated schedule, with their time stamps (TokensQueue, FPGATokensQueue).
    /// </summary>
    public interface ITokensQueue
    {
        int TokenCount { get; }

        void EnqueueInitialTokens(int numTokens);

        void Enqueue(int numTokens, int timestamp);

        void Enqueue(AccessPattern accessPattern, int timestamp);

        void Dequeue(int numTokens, int timeOut);

        void DequeueExpiredTokens(int expiredTime);

        int EarliestPossibleDequeue(int numTokens);
    }
}
