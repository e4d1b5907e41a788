using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NetworkVariable;
using NationalInstruments.VI.Composition.FrontPanel;

namespace NationalInstruments.PanelRuntime
{
	/// <summary>
	/// Attribute used by .net fake classes in the lvclass. This is to control which .net fake classes are shown 
	/// under label GP in property node.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class HiddenInClassHierarchyAttribute : Attribute
	{
	}
}
