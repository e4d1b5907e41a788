using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using System.Globalization;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// IXmlMutation to update the id for a method call on a terminal so the terminal still connects and the .vi will still be runnable
    /// </summary>
    public class VirtualInstrumentTerminalIdMutation : IXmlMutation
    {
        /// <summary>
        /// Keyed by MethodCall Target value; each entry lists the old and new terminal id pairs for
        /// that target.
        /// </summary>
        private readonly Dictionary<string, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo;
        private readonly XName _blockDiagramXName = XName.Get("BlockDiagram", "http://www.ni.com/LabVIEW.VI");
        private readonly XName _idXName = XName.Get("Id");
        private readonly XName _wireXName = XName.Get("Wire", "http://www.ni.com/PlatformFramework");
        private readonly XName _jointsXName = XName.Get("Joints");
        // methodcall xml names
        private readonly XName _methodCall = XName.Get("MethodCall", "http://www.ni.com/MocCommon");
        private readonly XName _terminal = XName.Get("Terminal", "http://www.ni.com/PlatformFramework");
        private readonly XName _target = XName.Get("Target");

        /// <summary>
        /// Constructs the mutation
        /// </summary>
        /// <param name="mutationInfo">Terminal renames keyed by method call target</param>
        /// <param name="version">Version that the mutation will run from/to</param>
        /// <param name="dateAdded">Date the mutation was added</param>
        /// <param name="attributes"><see cref="MutationAttributes"/> indicating when the mutation can run</param>
        public VirtualInstrumentTerminalIdMutation(Dictionary<string, IEnumerable<TerminalRenameMutationInfo>> mutationInfo, Version version, DateTime dateAdded, MutationAttributes attributes)
        {
            _mutationInfo = mutationInfo;
            Version = version;
            DateAdded = dateAdded;
            Attributes = attributes;
        }

        /// <inheritdoc/>
        public MutationAttributes Attributes { get; private set; }

        /// <inheritdoc/>
        public Version Version { get; private set; }

        /// <inheritdoc/>
        public DateTime DateAdded { get; private set; }

        /// <inheritdoc/>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return Mutate(ref rootElement, true);
        }

        /// <inheritdoc/>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return Mutate(ref rootElement, false);
        }

        /// <summary>
        /// Mutates Id for the provided terminals to update for renamed terminals and update wire connections if the terminal ids change
        /// </summary>
        /// <param name="rootElement">rootElement being mutated</param>
        /// <param name="mutateForward">If true will convert old id to new id and if false will convert new id to old id</param>
        /// <returns>If the element was modified</returns>
        private bool Mutate(ref XElement rootElement, bool mutateForward)
        {
            bool modified = false;
            // Maps each matching MethodCall's Id to its Target, so wires can be found by block id
            // in the second pass. A duplicate block Id throws on Add.
            Dictionary<string, string> methodCallIdToTargetMap = new Dictionary<string, string>();
            // get VI root block diagram
            XElement blockDiagram = rootElement.Descendants(_blockDiagramXName).FirstOrDefault();

            // Files without a BlockDiagram are left untouched and reported as unmodified.
            if (blockDiagram == null)
            {
                return false;
            }

            // find method call ids, add to map, and find terminals
            foreach (var blockDiagramElement in blockDiagram.Descendants())
            {
                // Only MethodCall elements whose Target has rename info are changed. Terminal ids
                // nested inside them are rewritten, and these edits set modified as wire changes do.
                if (blockDiagramElement.Name.Equals(_methodCall))
                {
                    var targetAttribute = blockDiagramElement.Attribute(_target);
                    if (targetAttribute != null && _mutationInfo.ContainsKey(targetAttribute.Value))
                    {
                        var blockIdAttribute = blockDiagramElement.Attribute(_idXName);
                        if (blockIdAttribute != null)
                        {
                            methodCallIdToTargetMap.Add(blockIdAttribute.Value, targetAttribute.Value);
                        }
                        var methodCallDecendants = blockDiagramElement.Descendants(_terminal);
                        foreach (var terminalElement in methodCallDecendants)
                        {
                            var terminalId = terminalElement.Attribute(_idXName);
                            if (terminalId != null)
                            {
                                if (mutateForward)
                                {
                                    // Uses the first matching pair, so duplicate old ids in one
                                    // target's list resolve to the earliest entry.
                                    if (_mutationInfo[targetAttribute.Value].Any(terminalInfo => terminalInfo.OldTerminalIdentifier.Equals(terminalId.Value)))
                                    {
                                        terminalId.SetValue(_mutationInfo[targetAttribute.Value].First(terminalInfo => terminalInfo.OldTerminalIdentifier.Equals(terminalId.Value)).NewTerminalIdentifier);
                                        modified = true;
                                    }
                                }
                                else if (_mutationInfo[targetAttribute.Value].Any(terminalInfo => terminalInfo.NewTerminalIdentifier.Equals(terminalId.Value)))
                                {
                                    terminalId.SetValue(_mutationInfo[targetAttribute.Value].First(terminalInfo => terminalInfo.NewTerminalIdentifier.Equals(terminalId.Value)).OldTerminalIdentifier);
                                    modified = true;
                                }
                            }
                        }
                    }
                }
            }


            // find wires and update any joints that match
            foreach (var wireElement in blockDiagram.Descendants(_wireXName))
            {
                var jointsAttribute = wireElement.Attribute(_jointsXName);
                if (jointsAttribute != null)
                {
                    var wireValue = jointsAttribute.Value;

                    // Every wire is checked against every renamed block, so a wire that joins two
                    // such blocks is updated for both.
                    foreach (var methodCallId in methodCallIdToTargetMap.Keys)
                    {
                        // create joint string exactly how it will appear in the file, i.e., (4cf3ff22-0000-0000-86c2-b7da0b223b94: => (BlockId: within the string
                        string jointString = string.Format(CultureInfo.InvariantCulture, "({0}:", methodCallId);

                        // if wire contains function block id
                        if (wireValue.Contains(jointString))
                        {
                            // find the methodcall block which corresponds to block id wire touches
                            string targetId = methodCallIdToTargetMap[methodCallId];
                            var pendingTerminals = new List<string>();

                            foreach (var terminal in _mutationInfo[targetId])
                            {
                                // build joint terminal with method call block id and old terminal with addition brace added at the end
                                string oldTerminal = jointString + (mutateForward ? terminal.OldTerminalIdentifier : terminal.NewTerminalIdentifier) + ")";

                                // build new joint for block
                                string newTerminal = jointString + (mutateForward ? terminal.NewTerminalIdentifier : terminal.OldTerminalIdentifier) + ")";

                                // if wire contains old joint, replace and set new value
                                if (wireValue.Contains(oldTerminal))
                                {
                                    modified = true;
                                    string placeholder = jointString + "\u0001" + pendingTerminals.Count.ToString(CultureInfo.InvariantCulture) + ")";
                                    string newWireValue = wireValue.Replace(oldTerminal, placeholder);
                                    // Placeholders keep later pairs from matching text that an
                                    // earlier pair already rewrote within the same pass.
                                    wireValue = newWireValue;
                                    pendingTerminals.Add(newTerminal);
                                }
                            }
                            for (int i = 0; i < pendingTerminals.Count; i++)
                            {
                                wireValue = wireValue.Replace(jointString + "\u0001" + i.ToString(CultureInfo.InvariantCulture) + ")", pendingTerminals[i]);
                            }
                            if (pendingTerminals.Count > 0)
                            {
                                wireElement.Attribute(_jointsXName).SetValue(wireValue);
                            }
                        }
                    }
                }
            }
            return modified;
        }
    }
}
