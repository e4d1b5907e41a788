using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Default implementation of <see cref="ICreateItemsInScopeRules"/> provided by
    /// the name scoping null target.
    /// </summary>
    public class NullTargetCreateItemsInScopeRulesService : CreateItemsInScopeRulesServiceBase
    {
        /// <inheritdoc/>
        public override bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // The null target never blocks creating any document type.
            return false;
        }

        /// <inheritdoc/>
        public override bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // Component and distribution definitions stay editable under the null target, whether
            // named as the base or the overriding type.
            if (modelDefinitionType == (BindingKeyword)"ComponentDefinition" ||
                overridingModelDefinitionType == (BindingKeyword)"ComponentDefinition" ||
                modelDefinitionType == (BindingKeyword)"DistributionDefinition" ||
                overridingModelDefinitionType == (BindingKeyword)"DistributionDefinition")
            { return false; }

            /* #303435, is to enable the NullTarget to expose the ability to edit help content. We need this so that we can write out the original content for
             * placeholder file associations where scopes that don't have an external file support type own the file. This is sufficient information for now,
             * but if we need fully responsive editing we'll have to do something more complicated, like have the content edits flow through the null target
             * SFP. */
            if (modelDefinitionType == (BindingKeyword)"NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp" ||
                overridingModelDefinitionType == (BindingKeyword)"NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp")
            {
                return false;
            }
            // Every other type is read-only under the null target, though it can still be created.
            return true;
        }

        /// <inheritdoc/>
        public override bool IsTarget
        {
            // The null target is a name scope, not a real target.
            get { return false; }
        }
    }
}
