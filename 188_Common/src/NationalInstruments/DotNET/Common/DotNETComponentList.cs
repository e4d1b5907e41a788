/*
 * Wraps an ordered Collection of DotNETComponent; each constructor and AddRange append the given
 * components one at a time, keeping their order and any duplicates.
 */
using System.Collections.ObjectModel;

namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// A list of .NET components.
	/// </summary>
	public class DotNETComponentList : Collection<DotNETComponent>
	{
		public DotNETComponentList()
		{
		}

		public DotNETComponentList(DotNETComponent component)
		{
			Add(component);
		}

		/// <summary>
		/// A null array throws when the loop reads it, so no list is made.
		/// </summary>
		public DotNETComponentList(DotNETComponent[] components)
		{
			foreach (DotNETComponent component in components)
			{
				Add(component);
			}
		}

		public void AddRange(DotNETComponentList components)
		{
			foreach (DotNETComponent component in components)
			{
				Add(component);
			}
		}
	}
}
