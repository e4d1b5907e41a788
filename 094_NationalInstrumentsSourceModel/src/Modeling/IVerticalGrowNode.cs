using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A <see cref="ConfigurableTerminalNode"/> that can be manipulated to allow for
	/// allocation of unwired terminals.
	/// </summary>
	public interface IVerticalGrowNode
	{
		/// <summary>
		/// Gets or sets the number of vertical chunks in this node.
		/// </summary>
		/// <value>The vertical chunk count.</value>
		int VerticalChunkCount { get; set; }
		
		/// <summary>
		/// Gets the fixed terminal count.
		/// </summary>
		/// <value>The fixed terminal count.</value>
		int FixedTerminalCount { get; }
		
		/// <summary>
		/// Gets the terminals per vertical chunk.
		/// </summary>
		/// <value>The terminals per vertical chunk.</value>
		int TerminalsPerVerticalChunk { get; }

		/// <summary>
		/// Creates the one chunk of terminals vertical.
		/// </summary>
		/// <param name="newTerminals">The new terminals.</param>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "TODO")]
		void CreateOneChunkOfTerminalsVertical(ref List<WireableTerminal> newTerminals);

		/// <summary>
		/// Gets the min number of chunks.
		/// </summary>
		/// <value>The min number of chunks.</value>
		int MinVerticalChunkCount { get; }
	}
}
