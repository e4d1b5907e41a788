using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This class is responsible for creating the Feedback, FeedbackInitializer and FeedbackOutput nodes.
    /// It hides details about connecting many nodes together and enables panel/control agnostic creation of a feedback node.
    /// </summary>
    public class FeedbackNodeCreator
    {
        /// <summary>
        /// The input node is the anchor; the initializer and output nodes are read through it.
        /// </summary>
        private readonly FeedbackInputNode _node;

        /// <summary>
        /// Provides the InitializerNode of the FeedbackNode
        /// </summary>
        public FeedbackInitializerNode InitializerNode => _node.InitializerBorderNode;

        /// <summary>
        /// Provides the Input node of the FeedbackNode
        /// </summary>
        public FeedbackInputNode InputNode => _node;

        /// <summary>
        /// Provides the Output node of the FeedbackNode
        /// </summary>
        public FeedbackOutputNode OutputNode => _node.OutputNode;

        /// <summary>
        /// Private so that every instance comes from Create with a fully built input node.
        /// </summary>
        private FeedbackNodeCreator(FeedbackInputNode node)
        {
            _node = node;
        }

        /// <summary>
        /// Creates a new FeedbackNodeCreator.
        /// The created FeedbackNode is available through this instance.
        /// </summary>
        public static FeedbackNodeCreator Create(
            Diagram parentDiagram,
            bool hasEnableTerminal,
            int delay,
            InitializationStyle initializationStyle,
            Loop initializerHostLoop,
            ValriTor type)
        {
            // The input node builds the whole group; this class only exposes the pieces.
            var node = FeedbackInputNode.Create(
                parentDiagram,
                hasEnableTerminal,
                delay,
                initializationStyle,
                initializerHostLoop,
                type);

            return new FeedbackNodeCreator(node);
        }
    }
}
