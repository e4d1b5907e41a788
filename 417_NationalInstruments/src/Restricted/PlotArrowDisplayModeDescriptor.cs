using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// What a plot arrow display mode is, for its converter: its kind and, for a fixed mode, its arrow count
	/// (written new: declared nowhere in the tree; built like ScaleRangeFillStyleDescriptor).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PlotArrowDisplayModeDescriptor
	{
		private static PlotArrowDisplayModeDescriptor defaultDescriptor;
		private readonly PlotArrowDisplayModeType type;
		private int arrowCount;

		public PlotArrowDisplayModeDescriptor(PlotArrowDisplayModeType type)
		{
			this.type = type;
		}

		/// <summary>The descriptor of a mode that describes itself by no kind of its own: no arrows.</summary>
		public static PlotArrowDisplayModeDescriptor Default
		{
			get
			{
				if (defaultDescriptor == null)
				{
					defaultDescriptor = new PlotArrowDisplayModeDescriptor(PlotArrowDisplayModeType.None);
				}
				return defaultDescriptor;
			}
		}

		public PlotArrowDisplayModeType Type
		{
			get { return type; }
		}

		public int ArrowCount
		{
			get { return arrowCount; }
			set { arrowCount = value; }
		}
	}
}
