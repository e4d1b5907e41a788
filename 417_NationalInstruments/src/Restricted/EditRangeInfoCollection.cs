using System;
using System.Collections;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The editable range labels (minimum and maximum) of a scale, as laid out at the last draw (written new:
	/// declared nowhere in the tree; the members are those its users call).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class EditRangeInfoCollection : CollectionBase
	{
		public EditRangeInfo this[int index]
		{
			get { return (EditRangeInfo)List[index]; }
		}

		public int Add(EditRangeInfo info)
		{
			return List.Add(info);
		}

		/// <summary>Adds every item of another collection.</summary>
		public void AddRange(EditRangeInfoCollection infos)
		{
			if (infos == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("infos");
			}
			foreach (EditRangeInfo info in infos)
			{
				Add(info);
			}
		}
	}
}
