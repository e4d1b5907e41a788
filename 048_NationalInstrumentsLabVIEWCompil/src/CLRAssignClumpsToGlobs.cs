/*
 * Groups each diagram's clumps by setting clump Owners. It walks the clump graph backward from the
 * first clump of a diagram, and each clump it processes claims one unowned downstream clump as its
 * successor. A clump becomes ready once all of its downstream clumps have fired, which is tracked
 * by a countdown per clump in _fireCounts; ready clumps wait in _readyClumps. Among the ready
 * clumps, the one with the fewest downstream connections runs first. Successors are chosen by
 * weighted shared data with a small penalty for fan-out, and both collections are rebuilt on each
 * AssignClumpsToGlobs call and shared by every diagram it processes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.Compiler
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification="TODO")]
    internal class CLRAssignClumpsToGlobs : IAssignClumpsToGlobs
    {
        public void AssignClumpsToGlobs(IList<Clump> diagramClumps)
        {
            // Reset on each call so counts and ready clumps from a previous call do not carry
            // over.
            _fireCounts = new Dictionary<Clump, int>();
            _readyClumps = new List<Clump>();

            //Ignore the clumps from sub-diagrams
            foreach (var clump in diagramClumps)
            {
                ProcessClumpsOfDiagram(clump.ClumpsOfDiagram);
            }
        }
        private void ChooseSuccessor(Clump clump)
        {
            Clump bestCandidate = null;
            // Starting at MinValue means any unowned downstream clump is chosen, even one that
            // shares no data and scores below zero.
            double bestCandidateScore = double.MinValue;

            foreach (Clump candidate in clump.DownstreamClumps.Where(c => c.Owner == null))
            {
                //We want the most relative data shared, with a bias against having many downstream clumps
                double score = GetDataSizeScore(clump, candidate);
                score += GetConnectionScore(candidate);

                // Strict comparison keeps the earliest candidate when scores tie.
                if (score > bestCandidateScore)
                {
                    bestCandidateScore = score;
                    bestCandidate = candidate;
                }
            }

            if (bestCandidate != null)
            {
                bestCandidate.Owner = clump;
            }
        }
        private void ProcessClump(Clump clump)
        {
            ChooseSuccessor(clump);
            FireClump(clump);
        }
        /// <summary>
        /// The penalty is tiny, so 3 downstream clumps give -0.003, and it mostly decides only
        /// between candidates with equal data scores.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private double GetConnectionScore(Clump clump)
        {
            //Candidates score lower is they have many connections.
            return -0.001 * clump.DownstreamClumps.Count;
        }
        /// <summary>
        /// Each connected terminal shared with the candidate adds 25 raised to its array rank: a
        /// scalar adds 1, a 1D array 25, a 2D array 625, so one scalar plus one 2D array scores
        /// 626.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private double GetDataSizeScore(Clump currentClump, Clump candidate)
        {
            double score = 0;
            double weight = 25;
            IEnumerable<Terminal> candidateTerminals = currentClump.PerimeterTerminals.Where(t => t.IsConnected && candidate.PerimeterTerminals.Contains(t.ConnectedTerminal));
             
            foreach (Terminal term in candidateTerminals)
            {
                int dims = 0;

                //compare the rank of the data without looking at the length of each array dim
                if (term.DataType.IsArray)
                {
                    dims = term.DataType.GetArrayRank();
                }

                score += System.Math.Pow(weight, dims);
            }
            return score;
        }
        private void InitializeFireCounts(IList<Clump> clumpsOfDiagram)
        {
            foreach (Clump clump in clumpsOfDiagram)
            {
                // A clump's countdown starts at its number of downstream clumps and reaches zero
                // when all of them have fired.
                _fireCounts[clump] = clump.DownstreamClumps.Count;
            }
        }
        private Clump PickClumpToProcess(IList<Clump> readyClumps)
        {
            Clump clumpToProcess = null;
            double score = double.MinValue;
            foreach (Clump clump in readyClumps)
            {
                //Clumps with the fewest connections will score highest.
                double clumpScore = GetConnectionScore(clump);
                // Ties keep the earliest ready clump in list order.
                if (clumpScore > score)
                {
                    score = clumpScore;
                    clumpToProcess = clump;
                }
            }
            Verifier.VerifyValueIsNotNull(clumpToProcess, "clumpToProcess");
            return clumpToProcess;
        }
        private void ProcessClumpsOfDiagram(IList<Clump> clumpsOfDiagram)
        {
            InitializeFireCounts(clumpsOfDiagram);

            // Firing the first clump seeds the walk, so the list must hold at least one clump;
            // processing then moves upstream from it.
            FireClump(clumpsOfDiagram[0]);

            while (_readyClumps.Count > 0)
            {
                Clump clump = PickClumpToProcess(_readyClumps);
                // Removed before processing so the ready list holds only clumps still waiting.
                _readyClumps.Remove(clump);

                ProcessClump(clump);
            }
        }
        private void FireClump(Clump clump)
        {
            foreach (Clump upstreamClump in clump.UpstreamClumps)
            {
                // Every upstream clump needs a count entry from InitializeFireCounts, or the
                // dictionary indexer throws KeyNotFoundException.
                _fireCounts[upstreamClump]--;

                if (_fireCounts[upstreamClump] == 0)
                {
                    _readyClumps.Add(upstreamClump);
                }
            }
        }

        private Dictionary<Clump, int> _fireCounts;
        private List<Clump> _readyClumps;
    }
}
