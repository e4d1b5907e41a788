using System.ComponentModel;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// What a shape style is, for its converter: its kind and, for an arc or a line, its arc or angle (written new:
	/// declared nowhere in the tree; built like ScaleRangeFillStyleDescriptor, with the members the shape styles
	/// and their converter use).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ShapeStyleDescriptor
	{
		private static ShapeStyleDescriptor defaultDescriptor;
		private readonly ShapeStyleType type;
		private Arc arc;
		private float angle;

		public ShapeStyleDescriptor(ShapeStyleType type)
		{
			this.type = type;
		}

		/// <summary>The descriptor of a style that describes itself by no kind of its own: a None style.</summary>
		public static ShapeStyleDescriptor Default
		{
			get
			{
				if (defaultDescriptor == null)
				{
					defaultDescriptor = new ShapeStyleDescriptor(ShapeStyleType.None);
				}
				return defaultDescriptor;
			}
		}

		public ShapeStyleType Type
		{
			get { return type; }
		}

		public Arc Arc
		{
			get { return arc; }
			set { arc = value; }
		}

		public float Angle
		{
			get { return angle; }
			set { angle = value; }
		}
	}
}
