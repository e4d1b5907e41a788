using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.Automation.Peers;

/// <summary>Provides <see cref="AutomationPeer" /> support for the
/// <see cref="Primitives.AutomationContentControl" /> class.</summary>
public class AutomationContentControlAutomationPeer : FrameworkElementAutomationPeer
{
	/// <summary>Initializes a new instance of the <see cref="AutomationContentControlAutomationPeer" /> class.</summary>
	/// <param name="owner">The control instance.</param>
	public AutomationContentControlAutomationPeer(Primitives.AutomationContentControl owner) : base(owner)
	{
	}

	/// <summary>Gets the automation control type for the targeted
	/// <see cref="Primitives.AutomationContentControl" />.</summary>
	/// <returns>The <see cref="System.Windows.Automation.Peers.AutomationControlType" /> for the element.</returns>
	protected override AutomationControlType GetAutomationControlTypeCore()
	{
		// The constructor only accepts an AutomationContentControl, so the cast matches. The
		// reported type is whatever the owner's ControlType property holds.
		return (Owner as Primitives.AutomationContentControl).ControlType;
	}

	/// <summary>Gets the name of the class that is associated with the targeted <see cref="Primitives.AutomationContentControl" />.</summary>
	/// <returns>The name of the class that is associated with the targeted element.</returns>
	protected override string GetClassNameCore()
	{
		// The runtime type name is used, so a derived control reports its own class name.
		return Owner.GetType().Name;
	}
}
