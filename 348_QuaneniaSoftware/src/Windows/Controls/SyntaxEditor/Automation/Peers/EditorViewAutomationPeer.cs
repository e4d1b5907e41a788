using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Automation.Peers {
	/// <summary>
	/// Exposes <see cref="EditorView"/> types to Microsoft UI Automation.
	/// </summary>
	public class EditorViewAutomationPeer : FrameworkElementAutomationPeer, IScrollProvider {

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorViewAutomationPeer"/> type.
		/// </summary>
		/// <param name="owner">An <see cref="EditorView"/> instance.</param>
		public EditorViewAutomationPeer(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorView owner) : base((FrameworkElement) owner) {}
		
		/// <summary>
		/// Percent and view-size values are always reported as 0 while both scrollable flags are
		/// true, so clients can only scroll by steps through Scroll.
		/// </summary>
		double IScrollProvider.HorizontalScrollPercent {
			get { return 0;  }
		}
		
		double IScrollProvider.HorizontalViewSize {
			get { return 0;  }
		}
		
		bool IScrollProvider.HorizontallyScrollable {
			get { return true; }
		}
		
		/// <summary>
		/// Maps each UI Automation step to an owner scroll call. ScrollAmount.NoAmount matches no
		/// case, so that axis is left where it is.
		/// </summary>
		void IScrollProvider.Scroll(ScrollAmount horizontalAmount, ScrollAmount verticalAmount) {
			QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorView owner = (QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorView) this.Owner;
			// Horizontal scrolling has no page step, so large and small amounts both make one
			// ScrollLeft or ScrollRight call.
			switch (horizontalAmount) {
				case ScrollAmount.LargeDecrement:
					owner.ScrollLeft();
					break;
				case ScrollAmount.LargeIncrement:
					owner.ScrollRight();
					break;
				case ScrollAmount.SmallDecrement:
					owner.ScrollLeft();
					break;
				case ScrollAmount.SmallIncrement:
					owner.ScrollRight();
					break;
			}

			// Vertical large amounts scroll a page, and small amounts scroll one step.
			switch (verticalAmount) {
				case ScrollAmount.LargeDecrement:
					owner.ScrollPageUp();
					break;
				case ScrollAmount.LargeIncrement:
					owner.ScrollPageDown();
					break;
				case ScrollAmount.SmallDecrement:
					owner.ScrollUp();
					break;
				case ScrollAmount.SmallIncrement:
					owner.ScrollDown();
					break;
			}
		}
		
		/// <summary>
		/// Scrolling to a percent is not offered. Clients must use Scroll instead, and the percent
		/// queries above always return 0.
		/// </summary>
		void IScrollProvider.SetScrollPercent(double horizontalPercent, double verticalPercent) {
			throw new InvalidOperationException();
		}
		
		double IScrollProvider.VerticalScrollPercent {
			get { return 0;  }
		}

		double IScrollProvider.VerticalViewSize {
			get { return 0;  }
		}

		bool IScrollProvider.VerticallyScrollable {
			get { return true; }
		}

		/// <summary>
		/// Returns the control type for the element that is associated with the UI Automation peer.
		/// </summary>
		/// <returns>The control type for the element that is associated with the UI Automation peer.</returns>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.Custom;
		}
		
		/// <summary>
		/// Gets the name of the class for the owner element that is associated with the <see cref="FrameworkElementAutomationPeer"/> instance.
		/// </summary>
		/// <returns>A string that contains the English version of the owner's class name (such as "button").</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}
		
		/// <summary>
		/// Returns the object that supports the specified control pattern of the element that is associated with this instance of <see cref="EditorViewAutomationPeer"/> type.
		/// </summary>
		/// <param name="patternInterface">An enumeration value.</param>
		/// <returns>The object that supports the specified pattern, or null if unsupported.</returns>
		public override object GetPattern(PatternInterface patternInterface) {
			// Only the Scroll pattern is exposed, and this peer provides it itself.
			if (PatternInterface.Scroll == patternInterface)
				return this;
			return null;
		}
	}
}
