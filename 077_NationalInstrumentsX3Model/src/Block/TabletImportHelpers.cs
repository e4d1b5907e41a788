/*
 * Finds programs whose Description marks them as tablet imports and processes each inside its own
 * non-user transaction. The transaction resets the marker to the default description, cleans up
 * each wire that is not snapped, then commits.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Model.Wiring;
using NationalInstruments.X3.Shared;



namespace NationalInstruments.X3.Model.Block
{
	public static class TabletImportHelpers
	{
		private static bool IsTabletImport(VirtualInstrument vi)
		{
			return vi.Description == "TabletImport";
		}

		public static void CleanupTabletImportPrograms(IEnumerable<VirtualInstrument> vis)
		{
			foreach (VirtualInstrument vi in vis)
			{
				if (IsTabletImport(vi))
				{
					using (IActiveTransaction transaction = vi.TransactionManager.BeginTransaction("Cleanup Wires", TransactionPurpose.NonUser))
					{
						// Clearing the marker means a later call skips this program.
						vi.Description = VirtualInstrument.DefaultDescription;

						foreach (var wire in vi.BlockDiagram.GetDescendantsBreadthFirst(null).OfType<Wire>())
						{
							if (!X3WireHelper.IsWireSnapped(wire))
							{
								wire.GetWiringBehavior().CleanUpWire(wire);
							}
						}

						transaction.Commit();
					}
				}
			}
		}
	}
}
