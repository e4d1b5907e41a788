/*
 * Holds a list and a start and end rectangle supplied at construction and exposes them through
 * getters only; the list reference is kept as passed, so later changes to that list show through
 * List.
 */
using System.Collections;
using System.Drawing;

namespace NationalInstruments.UI.Internal
{
	internal class InteractionStackEntry
	{
		private IList list;
		private RectangleF startBounds;
		private RectangleF endBounds;
		public IList List
		{
			get
			{
				return list;
			}
		}
		public RectangleF StartBounds
		{
			get
			{
				return startBounds;
			}
		}
		public RectangleF EndBounds
		{
			get
			{
				return endBounds;
			}
		}
		public InteractionStackEntry(IList list, RectangleF startBounds, RectangleF endBounds)
		{
			this.list = list;
			this.startBounds = startBounds;
			this.endBounds = endBounds;
		}
	}
}
