using System;
using System.Linq;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node with a build array operator and a variable number of inputs.
    /// </summary>
    public sealed class BuildArrayNode : Node
    {
        private BuildArrayNode(Diagram parentDiagram, int numberOfInputs, bool concatenateInputsIsRequested)
            : base(parentDiagram)
        {
            // At least one input is required, because FirstValueInTerminal is taken from input 0.
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfInputs");

            // The output is created first, so it is Terminals[0] and the inputs follow it in
            // creation order.
            ArrayOutTerminal = CreateTerminal(Direction.Output, "outArray");

            for (var i = 0; i < numberOfInputs; ++i)
            {
                CreateTerminal(Direction.Input, $"c{i}t0v");
            }

            // This relies on InputTerminals listing the inputs in creation order; the first one
            // created is cached here.
            FirstValueInTerminal = InputTerminals[0];

            ConcatenateInputsIsRequested = concatenateInputsIsRequested;

            // The mode starts as Unknown and is set by later analysis through the internal setter.
            ConcatenateInputsMode = ConcatenateInputsModeResult.Unknown;
        }

        private BuildArrayNode(Diagram newParentDiagram, BuildArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Terminals are found again by index, since the base copy keeps the order; the old
            // terminal objects belong to the source node.
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
            FirstValueInTerminal = Terminals[nodeToCopy.FirstValueInTerminal.Index];
            ConcatenateInputsIsRequested = nodeToCopy.ConcatenateInputsIsRequested;
            // The analysis result is copied too, so a copy does not need to be analyzed again.
            ConcatenateInputsMode = nodeToCopy.ConcatenateInputsMode;
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, Dfir.NodeCopyInfo copyInfo)
        {
            return new BuildArrayNode((Diagram)newParentNode, this, copyInfo);
        }


        /// <summary>
        /// Terminal containing the created array.
        /// </summary>
        public Terminal ArrayOutTerminal { get; }

        /// <summary>
        /// First value in terminal that contains at least one value. Typically used to query creatable attributes.
        /// </summary>
        public Terminal FirstValueInTerminal { get; }

        /// <summary>
        /// Indicates the BuildArrayNode's ability to concatenate its inputs during dataflow execution is requested.
        /// </summary>
        public bool ConcatenateInputsIsRequested { get; set; }

        /// <summary>
        /// Indicates the result of the BuildArrayNode's ability to concatenate its inputs during dataflow 
        /// analysis/compilation.
        /// </summary>
        public ConcatenateInputsModeResult ConcatenateInputsMode { get; internal set; }

        public enum ConcatenateInputsModeResult
        {
            ConcatenateInputs,

            BuildInputs,

            Unknown
        }

        /// <summary>
        /// Number of inputs.
        /// </summary>
        public int NumberOfInputs => InputTerminals.Count;

        /// <summary>
        /// Factory method for BuildArrayNode.
        /// </summary>
        public static BuildArrayNode Create(Diagram parentDiagram, int numberOfInputs, bool concatenateInputsIsRequested)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
            return new BuildArrayNode(parentDiagram, numberOfInputs, concatenateInputsIsRequested);
        }

        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitBuildArrayNode(this);
        }

        /// <summary>
        /// Returns the input terminal taking a value at 'index', where '0'
        /// indicates the terminal added to the node first.
        /// </summary>
        /// <param name="index">The index of the element.</param>
        /// <returns>The input terminal at 'index'</returns>
        public Terminal GetElementInTerminal(int index)
        {
            Verifier.Verify(index, index >= 0 && index < NumberOfInputs, ExceptionGenerator.ArgumentOutOfRange, "index");
            return InputTerminals.ElementAt(index);
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                // The direct cast assumes the base comparison has already rejected nodes of
                // another type; otherwise it throws.
                var other = (BuildArrayNode)compareAgainst;

                if (ConcatenateInputsIsRequested != other.ConcatenateInputsIsRequested)
                {
                    return false;
                }

                if (ConcatenateInputsMode != other.ConcatenateInputsMode)
                {
                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
