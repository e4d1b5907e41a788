using System.Runtime.CompilerServices;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Automation.Peers;

/// <summary>Provides <see cref="AutomationPeer" /> support for the <see cref="PopupButton" /> class.</summary>
public class PopupButtonAutomationPeer : ButtonAutomationPeer, IExpandCollapseProvider
{
	/// <summary>Initializes a new instance of the <see cref="PopupButtonAutomationPeer" /> class.</summary>
	/// <param name="owner">The control instance.</param>
	public PopupButtonAutomationPeer(PopupButton owner) : base(owner)
	{
	}

	/// <summary>Called for every <see cref="PopupButton" /> instance to raise the <see cref="AutomationPeer" />
	/// expand/collapse events.</summary>
	/// <param name="oldValue">The old value for the <see cref="PopupButton.IsPopupOpen" /> property.</param>
	/// <param name="newValue">The new value for the <see cref="PopupButton.IsPopupOpen" /> property.</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void RaiseExpandCollapseAutomationEvent(bool oldValue, bool newValue)
	{
		// Clients are notified only on a real change. Each bool maps true to Expanded and false to
		// Collapsed.
		if (oldValue != newValue)
			RaisePropertyChangedEvent(ExpandCollapsePatternIdentifiers.ExpandCollapseStateProperty,
				oldValue ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed,
				newValue ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed);
	}

	/// <summary>Gets the automation control type for the targeted <see cref="PopupButton" />.</summary>
	/// <returns>The <see cref="System.Windows.Automation.Peers.AutomationControlType" /> for the element.</returns>
	protected override AutomationControlType GetAutomationControlTypeCore()
	{
		var owner = (PopupButton)Owner;
		// Only ButtonAndPopup is reported as a split button. Every other mode keeps the base
		// button type.
		return owner.DisplayMode switch
		{
			PopupButtonDisplayMode.ButtonAndPopup => AutomationControlType.SplitButton,
			_ => base.GetAutomationControlTypeCore(),
		};
	}

	/// <summary>Gets the name of the class that is associated with the targeted <see cref="PopupButton" />.</summary>
	/// <returns>The name of the class that is associated with the targeted element.</returns>
	protected override string GetClassNameCore()
	{
		return Owner.GetType().Name;
	}

	/// <summary>If the specified pattern is supported, returns the <see cref="Button" /> or <see cref="PopupButton" />
	/// automation peer; otherwise, null.</summary>
	/// <param name="patternInterface">A value of the enumeration.</param>
	/// <returns>The requested pattern, or null if the pattern is not supported.</returns>
	public override object GetPattern(PatternInterface patternInterface)
	{
		// Invoke is offered unless the mode is PopupOnly, and ExpandCollapse unless it is
		// ButtonOnly, so ButtonAndPopup offers both. Any other pattern returns null rather than
		// falling back to the base peer.
		if (patternInterface == PatternInterface.Invoke)
		{
			var owner = (PopupButton)Owner;
			if (owner.DisplayMode != PopupButtonDisplayMode.PopupOnly)
				return this;
		}
		else if (PatternInterface.ExpandCollapse == patternInterface)
		{
			var owner = (PopupButton)Owner;
			if (owner.DisplayMode != PopupButtonDisplayMode.ButtonOnly)
				return this;
		}

		return null;
	}

	/// <summary>
	/// Collapse and Expand set IsPopupOpen without checking DisplayMode.
	/// </summary>
	void IExpandCollapseProvider.Collapse()
	{
		((PopupButton)Owner).IsPopupOpen = false;
	}

	void IExpandCollapseProvider.Expand()
	{
		((PopupButton)Owner).IsPopupOpen = true;
	}

	ExpandCollapseState IExpandCollapseProvider.ExpandCollapseState
	{
		get
		{
			var owner = (PopupButton)Owner;
			// ButtonOnly reports LeafNode, matching GetPattern, which withholds ExpandCollapse in
			// that mode.
			if (owner.DisplayMode != PopupButtonDisplayMode.ButtonOnly)
				return (owner.IsPopupOpen) ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;

			return ExpandCollapseState.LeafNode;
		}
	}
}
