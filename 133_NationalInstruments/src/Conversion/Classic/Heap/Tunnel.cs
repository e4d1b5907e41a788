/*
 * Treats a tunnel's terminal list as inner terminals followed by one outer terminal. With three
 * terminals, OuterTerminal is index 2 and GetInnerTerminal accepts 0 and 1.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Conversion.Classic.Heap
{
	public class Tunnel : BlockDiagramController, ITunnel, IPositionedObject, IBasicObject
	{
		public Terminal OuterTerminal
		{
			get
			{
				// An empty terminal list gives null rather than an index exception.
				return (this.Terminals.Count != 0) ? this.Terminals[this.Terminals.Count - 1] : null;
			}
		}

		public Terminal GetInnerTerminal(int index)
		{
			// Out-of-range indexes, including the outer terminal's own index, return null.
			return (index >= 0 && index < this.Terminals.Count - 1) ? this.Terminals[index] : null;
		}

		/// <summary>
		/// The empty override means replacing a tunnel with a placeholder does nothing.
		/// </summary>
		protected override void ReplaceWithPlaceholder(BasicObjectConversionContext context, string originalName, ConversionMessage replacementMessage)
		{
		}
	}
}
