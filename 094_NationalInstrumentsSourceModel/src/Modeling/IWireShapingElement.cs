using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// IWiringBehavior.ShapeWire receives a sequence of these as its changed shaping elements. Each
	/// one reports a wire part, the joints it affects, and a Point offset for each joint.
	/// </summary>
	public interface IWireShapingElement
	{
		WireShapingWirePart EffectedWirePart { get; }
		
		IEnumerable<WireJoint> EffectedJoints { get; }
		
		Point GetJointOffset(WireJoint wireJoint);
	}
}
