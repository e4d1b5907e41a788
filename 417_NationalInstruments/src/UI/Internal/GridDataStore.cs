/*
 * Keeps an ordered list of ValueTableContainer objects and, on request, produces a
 * GridsHashTableEnumeratorsContainer with fresh enumerators over each container's major, minor and
 * custom division tables.
 */
using System.Collections;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Summary description for GridDataStore
	/// </summary>
	internal class GridDataStore
	{
		private ArrayList gridsContainerArrayList;

		public GridDataStore()
		{
			gridsContainerArrayList = new ArrayList();
		}

		public void Add(ValueTableContainer gridsContainer)
		{
			gridsContainerArrayList.Add(gridsContainer);
		}

		public void Clear()
		{
			gridsContainerArrayList.Clear();
		}

		public GridsHashTableEnumeratorsContainer  GetGridsHashTableEnumeratorsContainer()
		{
			GridsHashTableEnumeratorsContainer gridsHashTableEnumeratorsContainer
				= new GridsHashTableEnumeratorsContainer();

			// Containers are visited in insertion order, adding one enumerator per list each time,
			// so index i in all three lists comes from the i-th container. An empty store yields
			// three empty lists.
			for(int i=0; i < gridsContainerArrayList.Count; i++)
			{
				ValueTableContainer gridsContainer = gridsContainerArrayList[i] as ValueTableContainer;

				gridsHashTableEnumeratorsContainer.MajorGridsEnumerators.Add(
					gridsContainer.MajorDivisionsHashTable.GetEnumerator());
				gridsHashTableEnumeratorsContainer.MinorGridsEnumerators.Add(
					gridsContainer.MinorDivisionsHashTable.GetEnumerator());
				gridsHashTableEnumeratorsContainer.CustomGridsEnumerators.Add(
					gridsContainer.CustomDivisionsHashTable.GetEnumerator());
			}
			return gridsHashTableEnumeratorsContainer;
		}
	}
}
