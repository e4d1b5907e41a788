using System;
using System.ComponentModel.Composition;
using System.Reflection;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Manages the PXI platform real-time namespace schema.
	/// </summary>
	[Preserve(AllMembers = true)]
	[ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public sealed class PxiPlatformRTSystemModelNamespaceSchema : NamespaceSchema
	{
		/// <summary>
		/// The XML namespace for Pxi Platform RT.
		/// </summary>
		public const string ParsableNamespaceName = "http://www.ni.com/Pxi.Platform.RT.LabVIEW.Extensions/SystemModel";

		/// <summary>
		/// Represents the current version of the namespace schema.
		/// </summary>
		private const string CurrentVersion = "5.2.0f0";

		/// <summary>
		/// Constructor.
		/// </summary>
		public PxiPlatformRTSystemModelNamespaceSchema()
			: base(Assembly.GetExecutingAssembly())
		{
			// Files saved with any schema version from 5.2.0d0 up to 5.2.0f0 load as compatible;
			// older ones are rejected by this schema.
			Version = CurrentVersion.Parse();
			// This floor matches the version that PxiRealTimeControllerNamespaceMutation registers
			// when it moves controllers into this namespace, so migrated files remain loadable.
			OldestCompatibleVersion = "5.2.0d0".Parse();
		}

		/// <inheritdoc/>
		public override string FeatureSetName => "PXI Platform Real-Time SystemDesigner Plugin";

		/// <inheritdoc/>
		public override string NamespaceName => ParsableNamespaceName;
	}
}
