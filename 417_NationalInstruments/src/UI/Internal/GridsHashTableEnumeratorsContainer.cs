/*
 * Holds three parallel lists of enumerators for major, minor and custom grid divisions. They start
 * empty and are filled by GridDataStore, so the same index in each list comes from the same grid
 * container.
 */
using System.Collections;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Summary description for GridsHashTableEnumeratorsContainer
	/// </summary>
	internal class GridsHashTableEnumeratorsContainer
	{
		private ArrayList majorGridsEnumerators;
		private ArrayList minorGridsEnumerators;
		private ArrayList customGridsEnumerators;

		public GridsHashTableEnumeratorsContainer()
		{
			majorGridsEnumerators = new ArrayList();
			minorGridsEnumerators = new ArrayList();
			customGridsEnumerators = new ArrayList();
		}
		
		public ArrayList MajorGridsEnumerators
		{
			get
			{
				return majorGridsEnumerators;
			}
		}

		public ArrayList MinorGridsEnumerators
		{
			get
			{
				return minorGridsEnumerators;
			}
		}

		public ArrayList CustomGridsEnumerators
		{
			get
			{
				return customGridsEnumerators;
			}
		}
	}
}
