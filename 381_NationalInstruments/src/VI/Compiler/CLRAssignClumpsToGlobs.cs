using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Compiler
{
	/// <summary>
	/// A partitioning algorithm whose goal is simply to reduce edge count.
	/// </summary>
	/// <remarks>
	/// The data structures grow dynamically because for .NET targets we are not
	/// <see cref="MemoryFlags.LimitedMemoryAvailable"/>.</remarks>
	public class CLRAssignClumpsToGlobs : IAssignClumpsToGlobs
	{
		public void AssignClumpsToGlobs(IList<Clump> diagramClumps)
		{
			// The state is reset on each call, so one instance can be reused across calls.
			this._fireCounts = new Dictionary<Clump, int>();
			this._readyClumps = new List<Clump>();
			// Each diagram is processed in turn and shares the same ready list and fire counts.
			foreach (Clump clump in diagramClumps)
				this.ProcessClumpsOfDiagram(clump.ClumpsOfDiagram);
		}

		private void ChooseSuccessor(Clump clump)
		{
			Clump chosenClump = null;
			double chosenClumpScore = double.MinValue;
			// Only clumps not yet owned may be chosen, so each clump is merged into at most one
			// owner.
			foreach (Clump candidateSuccessorClump in clump.DownstreamClumps.Where(c => c.Owner == null))
			{
				double candidateDownstreamClumpScore = this.GetDataSizeScore(clump, candidateSuccessorClump);
				candidateDownstreamClumpScore += this.GetConnectionScore(candidateSuccessorClump);

				// Ties keep the first candidate found. With no unowned candidates, nothing is
				// merged.
				if (candidateDownstreamClumpScore > chosenClumpScore)
				{
					chosenClumpScore = candidateDownstreamClumpScore;
					chosenClump = candidateSuccessorClump;
				}
			}
			if (chosenClump != null)
			{
				// the clump we are currently processing is responsible for merging the chosen clump into itself
				chosenClump.Owner = clump;
			}
		}

		/// <summary>
		/// Process a clump by taking it and its merged out clumps and fusing them into a glob
		/// then firing the clump so its downstream clumps may become ready
		/// </summary>
		private void ProcessClump(Clump clump)
		{
			this.ChooseSuccessor(clump);
			this.FireClump(clump);
		}

		private double GetConnectionScore(Clump clump)
		{
			// A tiny penalty per downstream link: 3 links give -0.003. It acts mostly as a
			// tiebreak, since any shared edge scores at least 1.
			return -.001 * clump.DownstreamClumps.Count;
		}

		/// <summary>
		/// Give the given candidate clump a positive score representing the benefit of fusing it with currentClump based on the data exchanged.
		/// accomplished by examining each shared edge and awarding points based on the rank of each input
		/// </summary>
		/// <param name="currentClump"> The clump that we are currently processing</param>
		/// <param name="candidate">The clump we are considering for merging</param>
		/// <returns> the score for merging these clumps</returns>
		private double GetDataSizeScore(Clump currentClump, Clump candidate)
		{
			double candidateDownstreamClumpScore = 0;
			// Each shared edge scores 25^rank: a scalar gives 1, a 1D array 25, and a 2D array
			// 625, so shared arrays dominate the choice.
			double dataShareRankConstant = 25;

			// calculate the value to merge it down one more level
			foreach (var perimeterTerminal in currentClump.PerimeterTerminals.Where(t => t.IsConnected &&
				candidate.PerimeterTerminals.Contains(t.ConnectedTerminal)))
			{
				int rank = 0;
				if (perimeterTerminal.DataType.IsArray())
					rank = perimeterTerminal.DataType.GetRank();

				candidateDownstreamClumpScore += Math.Pow(dataShareRankConstant, rank);
			}

			return candidateDownstreamClumpScore;
		}

		private void InitializeFireCounts(IList<Clump> clumpsOfDiagram)
		{
			foreach (Clump clump in clumpsOfDiagram)
			{
				// The count is the number of downstream clumps, yet FireClump decrements it when
				// walking upstream clumps, so the two sides of this relation have to stay
				// consistent.
				this._fireCounts[clump] = clump.DownstreamClumps.Count;
			}
		}

		/// <summary>
		/// Find the clump in readyClumps that has the highest per cent of a chance
		/// to be a starter clump
		/// </summary>
		private Clump PickClumpToProcess(IList<Clump> readyClumps)
		{
			double maximumPossibility = double.MinValue;
			Clump clumpToProcess = null;
			foreach (Clump clump in readyClumps)
			{
				double possibility = this.GetConnectionScore(clump);

				if (possibility > maximumPossibility)
				{
					maximumPossibility = possibility;
					clumpToProcess = clump;
				}

			}
			// Throws if the ready list is empty; the loop only calls this while the list has
			// entries.
			Verifier.VerifyValueIsNotNull(clumpToProcess, "clumpToProcess");
			return clumpToProcess;
		}
		/// <summary>
		/// Process a diagram by iterativley fusing and firing clumps until all clumps have been
		/// processed and all targetpoolboundarys assigned
		/// </summary>
		private void ProcessClumpsOfDiagram(IList<Clump> clumpsOfDiagram)
		{
			this.InitializeFireCounts(clumpsOfDiagram);

			// when initializing the diagram we don't know which clump will be the starter.  Start with the
			// first clump and process the diagram.  This diagram was built assuming that clumps were given super
			// nodes in the order they were discovered.  The chance is high that the first clump in the list will
			// be a base clump.  This gets us started off on a good foot.
			this.FireClump(clumpsOfDiagram[0]);

			// process clumps until all clumps have been processeds
			while (this._readyClumps.Count > 0)
			{
				Clump clump = this.PickClumpToProcess(this._readyClumps);

				// The clump is removed before it is processed, so it cannot be picked a second
				// time.
				this._readyClumps.Remove(clump);

				this.ProcessClump(clump);
			}
		}

		/// <summary>
		/// Fire a clump and add its downstream clumps to the ready set if they are ready to be processed
		/// </summary>
		/// <param name="clump">Clump to fire.</param>
		/// <remarks>
		/// This method happens after the fusion process because the fusion process examined the edges of the current
		/// clump.  If we removed this clump to the processed set before examining its edges it would corrupt
		/// the fusion process
		/// </remarks>
		private void FireClump(Clump clump)
		{
			// The loop variable is named downstream but walks UpstreamClumps. A clump becomes
			// ready once its count reaches 0, and it is added exactly once at that point.
			foreach (Clump downstreamClump in clump.UpstreamClumps)
			{
				this._fireCounts[downstreamClump]--;
				if (this._fireCounts[downstreamClump] == 0)
					this._readyClumps.Add(downstreamClump);
			}
		}

		Dictionary<Clump, int> _fireCounts;		// upstream clumps in the value and the number of upstream connections to be fired on the key
		List<Clump> _readyClumps;               // clumps ready for processing

	} // class CLRAssignClumpsToGlobs
} // namespace NationalInstruments.VI.Compiler
