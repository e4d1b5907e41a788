using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.FIFOHandling;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;


namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{

    public static class BufferSizingHelpers
    {
        /// <summary>
        /// A smaller iteration period means higher throughput. The strictest constraint is taken,
        /// then raised to the graph's lower bound. Example: with a bound of 120 and constraints of
        /// 100 and 150, the result is 120.
        /// </summary>
        public static int DetermineTargetIterationPeriod(this IAnalysisGraph analysisGraph, int configurationIndex, IDictionary<IAnalysisEdge, int> throughputConstraints, int targetClockFrequency, IDictionary<IAnalysisVertex, int> repetitionsVector, ImplementationOptions implementationOptions)
        {
            // Determine the iteration period based on the lower bound, and target system frequency or target throughput (using whichever is most conservative)
            int lowerBoundIterationPeriod = MinimumInitiationInterval.LowerBound(analysisGraph, configurationIndex, repetitionsVector, implementationOptions);

            // Compute the iteration period corresponding to each throughput constraint
            IDictionary<IAnalysisEdge, int> phase2IterationPeriods = throughputConstraints.TranslateToIterationPeriods(targetClockFrequency, repetitionsVector, configurationIndex);

            // Take the smallest iteration period that corresponds to a set of throughput constraints.
            var constraintIterationPeriod = phase2IterationPeriods.Values.Min(lowerBoundIterationPeriod);
            if (constraintIterationPeriod < lowerBoundIterationPeriod)
            {
                foreach (var pair in phase2IterationPeriods)
                {
                    var edge = pair.Key;
                    var iterationPeriod = pair.Value;

                    var throughput = throughputConstraints[edge];
                    if (iterationPeriod < lowerBoundIterationPeriod)
                    {
                        edge.IterationPeriodToThroughput(lowerBoundIterationPeriod, targetClockFrequency, repetitionsVector, configurationIndex);
                    }
                }
            }


            // Target the most conservative (largest iteration period, thus lowest throughput) that satisfies constraints for every actor
            constraintIterationPeriod = Math.Max(constraintIterationPeriod, lowerBoundIterationPeriod);
            return constraintIterationPeriod;
        }

        /// <summary>
        /// Example: depths of 4 and 6 on either side of a delay actor both become 10. Running this
        /// twice sums again, so it must run only once per depth set.
        /// </summary>
        public static void FixDepthAroundDelayActors(this IDictionary<IAnalysisEdge, int> depths, IAnalysisGraph analysisGraph)
        {
            // Identify FP pipeline stages.
            var delayActors = analysisGraph.Vertices.Where(v => v.IsDelayActor(analysisGraph));

            // The input and output edges of each delay actor get the same, summed depth.
            foreach (IAnalysisVertex delayAct in delayActors)
            {
                // We assume that there is just one incoming and OUtgoing edge of these delay vertices.
                IAnalysisEdge inputEdge = analysisGraph.InEdge(delayAct, 0);
                // Only the first input and output edge are read. A delay actor without one of them
                // fails here.
                IAnalysisEdge outputEdge = analysisGraph.OutEdge(delayAct, 0);

                // Sum the depth values if our initial estimates are different on the input and output edges of the DLY vertex.
                int joinDepth = depths[inputEdge] + depths[outputEdge];

                depths[inputEdge] = joinDepth;
                depths[outputEdge] = joinDepth;
            }
        }

        public static void EqualizedFixedCreditAroundDelayActors(this IDictionary<IAnalysisEdge, int> fixedCredits, IAnalysisGraph analysisGraph)
        {
            // To correctly handle INIT and DLY: if the input/output FIFOs of the actor don't have the same fixed credits, the model will deadlock as soon as there is no token sent around the loop. To fix this, the credits of the in and out FIFO of INIT and DLY actors are equalized to the greater of the 2 credits.

            // Identify FP pipeline stages.
            var delayActors = analysisGraph.Vertices.Where(v => v.IsDelayActor(analysisGraph));

            foreach (IAnalysisVertex delayAct in delayActors)
            {
                IAnalysisEdge inputEdge = analysisGraph.InEdge(delayAct, 0);
                IAnalysisEdge outputEdge = analysisGraph.OutEdge(delayAct, 0);

                // Taking the maximum is idempotent, so repeated calls leave the credits unchanged.
                int maxCredit = Math.Max(fixedCredits[inputEdge], fixedCredits[outputEdge]);

                fixedCredits[inputEdge] = maxCredit;
                fixedCredits[outputEdge] = maxCredit;

            }
        }

        /// <summary>
        /// Adjusts the depth of each edge for the implementation style, the harness latency and the FIFO latency.
        /// </summary>
        /// <param name="depths"></param>
        /// <param name="implementationOptions"></param>
        public static void UpdateForImplementationOptions(this IDictionary<IAnalysisEdge, int> depths, ImplementationOptions implementationOptions, IDictionary<IAnalysisEdge, int> fixedCredits, IAnalysisGraph analysisGraph)
        {
            IHarnessLatency harnessLatency = HarnessLatency.Get(implementationOptions);
            // Adds one tick of depth per edge when harness latency is considered.
            int adjustHarnessExecutionTime = implementationOptions.ConsiderHarnessLatency ? 1 : 0;
            foreach (IAnalysisEdge edge in analysisGraph.Edges)
            {
                // Update for the implementationstyle
                int fixedCredit = (implementationOptions.Style == ImplementationStyle.FixedCredit) ? fixedCredits[edge] : 0;
                int depth = 0;
                if (implementationOptions.Style == ImplementationStyle.FixedCredit)
                {
                    int maxProduction = 0;
                    for (int c = 0; c < analysisGraph.ConfigurationCount; ++c)
                    {
                        maxProduction = Math.Max(maxProduction, edge.ProductionPhaseCount(c).Max());
                    }

                    // The credit already covers the largest production of any configuration.
                    // Example: depth 8, credit 5 and maximum production 3 give 10.
                    depth = depths[edge] + fixedCredit - maxProduction;
                }
                else
                {
                    depth = depths[edge] + harnessLatency[edge.Source] + adjustHarnessExecutionTime;
                }

                // update for FIFOlatency    
                if (implementationOptions.ConsiderFIFOLatency)
                {
                    depth = FIFOHelpers.CoerceFIFODepth(edge.DataType, depth, fixedCredit);
                }

                // Assign the updated depth for this edge
                depths[edge] = depth;
            }
        }

        /// <summary>
        /// Compute a dictionary of "fixed credits", which represent the a conservative estimate of the number of tokens that will 
        /// be in the buffer, at steady state.  
        /// For the "Fixed Credits" Implementation, these estimates of fixed credits are used in the feedback loop, 
        /// to prevent artificial dealock where the value of the token in the loop is not known.  
        /// </summary>
        /// <param name="analysisGraph"></param>
        /// <param name="implementationOptions"></param>
        /// <returns></returns>
        public static IDictionary<IAnalysisEdge, int> ComputeFixedCredits(this IAnalysisGraph analysisGraph, ImplementationOptions implementationOptions)
        {
            // One credit per edge, taken as the worst case over all configurations.
            Dictionary<IAnalysisEdge, int> fixedCredits = new Dictionary<IAnalysisEdge, int>();
            IHarnessLatency harnessLatency = HarnessLatency.Get(implementationOptions);
            int adjustHarnessExecutionTime = implementationOptions.ConsiderHarnessLatency ? 1 : 0;
            foreach (IAnalysisEdge edge in analysisGraph.Edges)
            {
                int fixedCredit = 0;
                for (int c = 0; c < analysisGraph.ConfigurationCount; ++c)
                {
                    int cfc = edge.ComputeFixedCredit(c, adjustHarnessExecutionTime + harnessLatency[edge.Source]);
                    fixedCredit = Math.Max(fixedCredit, cfc);
                }
                // No credit is ever below 3.
                fixedCredit = Math.Max(fixedCredit, 3);
                fixedCredits[edge] = fixedCredit;
            }

            // The credits around in and out FIFO of INIT and DLY actors have to be equalized.
            EqualizedFixedCreditAroundDelayActors(fixedCredits, analysisGraph);
            return fixedCredits;
        }
        /// <summary>
        /// Compute's the fixed credit for the passed edge.  Fixed Credits are an estimate of the number of tokens that will be present in 
        /// the buffer at steady state.  
        /// </summary>
        /// <param name="edge"></param>
        /// <param name="configurationIndex"></param>
        /// <param name="harnessExecutionTime"></param>
        /// <returns></returns>
        private static int ComputeFixedCredit(this IAnalysisEdge edge, int configurationIndex, int harnessExecutionTime)
        {
            //We assume worst case for ET, IntI, and Production Count.
            int executionTime = edge.Source.ExecutionTime(configurationIndex).Max() + harnessExecutionTime;
            // The interval is clamped to 1 so that a zero interval passes the check below. A zero
            // execution time with no harness time still throws.
            int initiationInterval = Math.Max(1, edge.Source.InitiationInterval(configurationIndex).Min());
            int prodStartVal = edge.ProductionPhaseCount(configurationIndex).Max();
            return ComputeFixedCredit(executionTime, initiationInterval, prodStartVal);
        }

        /// <summary>
        /// Credit for one edge from the worst-case execution time, initiation interval and
        /// production count.
        /// </summary>
        public static int ComputeFixedCredit(int executionTime, int initiationInterval, int productionCount)
        {
            if (executionTime <= 0)
            {
                throw new ArgumentOutOfRangeException("executionTime", executionTime, "Execution time is a strictly positive value");
            }
            if (initiationInterval <= 0)
            {
                throw new ArgumentOutOfRangeException("initiationInterval", initiationInterval, "Initiation interval is a strictly positive value");
            }

            int fixedCredit;
            if (executionTime > initiationInterval)
            {
                // We assume worst case, so Max and ceiling
                int overlapRate = (int)Math.Ceiling((double)executionTime / initiationInterval);
                //The fixed credits are sufficient to account for ET, IntI, and Production Count
                fixedCredit = Math.Min(productionCount * overlapRate, executionTime - initiationInterval + productionCount);
            }
            else
            {
                //Sufficient to just account for ET == IntI and Production count.
                fixedCredit = (productionCount);
            }
            return fixedCredit;
        }
    }
}
