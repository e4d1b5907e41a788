using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Interface[@name='ITypePropagationAccessor']/*"/>
    public interface ITypePropagationAccessor
    {
        /// <summary>
        /// This method pulls types into the input terminals of a <paramref name="node"/> from the outputs of
        /// diagrams that are connected to it.
        /// </summary>
        /// <param name="node">The node in DFIR view</param>
        /// <returns><b>true</b> if any changes were made during pull</returns>
        /// <remarks>
        /// When DFIR Type Mapping requires <i>pulling</i> types into the input terminals of a node, this
        /// method is called. The accessor searches for wires connected from where we want to pull from (Data Redefinition sources,
        /// outputs from polymorphic VI's, etc.). Case, Frame and Loop structures are also included in
        /// this search.
        /// 
        /// A <i>pull</i> is similar to a <i>push</i>, expect instead of DTSramming the incoming value to the left, we
        /// traverse to the right to get the type(s).
        /// 
        /// ClumpStarts and ClumpEnds are used to represent terminals for polymorphic FIPC nodes. Being
        /// value props, these nodes are sort of like <i>smart</i> constants, in that they always mimic the
        /// attributes of the node they're connected to. This method magically finds the existing poly ClumpStart, because
        /// we cannot directly modify a node. We can only modify a node's terminal.
        /// 
        /// We pull types using the input terminals for a PluginNode, which is passed in the parameters
        /// of this method. The input terminal is what we will pull types into. Once pulled, the parent node
        /// of the ClumpStart is retrieved, which is the type(s) of the PluginNode that DFIR Type Mapping is
        /// currently attempting to pull.
        /// </remarks>
        bool PullInputTypes(Node node); // Pulls in all the input type of a PluginNode

        /// <summary>
        /// This method pulls a type into a <paramref name="terminal"/> from the outputs
        /// of diagrams that are connected to it.
        /// </summary>
        /// <param name="terminal">The DFIR node terminal</param>
        /// <returns><b>true</b> if any changes were made during pull</returns>
        /// <remarks>
        /// This method is similar to <see cref="PullInputTypes"/>, except it pulls input types instead of a
        /// whole node.
        /// </remarks>
        bool PullInputType(Terminal terminal); // Pulls an input type of a DFIR Terminal

        /// <summary>
        /// Tests whether <paramref name="terminal"/> is connected,
        /// and whether that <paramref name="terminal"/> is also recommended.
        /// </summary>
        /// <param name="terminal">The DFIR node terminal</param>
        /// <returns><b>true</b> if input terminal is connected and recommended.</returns>
        /// <acknowledgement>
        /// This API is no longer required as of Modular Typedefs work for C# Nodes
        /// It is provided for backward compatibility;however we recommend that users use
        /// the TestRecommendedTerminalConnected API moving forward. 
        /// </acknowledgement>
        bool TestRequiredTerminalConnected(Terminal terminal);

        /// <summary>
        /// Tests whether <paramref name="terminal"/> is connected,
        /// and whether that <paramref name="terminal"/> is also recommended.
        /// </summary>
        /// <param name="terminal">The DFIR node terminal</param>
        /// <returns><b>true</b> if input terminal is connected and is also recommended.</returns>
        /// <remarks>
        /// One case where this function differs from the required test is where the terminal direction has not yet been calculated.
        /// Because we don't have the concept of required inputs until after we know the direction of all the terminals, TestRecommendedTerminalConnected returns
        /// true in this case, so we assume that the terminals are indeed connected. We only return true if full termianl direction information is available and none of 
        /// the conditions are met.
        /// </remarks>
        bool TestRecommendedTerminalConnected(Terminal terminal);
        
        /// <summary>
        /// Adds an error to a <paramref name="node"/>, used by DFIR Type Mapping to flag any unresolved types.
        /// </summary>
        /// <param name="node">The DFIR node</param>
        /// <param name="severity">The severity as supported by <see cref="SemanticUserMessageSeverity"/></param>
        /// <param name="message">Error message in the form of a string</param>
        void AddErrorToNode(Node node, SemanticUserMessageSeverity severity, string message);
    } 
}
