using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Supplies the merge script that drops a control for a referenced visual definition, for
    /// example when pasting or dragging.
    /// </summary>
    public abstract class VisualDefinitionMergeScriptDataService : EnvoyService, IProvideMergeScriptData
    {
        protected abstract string InvalidVisualDefinitionErrorMessage { get; }

        protected abstract string GetClipboardDataFormat(Envoy envoy);
       
        /// <summary>
        /// Generates containers data given the form of the control if the reference is loaded,
        /// or the last saved form of the control if the reference is not loaded.
        /// </summary>
        public virtual IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                // An envoy under a null target stands in for its first linked envoy; if there is
                // none, no data is produced.
                Envoy envoy = GetNonNullTargetEnvoy();
                if (envoy != null)
                {
                    yield return CreateControlOrPlaceholderMergeScriptData(envoy);
                }
            }
        }

        public virtual Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
        {
            return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(this.MergeScriptData, filter);
        }

        protected virtual string CreateControlMergeScript(VisualDefinition visualDefinition, bool prohibitCookies)
        {
            return CreateVisualDefinitionMergeScript(visualDefinition, prohibitCookies);
        }

        protected MergeScriptData CreateControlOrPlaceholderMergeScriptData(Envoy envoy)
        {
            // The script is built lazily, only when a consumer asks for it.
            return new MergeScriptData(() => CreateControlOrPlaceholderMergeScript(envoy), GetClipboardDataFormat(envoy), GetPaletteIdentifier(envoy));
        }

        protected virtual Element CreateControlMergeTargetInDummyDefinition()
        {
            // Builds a throwaway control definition to merge into; error checking is turned off so
            // the partial content raises no errors.
            var file = SourceFile.CreateScratchSourceFile(Host);
            using (var transaction = file.TransactionManager.BeginTransaction("Initializing dummy source file", TransactionPurpose.Model))
            {
                file.AddDefinition(ControlDefinition.Create(new ElementCreateInfo(Host)));
                transaction.Commit();
            }
            var controlDef = file.Definitions.OfType<ControlDefinition>().Single();
            controlDef.EnableErrorChecking = false;
            return controlDef.ControlPanel;
        }

        protected string CreateMergeScriptForElement(Element element, bool prohibitCookies)
        {
            var builder = new MergeScriptBuilder(Host, prohibitCookies ? MergeScriptType.Transient : MergeScriptType.AddToCatalog, useWeakCookies: prohibitCookies);
            builder.AddElement(new MergeElementInfo(element));
            // Only the script string is kept; the rest of the build result is dropped.
            return builder.CreateResult(false).Script;
        }

        protected string GenerateErrorMergeScriptForInvalidVisualDefinition()
        {
            var model = ThrowUserVisibleExceptionWhenParsedNode.CreateForMergeScript(new ElementCreateInfo(Host), InvalidVisualDefinitionErrorMessage);
            return MergeScriptBuilder.Create(new Element[] { model }, Host).ToString();
        }

        protected Envoy GetNonNullTargetEnvoy()
        {
            if (AssociatedEnvoy != null && AssociatedEnvoy.IsUnderNullTarget())
            {
                return AssociatedEnvoy.LinkedEnvoys.FirstOrDefault();
            }
            return AssociatedEnvoy;
        }

        protected virtual string GetPaletteIdentifier(Envoy envoy)
        {
            return VisualDefinition.PaletteIdentifier;
        }

        protected virtual VisualDefinition GetVisualDefinitionFromEnvoy(Envoy envoy)
        {
            return (envoy.ReferenceDefinition as VisualDefinition);
        }

        protected MergeResult MergeVisualDefinition(Element mergeTarget, VisualDefinition visualDefinition)
        {
            MergeResult result;
            // Runs as a non-user transaction, so the scratch merge leaves no user undo entry.
            using (var transaction = mergeTarget.TransactionManager.BeginTransaction("Copy/merge cloned control into dummy source file", TransactionPurpose.NonUser))
            {
                var resolver = new MergeScriptResolver(MergeScript.FromResult(visualDefinition.CreateDefaultMergeScript(), mergeTarget.Host), mergeTarget.Host);
                result = resolver.Merge(mergeTarget);
                transaction.Commit();
            }

            return result;
        }

        // Called by the envoy service to generate the script for the control for the container
        private string CreateControlOrPlaceholderMergeScript(Envoy envoy)
        {
            // This is the case when the envoy did not link to a reference definition
            if (envoy.ReferenceDefinition == null)
            {
                return CreateControlPlaceholderMergeScript(envoy);
            }

            VisualDefinition visualDefinition = GetVisualDefinitionFromEnvoy(envoy);
            if (visualDefinition != null && visualDefinition.IsValid)
            {
                // Cookies are always prohibited for scripts built here.
                return CreateControlMergeScript(visualDefinition, true);
            }

            // Create a merge script with an error in it.  We will cause the container to throw an exeption while parsing.  But that will be handled
            // by the toplevel parser and display a modal dialog.
            return GenerateErrorMergeScriptForInvalidVisualDefinition();
        }

        // Generate a control by cloning the control in the envoy.
        //  This will generate a script appropriate for dropping on a container that
        //  has been prepared with the PreMergeScript.
        private string CreateVisualDefinitionMergeScript(VisualDefinition visualDefinition, bool prohibitCookies)
        {
            // Scratch identifiers keep the clone's ids away from the real document's identifier
            // dictionary.
            using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
            {
                Element control = CreateControlMergeTargetInDummyDefinition();
                var resolveResult = MergeVisualDefinition(control, visualDefinition);

                // The add result will be the canvas control, which we can then convert back to a script.
                var clone = resolveResult.PrimaryElementsAdded.OfType<UIModel>().FirstOrDefault();

                return CreateMergeScriptForElement(clone, prohibitCookies);
            }
        }

        /// <summary>
        /// Generates simulated placeholder containers data if the reference to the control is not loaded.
        /// </summary>
        private string CreateControlPlaceholderMergeScript(Envoy envoy)
        {
            return DragDropPlacementHelpers.CreatePlaceholderMergeScriptForUnloadedDocument<TransientPlaceholderControlModel>(
                Host,
                GetClipboardDataFormat(envoy),
                GetPaletteIdentifier(envoy),
                envoy,
                () => TransientPlaceholderControlModel.Create(ElementCreateInfo.ForNew));
        }
    }
}
