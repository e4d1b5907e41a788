/*
 * Builds the component root for application components. It creates an ApplicationRoot for the DFIR
 * root and the target platform. After the base update has run, it copies the icon path and the two
 * launch flags from the active configuration's subtype properties onto that root.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
	internal sealed class ApplicationIRBuilder : BuildableComponentIRBuilder
	{
		/// <summary>
		/// The runtime type of the build package produced by this MoC.
		/// </summary>
		public override DfirRootRuntimeType RuntimeType => DfirRootRuntimeType.ApplicationComponentType;

		/// <inheritdoc />
		protected override ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform)
		{
			return ApplicationRoot.Create(dfirRoot, targetedPlatform);
		}

		/// <inheritdoc />
		protected override void UpdateComponentRoot(ComponentRoot componentRoot)
		{
			base.UpdateComponentRoot(componentRoot);
			// The subtype properties are read while the configuration's model read lock is held,
			// and the lock is released when the copy ends.
			using (ActiveComponentConfiguration.AcquireModelReadLock())
			{
				// The explicit cast throws if the properties are of another type, while a null
				// value passes through the cast and is handled just below.
				var subtypeProperties = (NativeApplicationComponentSubtypeProperties)ActiveComponentConfiguration.ComponentSubtypeProperties;
				if (subtypeProperties is null)
				{
					// With no subtype properties, the root keeps only what the base update set.
					return;
				}

				// Assumes the root is the ApplicationRoot that CreateComponentRoot returns; any
				// other root type makes this cast throw.
				var appRootComponentRoot = (ApplicationRoot)componentRoot;
				if (subtypeProperties.IconFileEnvoy is not null)
				{
					// The icon path is written only when an icon file is chosen; otherwise the
					// root's current value stays.
					appRootComponentRoot.IconFileRelativePath = ComponentPathUtilities.CalculateComponentMemberRelativeStoragePath(subtypeProperties.IconFileEnvoy);
				}

				appRootComponentRoot.EnableBackgroundExecutionWarning = subtypeProperties.EnableBackgroundExecutionWarning;
				appRootComponentRoot.EnableSplashScreenOnLaunch = subtypeProperties.EnableSplashScreenOnLaunch;
			}
		}
	}
}
