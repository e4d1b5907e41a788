using System.ComponentModel.Composition;
using NationalInstruments.Restricted.DataComms;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataComms.VI.SourceModel
{
	/// <summary>
	/// Base class for all DataComms nodes.
	/// </summary>
	public abstract class DataCommsBase : NodeWithDependencies
	{
		/// <summary>
		/// Used to initialize the node child objects.
		/// </summary>
		protected override void Init(IElementCreateInfo info)
		{
			// base.Init runs first, then both type definition dependencies are added, so every
			// subclass whose Init calls base.Init gets them. StringToIpAddress derives from Node
			// directly and does not get them.
			base.Init(info);
			QualifiedDependencies.Add(new TypeDefinitionDependency( this, DataCommsRefnumInformation.EndpointQualifiedName ) );
			QualifiedDependencies.Add(new TypeDefinitionDependency( this, DataCommsRefnumInformation.ScopeTypedefQualifiedName ) );
		}
	}
}
