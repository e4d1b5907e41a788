using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Renames the stop and continue terminals to the new condition terminal, adds a condition terminal value,
    /// and changes the orientation of the terminals.
    /// </summary>
    [SuppressMessage(Justifications.None, "UnusedType.Global", Justification = Justifications.UsedThroughReflectionOMC)]
    internal class ConditionalLoopTunnelMutation : IXmlMutation
    {
        
        /// <summary>
        /// The constructor for <see cref="ConditionalLoopTunnelMutation"/>.
        /// </summary>
        public ConditionalLoopTunnelMutation()
        {
        }

        /// <summary>
        /// The mutation attributes: only applicable in forward compatibility.
        /// </summary>
        public virtual MutationAttributes Attributes
        {
            get { return MutationAttributes.NoBackward; }
        }

        /// <summary>
        /// Gets the version of LabVIEW that the mutation applies at.
        /// </summary>
        public Version Version
        {
            get
            { 
                return _version;
            }
        }

        /// <summary>
        /// Gets the date that this mutation was added.
        /// </summary>
        public DateTime DateAdded
        {
            get
            { 
                return _date;
            }
        }



        /// <summary>
        /// A mutation that:
        /// 1. Renames the stop and continue terminals to the new condition terminal
        /// 2. The terminals of condition tunnel are left side inner and right side output, resulting in breakage in 16.0 help reference test.This mutator also changes the orientation of the terminals and negate the wire edged terminals
        /// 3. Updates wires that connect the condition tunnel to the rest of the VI.
        /// </summary>
        /// <param name="rootElement">The xml root element.</param>
        /// <param name="addedNamespaces">A dictionary of namespaces that were added as a result of the mutation; always null here.</param>
        /// <returns>True if the mutation occurred, otherwise false.</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            // Project files hold no diagrams, so they are left untouched and reported as not
            // mutated.
            if (MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }
            bool mutated = false;
            // Wires are only collected in this pass; rewriting them here would miss tunnels that
            // appear later in document order.
            List<XElement> wiresToUpdate = new List<XElement>();
            List<Tuple<string, string>> wireUpdates = new List<Tuple<string, string>>();

            XName wireName = XName.Get("Wire", "http://www.ni.com/PlatformFramework");
            foreach (var tunnelElement in rootElement.Descendants())
            {
                // A tunnel is matched by element name from any of the three loop namespaces; wires
                // are also collected here, so one descent over the tree covers both.
                bool isConditionalLoopTunnel = _tunnelNames.Any(tunnelName=> tunnelElement.Name == tunnelName);
                if (tunnelElement.Name == wireName && tunnelElement.Attribute("Joints")!= null)
                {
                    wiresToUpdate.Add(tunnelElement);
                }

                if (isConditionalLoopTunnel)
                {
                    var terminalsAttribute = tunnelElement.Attribute("Terminals");
                    var idAttribute = tunnelElement.Attribute("Id");
                    // A tunnel missing either attribute is skipped; without an Id no wire
                    // reference could be rewritten to follow its new terminal names.
                    if (terminalsAttribute != null && idAttribute != null)
                    {
                        tunnelElement.SetAttributeValue("Terminals", MutateTerminalsAttribute(terminalsAttribute.Value, idAttribute.Value, wireUpdates));
                        mutated = true;
                    }
                }
            }

            // With no tunnel changed, wireUpdates is empty and the collected wires need no
            // rewrite.
            if (!mutated)
            {
                return false;
            }

            // Update the wires, in a second pass, so the wires are not updated before the tunnels.
            foreach (var wire in wiresToUpdate)
            {
                var oldWireJointsValue = wire.Attribute("Joints").Value;

                foreach (var replacement in wireUpdates)
                {
                    // Replacements are applied in order and each replacement's text includes the
                    // tunnel Id and parentheses, e.g. "(t5:0)" becomes "(t5:o0)", so one tunnel's
                    // terminals cannot match another's.
                    oldWireJointsValue = oldWireJointsValue.Replace(replacement.Item1, replacement.Item2);
                }

                wire.SetAttributeValue("Joints", oldWireJointsValue);
            }

            return true;
        }

        /// <summary>
        /// Rewrites a comma-separated terminal list, keeping any "=value" suffix. For example "0=a,
        /// 1=b, 2=c" becomes "o0=a, i0=b, condition=c", and wire updates are recorded for 0→o0,
        /// 1→i0 and 2→condition. At least two entries are required or indexing throws.
        /// </summary>
        private static  string MutateTerminalsAttribute(string oldTerminalsValue, string tunnelId, List<Tuple<string, string>> wireUpdates)
        {
            StringBuilder terminalsValue = new StringBuilder();
            var terminalSubstrings = oldTerminalsValue.Split(_terminalTokenSeparator, StringSplitOptions.RemoveEmptyEntries);

            string terminalName;
            string newTerminalName = "o0";
            terminalsValue.Append(newTerminalName);
            // An entry without '=' is taken whole as the terminal name; '=' at position 0 also
            // falls to this branch, since the check is for greater than zero.
            string terminalOld = terminalSubstrings[0].Trim();
            int equalSignIdx = terminalOld.IndexOf('=');
            if (equalSignIdx > 0)
            {
                terminalsValue.Append(terminalOld.Substring(equalSignIdx));
                terminalName = terminalOld.Substring(0, equalSignIdx);
            }
            else
            {
                terminalName = terminalOld;
            }
            terminalsValue.Append(", ");
            AddWireUpdate(tunnelId, terminalName, newTerminalName, wireUpdates);

            newTerminalName = "i0";
            terminalsValue.Append(newTerminalName);
            terminalOld = terminalSubstrings[1].Trim();
            equalSignIdx = terminalOld.IndexOf('=');
            if (equalSignIdx > 0)
            {
                terminalsValue.Append(terminalOld.Substring(equalSignIdx));
                terminalName = terminalOld.Substring(0, equalSignIdx);
            }
            else
            {
                terminalName = terminalOld;
            }
            // The separator before the optional third entry is appended inside that branch, so a
            // two-entry list ends without a trailing comma.
            AddWireUpdate(tunnelId, terminalName, newTerminalName, wireUpdates);

            // It is possibile there is no condition tunnel
            if (terminalSubstrings.Length == 3)
            {
                newTerminalName = "condition";
                // The old name for the third terminal is read from the entry, as for the others.
                terminalsValue.Append(", ").Append(newTerminalName);
                terminalOld = terminalSubstrings[2].Trim();
                equalSignIdx = terminalOld.IndexOf('=');
                if (equalSignIdx > 0)
                {
                    terminalsValue.Append(terminalOld.Substring(equalSignIdx));
                    terminalName = terminalOld.Substring(0, equalSignIdx);
                }
                else
                {
                    terminalName = terminalOld;
                }
                AddWireUpdate(tunnelId, terminalName, newTerminalName, wireUpdates);
            }

            return terminalsValue.ToString();
        }

        private static void AddWireUpdate(string tunnelId, string oldTerminalName, string newTerminalName, List<Tuple<string, string>> wireUpdates)
        {
            // Invariant culture keeps the "(id:name)" text identical to how joints are stored,
            // whatever the machine locale.
            wireUpdates.Add(Tuple.Create(
                string.Format(CultureInfo.InvariantCulture, "({0}:{1})", tunnelId, oldTerminalName),
                string.Format(CultureInfo.InvariantCulture, "({0}:{1})", tunnelId, newTerminalName)));
        }

        /// <summary>
        /// Backward mutation is not supported by this mutation; nothing is changed.
        /// </summary>
        /// <param name="rootElement">The xml root element.</param>
        /// <param name="addedNamespaces">The namespaces that were added as a result of the mutation; always null.</param>
        /// <returns>Always false.</returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return false;
        }

        /// <summary>
        /// Version and date are fixed for the type; the constructor takes no arguments, so every
        /// instance reports the same values.
        /// </summary>
        private static readonly Version _version = "4.0.0d10".Parse();
        private static readonly DateTime _date = new DateTime(2015, 7, 6);
        private static readonly XName[] _tunnelNames = new[]
        {
            XName.Get("LoopTunnel", "http://www.ni.com/LabVIEW.VI"), 
            XName.Get("ClockDrivenLoop.Tunnel", "http://www.ni.com/LabVIEW.FPGA"), 
            XName.Get("ConfigurableWhileLoop.ConfigurableLoopTunnel", "http://www.ni.com/X3")
        };
        /// <summary>
        /// Splitting drops empty entries, so a stray or trailing comma does not shift the positions
        /// used for o0, i0 and condition.
        /// </summary>
        private static readonly char[] _terminalTokenSeparator = new[]{','};
    }
}
