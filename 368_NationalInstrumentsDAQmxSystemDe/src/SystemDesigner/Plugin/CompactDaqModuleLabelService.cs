/*
 * Chooses, resolves and stores the label text for module content. A default template is picked
 * from the content's state. A "$labelName" template is read from, or written back to, the
 * content's LabelName value, and any other template goes to the base alias label service. Labels
 * need not be unique, and LabelName is added to the symbols that affect the main label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDesigner.Plugin
{
    using Task = System.Threading.Tasks.Task;
    internal class CompactDaqModuleLabelService : AliasLabelService
    {
        public const string LiveLabelName = "$labelName";

        protected override string GetDefaultLabelValueCore(ISystemModelContent content)
        {
            // Rooted content whose definition is not a system design shows its product family
            // before any stored label name is considered.
            if (content.IsRooted() && ((Element)content).Definition.ModelDefinitionType != SystemDesignDefinition.ModelDefinitionTypeKeyword)
            {
                return "$productFamily";
            }

            if (!content.IsValueSet(Symbols.LabelName))
            {
                return "$aliasName";
            }

            return LiveLabelName;
        }

        protected override string GetLabelStringCore(string currentLabelValue, ISystemModelContent content)
        {
            // When no LabelName value is stored, even the live template falls through to the base
            // class.
            if (currentLabelValue.Equals(LiveLabelName) && content.TryGetValue(Symbols.LabelName, out string labelName))
            {
                return labelName;
            }

            return base.GetLabelStringCore(currentLabelValue, content);
        }

        protected override Task SetLabelStringCoreAsync(ISystemModelContent content, string labelName, string newLabelValue, DocumentEditSite site)
        {
            if (labelName.Equals(LiveLabelName))
            {
                var facade = content.FindSystemModelFacade();
                
                // The value is written synchronously inside one named user transaction, so the
                // task returned below is already complete.
                facade.TransactionManager.TransactUser("Update label name", () =>
                {
                    facade.SetValue(content, Symbols.LabelName, newLabelValue);
                });

                return Task.CompletedTask;
            }

            return base.SetLabelStringCoreAsync(content, labelName, newLabelValue, site);
        }

        protected override bool LabelMustBeUniqueCore => false;

        protected override IEnumerable<DynamicPropertySymbol> SymbolsAffectingMainLabel
            => base.SymbolsAffectingMainLabel.Append(Symbols.LabelName);
    }
}
