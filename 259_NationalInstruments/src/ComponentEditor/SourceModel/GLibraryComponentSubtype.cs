/*
 * Describes the "G Library" component subtype, whose build output is a .gll file named after the
 * component in the configuration's output directory. MEF shares a single instance of it. Its
 * per-configuration properties are a GllConfiguration, and a static relay command toggles that
 * configuration's EnableDebugging flag. The command's can-execute check hides the command for
 * other property types and syncs its checked state. One output path feeds the build id and the
 * "DiskPath" compiler symbol, so changing GetOutputTopLevelFilePath changes both. Init, Cleanup
 * and AddRightRailContent do nothing, and there is no custom properties document.
 */
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core.IO;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportComponentSubtype("G Library", ComponentType.Library)]
    [Export(typeof(GLibraryComponentSubtype))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{8657F6D9-F091-4C05-9173-326F34A0DDB7}")]
    public class GLibraryComponentSubtype : NativeBuildableComponentSubtype
    {
        /// <summary>
        /// One semantic-properties object is shared by every use of this subtype.
        /// </summary>
        private static readonly IComponentSubtypeSemanticProperties _semanticProperties = new GllComponentSubtypeSemanticProperties();

        public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties
        {
            get { return _semanticProperties; }
        }

        /// <summary>
        /// The same string is used as the export name, the XML name and the build id kind.
        /// </summary>
        public const string Identifier = "G Library";

        public override string XmlName { get { return Identifier; } }

        public override void AddRightRailContent(ICommandPresentationContext context, ComponentConfiguration componentConfiguration) { }

        public override IDocumentType CustomPropertiesDocument => null;

        /// <summary>
        /// CanToggleEnableDebugging decides visibility and checked state, and ToggleEnableDebugging
        /// applies the new state.
        /// </summary>
        public static readonly ICommandEx EnableDebuggingCommand = new ShellRelayCommand(ToggleEnableDebugging, CanToggleEnableDebugging)
        {
            LabelTitle = LocalizedStrings.GLibraryComponentSubtype_EnableDebuggingCommandName,
            UniqueId = "NI.GLibraryComponentSubtype:EnableDebuggingCommand"
        };

        private static void ToggleEnableDebugging(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // The cast requires the command parameter to carry a ComponentConfiguration. The "as"
            // below yields null for any other subtype's properties, and the command then does
            // nothing.
            var componentConfiguration = (ComponentConfiguration)parameter.Parameter;
            var gllConfiguration = componentConfiguration.ComponentSubtypeProperties as GllConfiguration;
            if (gllConfiguration == null)
            {
                return;
            }
            using (var transaction = gllConfiguration.TransactionManager.BeginTransaction("Toggle Enable Debugging", TransactionPurpose.UserInteraction))
            {
                // The new flag comes from the parameter's checked state, with false passed as the
                // fallback. It is set inside a user-interaction transaction so the toggle is
                // recorded as one change.
                gllConfiguration.EnableDebugging = CheckableCommandParameter.IsCheckedOrDefault(parameter, false);
                transaction.Commit();
            }
        }

        private static bool CanToggleEnableDebugging(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var componentConfiguration = (ComponentConfiguration)parameter.Parameter;
            var gllConfiguration = componentConfiguration.ComponentSubtypeProperties as GllConfiguration;
            if (gllConfiguration == null)
            {
                // The command is hidden, not just disabled, when the configuration's properties
                // are not a GllConfiguration.
                parameter.Visible = false;
                return false;
            }

            // Copies the stored flag into the parameter so the checkbox shows the current value
            // before the user toggles it.
            CheckableCommandParameter.SetChecked(parameter, gllConfiguration.EnableDebugging);
            return true;
        }

        public override IProvideComponentProperties CreateComponentSubtypeProperties()
        {
            return GllConfiguration.Create(ElementCreateInfo.ForNew);
        }

        public override void Init(ComponentConfiguration componentConfiguration) { }
        public override void Cleanup(ComponentConfiguration componentConfiguration) { }

        public override bool SupportsUserDefinedCompilerSymbols => true;

        public override ComponentType ComponentType => ComponentType.Library;

        protected override void AddComponentSubtypeSpecificComponentSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
            var configuration = componentDefinitionEnvoy.GetActiveComponentConfiguration();
            // The compiler symbol uses the same path as the build output, so the two cannot
            // disagree.
            var diskPath = GetOutputTopLevelFilePath(configuration);
            symbolTable.Add(new Symbol("DiskPath", diskPath));
        }

        public override bool SupportsBuildMonitorApi { get { return true; } }

        public override string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration)
        {
            var componentDefinition = componentConfiguration.ComponentDefinition;
            // For example, output directory "C:\out" and component name "Math" give
            // "C:\out\Math.gll".
            return LongPath.Combine(componentConfiguration.GetOutputDirectory(), componentDefinition.ComponentName + ".gll");
        }

        public override BuildId CreateBuildId(ComponentConfiguration componentConfiguration)
        {
            var outputFilePath = GetOutputTopLevelFilePath(componentConfiguration);
            return new BuildId(Identifier, outputFilePath);
        }
    }
}
