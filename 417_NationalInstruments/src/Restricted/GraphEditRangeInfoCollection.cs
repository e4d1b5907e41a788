using System;
using System.Collections;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The editable range labels of a graph's axes and color scales, as laid out at the last draw (written new:
	/// declared nowhere in the tree; the members are those its users call).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class GraphEditRangeInfoCollection : CollectionBase
	{
		public GraphEditRangeInfo this[int index]
		{
			get { return (GraphEditRangeInfo)List[index]; }
		}

		public int Add(GraphEditRangeInfo info)
		{
			return List.Add(info);
		}

		/// <summary>Adds every item of another collection.</summary>
		public void AddRange(GraphEditRangeInfoCollection infos)
		{
			if (infos == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("infos");
			}
			foreach (GraphEditRangeInfo info in infos)
			{
				Add(info);
			}
		}
	}
}
