using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Plugin
{
    /// <summary>
    /// Helper methods that are meant to be called via reflection #PrototypeCodeUsedViaReflection
    /// </summary>
    public static class PluginNodeReflectionHelper
    {
        /// <summary>
        /// Function that #PrototypeCodeUsedViaReflection will call on node gallery nodes to determine terminal mappings between
        /// a node gallery node and the existing DFIR
        /// </summary>
        /// <param name="terminalIdentifier">Identifier for source terminal we are trying to match</param>
        /// <param name="terminalAssociatorsStore">Store of the terminal associators of decomposed nodes</param>
        /// <param name="associator">TerminalAssociator that contains the associations between existing Dfir and the unpacked nodegallery nodes</param>
        /// <param name="dfirOutputTerminals">Actual wired DFIR output terminals</param>
        /// <param name="terminalProblem">Set to true if a terminal error is found</param>
        /// <param name="nodeProblem">Set to true if a node error is found</param>
        /// <returns>Found terminal, or null if nothing is found</returns>
        public static Terminal GetPluginNodeInputTerminalForReflection(string terminalIdentifier, IMapPluginNodeTerminalAssociators terminalAssociatorsStore, DecompositionTerminalAssociator associator, HashSet<Terminal> dfirOutputTerminals, ref bool terminalProblem, ref bool nodeProblem)
        {
            // Maps the gallery terminal identifier to the terminals it was associated with during
            // unpacking.
            var startingTerminals = associator.GetAssociatedTerminalsByIdentifier(terminalIdentifier);
            // get the low level decomp terminal associated with the low level node gallery terminal
            var endTerminals = GetLowestLevelTerminals(terminalAssociatorsStore, startingTerminals);
            Terminal terminal = null;
            // With no associated terminals the result is null and the problem flags keep their
            // incoming values.
            if (endTerminals.Count > 0)
            {
                SearchDownstreamForErrors(endTerminals, dfirOutputTerminals, ref terminalProblem, ref nodeProblem);
                // A terminal that carries errors is returned first so they reach the caller;
                // otherwise the first found terminal is used.
                terminal = endTerminals.FirstOrDefault(t => t.HasAnyErrors());
                if (terminal == null)
                {
                    terminal = endTerminals.First();
                }
            }
            return terminal;
        }

        /// <summary>
        /// Function that #PrototypeCodeUsedViaReflection will call on node gallery nodes to determine terminal mappings between
        /// a node gallery node and the existing DFIR
        /// </summary>
        /// <param name="terminalIdentifier">Identifier for source terminal we are trying to match</param>
        /// <param name="terminalAssociatorsStore">Store of the terminal associators of decomposed nodes</param>
        /// <param name="associator">TerminalAssociator that contains the associations between existing Dfir and the unpacked nodegallery nodes</param>
        /// <returns>Found terminal, or null if nothing is found</returns>
        public static Terminal GetPluginNodeOutputTerminalForReflection(string terminalIdentifier, IMapPluginNodeTerminalAssociators terminalAssociatorsStore, DecompositionTerminalAssociator associator)
        {
            // Same mapping as for inputs, but without the downstream error search.
            var startingTerminals = associator.GetAssociatedTerminalsByIdentifier(terminalIdentifier);
            var endTerminals = GetLowestLevelTerminals(terminalAssociatorsStore, startingTerminals);
            Terminal result = null;
            if (endTerminals.Count > 0)
            {
                result = endTerminals.First();
            }
            return result;
        }

        /// <summary>
        /// Function that #PrototypeCodeUsedViaReflection will call on node gallery nodes to determine terminal mappings between
        /// a node gallery node and the existing DFIR
        /// </summary>
        /// <param name="destinationTerminal">Dfir terminal whose type to populate</param>
        /// <param name="sourceTerminal">source terminal from a node gallery node to extract type from</param>
        public static void CopyTerminalTypeAndErrors(Terminal destinationTerminal, Terminal sourceTerminal)
        {
            var thisArgs = new DfirTerminalPopulatingAcceptor.ThisArgs(destinationTerminal);
            // Type, usage and messages all go through the one shared acceptor, so the same rules
            // apply as for other callers.
            DfirTerminalPopulatingAcceptor.StaticInstance.AcceptType(thisArgs, sourceTerminal.DataType);
            DfirTerminalPopulatingAcceptor.StaticInstance.AcceptUsage(thisArgs, sourceTerminal.Usage);
            // Messages are copied only if the source has some; existing messages on the
            // destination are kept.
            if (sourceTerminal.HasAnyMessages())
            {
                foreach (DfirMessage message in sourceTerminal.GetDfirMessages())
                {
                    DfirTerminalPopulatingAcceptor.StaticInstance.AcceptMessage(thisArgs, message, sourceTerminal);
                }
            }
        }

        /// <summary>
        /// If we are starting from terminals on a decomposed node, and if any of those nodes are
        /// themselves decomposed, return the terminals contained in the decomposition because we really want to find out what is connected to these terminals
        /// inside the decomposition.
        /// </summary>
        /// <param name="terminalAssociatorsStore">Store of the terminal associators of decomposed nodes</param>
        /// <param name="initialList">Terminals to start from</param>
        /// <param name="finalList">List collecting the lowest level terminals</param>
        /// <returns>The lowest level terminals</returns>
        private static List<Terminal> GetLowestLevelTerminals(IMapPluginNodeTerminalAssociators terminalAssociatorsStore, IEnumerable<Terminal> initialList, List<Terminal> finalList = null)
        {
            if (finalList == null)
            {
                finalList = new List<Terminal>();
            }
            foreach (Terminal t in initialList)
            {
                // A node that implements decomposition but is no longer on the graph has been
                // replaced by its inner logic, so the search goes into its associator.
                if (t.ParentNode is IDecomposeImplementation && !t.ParentNode.IsOnGraph())
                {
                    // we have ourselves another decomposed node that we need to go inside of.
                    GetLowestLevelTerminals(terminalAssociatorsStore, terminalAssociatorsStore.GetDecompositionTerminalAssociator(t.ParentNode).GetAssociatedTerminalsByIdentifier(t.Identifier), finalList);
                }
                else
                {
                    finalList.Add(t);
                }
            }

            return finalList;
        }

        /// <summary>
        /// Iterate downsteam from a set of start terminals, to see if you find a terminal or node with errors on it, but do not go any further than a set of end terminals. At the end, apply markers.
        /// </summary>
        /// <param name="startingPluginNodeTerminals">Terminals to start from</param>
        /// <param name="endTerminals">Terminals not to go beyond</param>
        /// <param name="typeError">Set to true if a terminal error is found</param>
        /// <param name="nodeError">Set to true if a node error is found</param>
        private static void SearchDownstreamForErrors(List<Terminal> startingPluginNodeTerminals, HashSet<Terminal> endTerminals, ref bool typeError, ref bool nodeError)
        {
            var stack = new List<Terminal>();
            var visited = new HashSet<Terminal>();
            // Entries below startCount are the start terminals, whose own errors are recorded up
            // front but do not cause a message.
            int startCount = 0;
            bool errorNotFound = false;
            //Initialize the Stack by searching through the starting node's terminals
            foreach (Terminal t in startingPluginNodeTerminals)
            {
                // Despite its name, this flag becomes true once a terminal error is known,
                // including one on a start terminal.
                errorNotFound |= t.HasAnyErrors();
                visited.Add(t);
                stack.Add(t);
                startCount++;
            }
            // Stack.Count is changing as we find promising branches to visit
            for (int i = 0; (i < stack.Count) && !(errorNotFound && nodeError); i++)
            {
                // Search left and right of a node (not usually expected to find a node error by searching outward, though)
                Node t = stack[i].ParentNode;
                if (!nodeError && t.HasAnyErrors())
                {
                    nodeError = true;
                }
                // Stop looking once you have reached a terminal you are supposed to
                if (i >= startCount && !errorNotFound && stack[i].HasAnyErrors())
                {
                    //We Found a Type Error,
                    errorNotFound = true;
                    // because later versions of these nodes may use dynamic type inference to call on + generic nodes
                    // with recommended or optional inputs that are currently pulling a type from one of them
                    // just leave an error on the plugin termina
                    // which will be propped out in precompile
                    // #ThisIsWhyTerminalsAreVoidOnTypeError
                    startingPluginNodeTerminals[0].SetDfirMessage(TerminalUserMessages.PluginNodeTerminalBad);
                    typeError = true;
                }

                // This is a graph, so we could have visited everything on left. Given Id's, we could skip around the loop.
                // Don't cross the exterior boundary
                foreach (Terminal q in t.ConnectedOutputs.Where(term => !endTerminals.Contains(term)))
                {
                    Terminal connectedTerminal = q.ConnectedTerminal;
                    // The visited set keeps each terminal to one entry, so cycles and joins in the
                    // graph cannot loop forever.
                    if (visited.Add(connectedTerminal))
                    {
                        stack.Add(connectedTerminal);
                    }
                }
            }
        }

        /// <summary>
        /// ITypeAndErrorAcceptor for calling on NodeGallery based PluginNode 's node genie functions to resolve terminal types
        /// </summary>
        private sealed class DfirTerminalPopulatingAcceptor : ITypeAndErrorAcceptor
        {
            /// <summary>
            /// contains a ref to the destintation terminal
            /// </summary>
            public struct ThisArgs
            {
                /// <summary>
                /// constructs the object
                /// </summary>
                /// <param name="terminal">terminal to contain a reference to</param>
                public ThisArgs(Terminal terminal)
                {
                    DestinationTerminal = terminal;
                }

                // public field OK since all you can do is to pass this value back as an opaque instance of DfirTerminalPopulatingAcceptor
                /// <summary>
                /// contains a ref to the destintation terminal
                /// </summary>
                public Terminal DestinationTerminal;
            }

            /// <summary>
            /// ctor - The constructor is private so that this is only instantiated via StaticInstance.
            /// </summary>
            private DfirTerminalPopulatingAcceptor()
            {
            }

            /// <summary>
            /// Accepts type
            /// </summary>
            /// <param name="args">The destination arguments.</param>
            /// <param name="type">The type to apply.</param>
            public void AcceptType(object args, ValriTor type)
            {
                // The args must be a ThisArgs; any other object makes this cast throw.
                var thisArgs = (ThisArgs)args;
                // The type is assigned only when it differs, so an equal type does not cause a
                // needless update.
                if (!thisArgs.DestinationTerminal.DataType.Equals(type))
                {
                    thisArgs.DestinationTerminal.DataType = type;
                }
            }

            /// <summary>
            /// Accepts the Message
            /// </summary>
            /// <param name="args">The destination arguments.</param>
            /// <param name="message">The message to apply.</param>
            /// <param name="messageSourceTerminal">The terminal the message comes from.</param>
            public void AcceptMessage(object args, DfirMessage message, Terminal messageSourceTerminal)
            {
                var thisArgs = (ThisArgs)args;
                thisArgs.DestinationTerminal.SetDfirMessage(message);
            }

            /// <inheritdoc /> 
            public void AcceptUsage(object thisArgs, TerminalUsage usage)
            {
                var t = (ThisArgs)thisArgs;
                // Only Required and Recommended change the destination; Optional and other usages
                // leave it as it is.
                switch (usage)
                {
                    case TerminalUsage.Required:
                        t.DestinationTerminal.Usage = usage; // Required always takes precedence
                        // Recommended may only update a usage that is not Required:
                        break;
                    case TerminalUsage.Recommended:
                        // Recommended never lowers a terminal that is already Required.
                        if (t.DestinationTerminal.Usage != TerminalUsage.Required)
                        {
                            t.DestinationTerminal.Usage = usage;
                        }
                        break;
                }
            }

            /// <summary>
            /// Get an instance of the class
            /// </summary>
            public static readonly DfirTerminalPopulatingAcceptor StaticInstance = new DfirTerminalPopulatingAcceptor();
        }
    }
}
