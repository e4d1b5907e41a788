using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Extension helpers that replay timed firings of a multirate graph, tracking the tokens on
    /// each edge in ITokensQueue instances.
    /// </summary>
    internal static class SimulationHelpers
    {
        #region Token count facilities...

        /// <summary>
        /// Determines the number of tokens that need to be read on each
        /// input to fire the specified actor at the specified phase.
        /// </summary>
        public static int TokensNeeded(this IAnalysisEdge e, int phaseIndex, int configurationIndex, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions)
        {
            // Consumption is indexed by phase, so phaseIndex must be below the vertex's phase
            // count for this configuration.
            int ret = e.ConsumptionPhaseCount(configurationIndex)[phaseIndex];
            //If the fixed credit implementation is being used and this is the back edge of a cycle...
            if (implementationOptions.Style == ImplementationStyle.FixedCredit && e.IsBackEdge())
            {
                //...we need to use the specified credit rather than the nominal consumption rate.
                ret = fixedCredit[e.RealEdge()];
            }
            return ret;
        }

        /// <summary>
        /// Determines whether the specified actor is fireable at
        /// the specified phase.
        /// </summary>
        public static bool IsFireable(this IAnalysisVertex v, int phaseIndex, IAnalysisGraph g, int configurationIndex, Func<IAnalysisEdge, int> tokenCount, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions)
        {
            // A vertex with no input edges is always fireable.
            bool ret = true;
            foreach (IAnalysisEdge e in g.InEdges(v))
            {
                int tokensNeeded = e.TokensNeeded(phaseIndex, configurationIndex, fixedCredit, implementationOptions);
                if (tokenCount(e) < tokensNeeded)
                {
                    ret = false;
                    break;
                }
            }
            return ret;

        }

        /// <summary>
        /// Determines the maximum number of times the specified
        /// actor can be fired.
        /// </summary>
        public static int MaximumPossibleFirings(this IAnalysisVertex v, IAnalysisGraph g, int configurationIndex, Func<IAnalysisEdge, int> tokenCount, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions)
        {
            // With no consuming inputs the result stays int.MaxValue, meaning the inputs never
            // limit firings.
            int ret = int.MaxValue;
            int numPhases = v.NumberOfPhases(configurationIndex);
            foreach (IAnalysisEdge e in g.InEdges(v))
            {
                int tokensConsumedPerIteration = e.ConsumptionPhaseCount(configurationIndex).Sum();
                //If no tokens are consumed: skip this input...
                if (tokensConsumedPerIteration > 0)
                {
                    int tokens = tokenCount(e);
                    //If the fixed credit implementation is being used and the edge is a back edge of the cyclic graph...
                    if (implementationOptions.Style == ImplementationStyle.FixedCredit && e.IsBackEdge())
                    {//...adjust for the "artificial" tokens
                        // On a back edge the queue holds the full credit, but only one iteration's
                        // consumption is real. Example: credit 5, consumption 2 and 7 queued
                        // tokens leave 7 - 3 = 4 tokens, which is 2 iterations.
                        tokens -= (fixedCredit[e.RealEdge()] - tokensConsumedPerIteration);
                    }
                    //Compute the number of iterations available without blocking
                    int iterationsAvailable = tokens / tokensConsumedPerIteration;
                    //Convert to a count of firings
                    int firingsAvailable = numPhases * iterationsAvailable;
                    ret = Math.Min(ret, firingsAvailable);
                }
            }
            return ret;
        }

        /// <summary>
        /// Determines the earliest time at which the specified actor(at the specified phase) can fire, subject to standard DSF firing rules
        /// </summary>
        public static int EarliestFireStartTime(this IAnalysisVertex v, int phaseIndex, IAnalysisGraph g, int configurationIndex, IDictionary<IAnalysisEdge, ITokensQueue> tokensQueue, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions)
        {
            // -1 is returned both for a vertex with no inputs and when some input lacks tokens. An
            // input that needs zero tokens reports Int32.MinValue, which never raises the maximum.
            int ret = -1;
            foreach (IAnalysisEdge e in g.InEdges(v))
            {
                int tokensNeeded = e.TokensNeeded(phaseIndex, configurationIndex, fixedCredit, implementationOptions);

                //If the queue is empty or does not contain sufficient tokens, return -1
                if (tokensQueue[e].TokenCount < tokensNeeded)
                {
                    ret = -1;
                    break;
                }
                int curTime = tokensQueue[e].EarliestPossibleDequeue(tokensNeeded);
                //We need to fire at the earliest time at which all inputes have the necessary tokens...
                ret = Math.Max(ret, curTime);
            }
            return ret;
        }
        #endregion


        /// <summary>
        /// Fires the vertex once at its earliest allowed time. The firing index is the count of
        /// recorded start times, so the start time must be added last.
        /// </summary>
        public static void FireTimed(this IAnalysisVertex v, IAnalysisGraph g, int configurationIndex, IDictionary<IAnalysisVertex, IList<int>> vertexStartTimes, IDictionary<IAnalysisEdge, ITokensQueue> tokensQueue, IDictionary<IAnalysisVertex, int> repetitionsVector, IDictionary<IAnalysisEdge, int> fixedCredit, IFIFOLatency fifoLatency, IHarnessLatency harnessLatency, IHarnessIIExtra harnessIIExtra, ImplementationOptions implementationOptions, AnalysisOptions analysisOptions)
        {
            //earliest time firing of this currentFiring = earliest time in which 
            //all input edge contains initCount number of tokens at the given currentPhase
            int firingTime;
            int currentFiring = vertexStartTimes[v].Count;
            int numPhases = v.NumberOfPhases(configurationIndex);
            // Phases repeat cyclically. Example: with 3 phases, firing 4 runs phase 1.
            int currentPhase = currentFiring % numPhases;
            int minimumFiringTime;
            //If this is not the first firing...
            if (currentFiring > 0)
            {
                int previousPhase = (currentFiring - 1) % numPhases;
                //The earliest we can fire is after the initiation interval has expired...
                int basicII = v.InitiationInterval(configurationIndex)[previousPhase];
                //Modify the II slightly for certain implementations
                int extraII = 0;
                extraII += harnessIIExtra.MoreAccurate(v, repetitionsVector[v], currentFiring);
                minimumFiringTime = vertexStartTimes[v][currentFiring - 1] + basicII + extraII;
            }
            else //This is the first firing...
            {
                //...the harness may add extra time before the first firing...
                int extraIIFirstTI = 0;
                extraIIFirstTI += harnessIIExtra.MoreAccurate(v, repetitionsVector[v], currentFiring);
                minimumFiringTime = extraIIFirstTI;
            }

            //...however we need to ensure that sufficient tokens exist...
            int earliestFireTimeBasedOnTokenDelivery = v.EarliestFireStartTime(currentPhase, g, configurationIndex, tokensQueue, fixedCredit, implementationOptions);
            // If EarliestFireStartTime returned -1, the interval bound alone decides the firing
            // time.
            firingTime = Math.Max(minimumFiringTime, earliestFireTimeBasedOnTokenDelivery);

            //Dequeue tokens for the inputs
            foreach (IAnalysisEdge inputEdge in g.InEdges(v))
            {
                int executionTime = v.ExecutionTime(configurationIndex)[currentPhase];
                int numTokens = inputEdge.ConsumptionPhaseCount(configurationIndex)[currentPhase];
                int procTime = firingTime;
                // Tokens stamped later than the firing time make Dequeue throw, as does an input
                // holding fewer tokens than this phase consumes.
                tokensQueue[inputEdge].Dequeue(numTokens, procTime);
            }


            //Enqueue tokens for outputs
            foreach (IAnalysisEdge outputEdge in g.OutEdges(v))
            {
                int executionTime = v.ExecutionTime(configurationIndex)[currentPhase];
                int harnessDelay = harnessLatency[v];
                int fifoDelay = fifoLatency[outputEdge];
                int numTokens = outputEdge.ProductionPhaseCount(configurationIndex)[currentPhase];
                // Output tokens only become available once execution, harness latency and FIFO
                // latency have all elapsed after the firing starts.
                int procTime = firingTime + executionTime + harnessDelay + fifoDelay;
                var accessPattern = outputEdge.ProductionAccessPattern(configurationIndex);
                // When an access pattern exists, its token count replaces the phase production
                // count.
                if (accessPattern != null)
                {
                    tokensQueue[outputEdge].Enqueue(accessPattern, procTime);
                }
                else
                {
                    tokensQueue[outputEdge].Enqueue(numTokens, procTime);
                }
            }

            //Finally, record that the actor has fired...
            vertexStartTimes[v].Add(firingTime);
        }
    }
}
