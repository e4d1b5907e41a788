using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Configurable method call that is paired with a configurable case structure.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PairedConfigurableMethodCall : ConfigurableMethodCall, ISelectableSlaveElement, IMergeSource
    {
        /// <summary>
        /// Merge tag used to identify when a switching case type invocation is merging
        /// </summary>
        public const string SwitchingCaseTypeTagName = "SwitchingCaseType";

        /// <summary>
        /// Constructor.
        /// </summary> 
        public PairedConfigurableMethodCall()
            : base()
        {
        }

        /// <summary>
        /// Switch case type, which means swithing between flat and tabbed sequences.
        /// </summary>
        public PairedConfigurableMethodCall SwitchCaseType()
        {
            // Tags are added only inside an active composite transaction. Outside one, the switch
            // still runs but carries no tags.
            if (this.TransactionManager.ActiveCompositeTransaction != null)
            {
                this.TransactionManager.ActiveCompositeTransaction.AddTag(new BasicTag(CoreBatchRule.AllowResizeToHideNodesTag));
                // This lets merge and batch logic recognise the switch by the
                // SwitchingCaseTypeTagName constant.
                this.TransactionManager.ActiveCompositeTransaction.AddTag(new BasicTag(SwitchingCaseTypeTagName));
            }

            ConfigurableCaseSwitcher switcher;
            // Flat goes to tabbed. Any other structure, including a null PairedStructure, goes to
            // the flat switcher.
            if (this.PairedStructure is ConfigurableFlatCaseStructure)
            {
                switcher = new ConfigurableCaseSwitcherToTabbed(this);
            }
            else
            {
                switcher = new ConfigurableCaseSwitcherToFlat(this);
            }

            // The call returned is the one the switcher produces and may not be this instance.
            return switcher.DoSwitch();
        }

        /// <summary>
        /// Gets or sets the PairedStructureIdentifierForParse property.
        /// This value is used only to obtain the PairedStructure while parsing.
        /// </summary>
        public string PairedStructureIdentifierForParse { get; set; }

        /// <summary>
        /// Gets or sets the paired structure.
        /// The structure reference is replicated to the source code element.
        /// </summary>
        public ConfigurableCaseStructure PairedStructure { get; set; }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Pre)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitPairedConfigurableMethodCall(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// Overridden to indicate that we can delete.
        /// </remarks>
        public override bool CanDelete
        {
            get { return true; }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// Overridden so this element can be moved without the structure.
        /// </remarks>
        public override bool Reparentable
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override bool Selectable
        {
            // This call is never selected on its own. Selection goes to the paired structure
            // through SelectableMasterElement.
            get { return false; }
        }

        /// <summary>
        /// Gets the terminal that has directive result.
        /// </summary>
        public ConfigurableMethodTerminal CaseTerminal
        {
            get
            {
                BlockInfoForDFIR info = this.BlockInfoForDFIR;
                // Picks the first terminal with the Result directive. When there is none the
                // result is null, and CaseTerminalType then reports Void.
                return this.ConfigurableMethodTerminals.Where(t => info.TerminalHasDirective(t.Name, X3TerminalCompilerDirective.Result)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the data type of the case selector
        /// </summary>
        public IDataType CaseTerminalType
        {
            get
            {
                ConfigurableMethodTerminal caseTerm = this.CaseTerminal;
                return (caseTerm != null) ? caseTerm.DataType : BuiltinDataType.Void;
            }
        }

        /// <inheritdoc/>
        public new IEnumerable<Element> ItemsToAddToSelection
        {
            get
            {
                // Contributes no extra elements to selection, builders or fused parameters during
                // merge.
                return Enumerable.Empty<Element>();
            }
        }
        /// <inheritdoc/>
        public new IEnumerable<Element> ItemsToAddToBuilder
        {
            get
            {
                return Enumerable.Empty<Element>();
            }
        }

        /// <inheritdoc/>
        public new void AddFusedParameters(MergeScriptBuilder builder)
        {
            // Do nothing
        }

        // merge

        /// <inheritdoc/>
        public new void ProcessItem(MergeScriptResolver resolver, IMergeTarget target)
        {
            // If this is the output element resulting from a standalong structure transform, we don't need to do anything
            if (this.Diagram != null || this.PairedStructure != null)
                return;

            // Try to set the pairedStructure
            var structure = resolver.ParsedItems.SingleOrDefault(item => (item.Element is ConfigurableCaseStructure) && ((ConfigurableCaseStructure)item.Element).Identifier == this.PairedStructureIdentifierForParse);
            // SingleOrDefault above throws if two parsed structures share the identifier. When
            // none matches, pairing is left to OnFirstAttach.
            if (structure == null) return;

            SetPairedStructure((ConfigurableCaseStructure)structure.Element);
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        private void SetPairedStructure(ConfigurableCaseStructure structure)
        {
            this.PairedStructure = structure;
            // Both sides must agree: the structure's recorded identifier has to equal this call's
            // Identifier. PairedStructure is already assigned when this check throws.
            if (this.PairedStructure.PairedConfigurableMethodCallIdentifierForParse != this.Identifier)
            {
                throw new InvalidOperationException("paired nodes disagree about pairing");
            }

            // The back-reference is set only after the identifiers match.
            this.PairedStructure.PairedConfigurableMethodCall = this;
            // Parse identifiers are cleared once both references are set; they serve only for
            // parsing.
            this.PairedStructureIdentifierForParse = null;
            this.PairedStructure.PairedConfigurableMethodCallIdentifierForParse = null;
        }

        /// <inheritdoc/>
        protected override void OnFirstAttach(ContentState oldState)
        {
            // The base attach runs first, and pairing is resolved afterwards only if merge did not
            // already resolve it.
            base.OnFirstAttach(oldState);

            if (this.PairedStructure != null)
            {
                return; // Nothing to do
            }

            Connectable connectable;
            // Requires a Diagram. If the identifier is not found, the call stays unpaired. If the
            // found connectable is not a ConfigurableCaseStructure, the cast throws.
            if (this.Diagram.TryGetConnectable(this.PairedStructureIdentifierForParse, out connectable))
            {
                SetPairedStructure((ConfigurableCaseStructure)connectable);
            }
        }

        /// <inheritdoc cref="NationalInstruments.SourceModel.Modeling.ISelectableSlaveElement.SelectableMasterElement"/>
        public Element SelectableMasterElement
        {
            get
            {
                return this.PairedStructure;
            }
        }
    }
}
