namespace NationalInstruments.DataComms.VI.SourceModel
{
    using System.Collections.Generic;
    using NationalInstruments.Compiler;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Restricted.DataComms.DataTypes;
    using NationalInstruments.Restricted.DataComms.VI.Dfir;
    using NationalInstruments.SourceModel;
    using NationalInstruments.PanelCommon.SourceModel;

    /// <summary>
    /// Represents a source model object of <see cref="SharedVariableDynamicNodeBase"/>.
    /// </summary>
    public abstract class SharedVariableDynamicBase : NodeWithDependencies
    {
        /// <summary>
        /// Gets an in terminal used to pass an error-in to the VI Panel.
        /// </summary>
        public NodeTerminal ErrorInTerminal { get; } = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            SharedVariableDynamicNodeBase.ErrorInTerminalName);

        /// <summary>
        /// Gets an output terminal used to pass an error-out from the VI Panel.
        /// </summary>
        public NodeTerminal ErrorOutTerminal { get; } = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
            SharedVariableDynamicNodeBase.ErrorOutTerminalName);

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            // Base Init calls SetIconViewGeometry before WritableComponents is assigned below.
            // Until then, Components returns null, so geometry code must not touch it.
            base.Init(info);
            // Every shared-variable node depends on the PSP variable type definition. It is added
            // after the base dependencies.
            this.QualifiedDependencies.Add(new TypeDefinitionDependency(this, SharedVariableRefnumInformation.PSPVariableQualifiedName));
            // The collection starts empty. Derived classes add their terminals after calling this
            // Init.
            this.WritableComponents = new OwnerComponentCollection(this);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // This mirrors NodeWithDependencies.EnsureView. Layout wins over Structure when both
            // flags are set.
            if (hints.HasFlag(EnsureViewHints.Layout))
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    base.ArrangeListView();
                }
            }
            else if (hints.HasFlag(EnsureViewHints.Structure))
            {
                base.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Gets a writable collection of components associated with this owner.
        /// </summary>
        protected OwnerComponentCollection WritableComponents { get; private set; }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => this.WritableComponents;
    }
}
