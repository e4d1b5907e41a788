/*
 * Carries a scroll bar change: the old and new Range, the base action, the scroll action and the
 * orientation. NewValue is the only member with a setter, so a handler can replace it. The other
 * three values are fixed when the object is constructed.
 */
using System;

namespace NationalInstruments.UI.Internal
{
	internal class ScrollBarValueChangedEventArgs : ActionEventArgs
	{
		private Range oldValue;
		private Range newValue;
		private ScrollBarAction scrollAction;
		private ScrollBarOrientation scrollOrientation;
		
		public ScrollBarValueChangedEventArgs(Range oldValue, Range newValue, Action action, ScrollBarAction scrollAction, ScrollBarOrientation scrollOrientation):base(action)
		{
			this.oldValue = oldValue;
			this.newValue = newValue;
			this.scrollAction = scrollAction;
			this.scrollOrientation = scrollOrientation;
		}
		public Range OldValue
		{
			get
			{
				return this.oldValue;
			}
		}
		public Range NewValue
		{
			get
			{
				return this.newValue;
			}
			set
			{
				this.newValue = value;
			}
			
		}
		public ScrollBarAction ScrollAction
		{
			get
			{
				return this.scrollAction;
			}
		}
		
		public ScrollBarOrientation ScrollOrientation
		{
			get
			{
				return this.scrollOrientation;
			}
		}
	}
}
