using System;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.VSDesigner.UI
{
	/// <summary>
	/// A tree view that tells which part of a node a point is on, and where a check box stands beside a node's text at
	/// normal and large font sizes (for views that draw check boxes of their own).
	/// </summary>
	public class TreeViewEx : TreeView
	{
		/// <summary>
		/// The parts of a node that a point can be on (the tree view's TVHT_ values).
		/// </summary>
		[Flags]
		public enum HitTestFlags
		{
			NoWhere = 0x0001,
			OnItemIcon = 0x0002,
			OnItemLabel = 0x0004,
			OnItemIndent = 0x0008,
			OnItemButton = 0x0010,
			OnItemRight = 0x0020,
			OnItemStateIcon = 0x0040,
		}

		/// <summary>
		/// The screen's font sizes, in logical pixels per inch.
		/// </summary>
		public enum FontSizes
		{
			Normal = 96,
			Large = 120,
		}

		/// <summary>
		/// How far a check box's edges stand from the node's bounds.
		/// </summary>
		public struct Offsets
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;

			public Offsets(int left, int top, int right, int bottom)
			{
				Left = left;
				Top = top;
				Right = right;
				Bottom = bottom;
			}
		}

		protected static readonly Offsets NormalFontOffsets = new Offsets(3, 1, -3, 1);
		protected static readonly Offsets LargeFontOffsets = new Offsets(4, 1, -4, 1);
		protected static readonly Size NormalFontCheckBoxSize = new Size(13, 13);
		protected static readonly Size LargeFontCheckBoxSize = new Size(16, 16);

		/// <summary>
		/// The node at the point, and the part of it the point is on.
		/// </summary>
		public TreeNode HitTest(Point point, ref HitTestFlags flags)
		{
			TreeViewHitTestInfo info = HitTest(point);
			switch (info.Location)
			{
				case TreeViewHitTestLocations.Image:
					flags = HitTestFlags.OnItemIcon;
					break;
				case TreeViewHitTestLocations.Label:
					flags = HitTestFlags.OnItemLabel;
					break;
				case TreeViewHitTestLocations.StateImage:
					flags = HitTestFlags.OnItemStateIcon;
					break;
				case TreeViewHitTestLocations.Indent:
					flags = HitTestFlags.OnItemIndent;
					break;
				case TreeViewHitTestLocations.PlusMinus:
					flags = HitTestFlags.OnItemButton;
					break;
				case TreeViewHitTestLocations.RightOfLabel:
					flags = HitTestFlags.OnItemRight;
					break;
				default:
					flags = HitTestFlags.NoWhere;
					break;
			}
			return info.Node;
		}
	}
}
