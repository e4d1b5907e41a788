/*
 * Provides the shared base for the tag diagram nodes. Its Init override runs the DataCommsBase
 * initialization first, then registers two type-definition dependencies: one for the tag endpoint
 * and one for the endpoint-state typedef. Each derived node here calls this Init before adding its
 * own terminals and dependencies, so these two entries come ahead of any node-specific ones.
 */
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.DataComms.DataTypes;

using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted;
using NationalInstruments.Composition;
using System.ComponentModel.Composition;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataComms.VI.Dfir;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Base class for Tag nodes that depend on the DataComms plug-in API.
    /// </summary>
    public abstract class TagBase : DataCommsBase
    {
        // The element metadata the tag create/destroy/export/link nodes give their [Element] marker: no file gives these
        // values and nothing reads them.
        internal const string ElementContainingType = null;
        internal const string TagCreateSuffix = null;
        internal const string TagDestroySuffix = null;
        internal const string TagExportSuffix = null;
        internal const string TagLinkSuffix = null;
        internal const string MenuItemText = null;
        internal const string HelpLink = null;

        /// <inheritdoc/>
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo info)
        {
            // Runs first so the inherited setup is complete before entries are added to
            // QualifiedDependencies.
            base.Init(info);

            // Registered in the base so any subclass that calls base.Init gets both dependencies
            // without repeating them.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.TagEndpointQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.EndpointStateTypedefQualifiedName));
        }        
    }
}
