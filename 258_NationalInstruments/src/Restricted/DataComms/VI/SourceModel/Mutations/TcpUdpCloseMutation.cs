using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments;
using NationalInstruments.DynamicProperties;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.SourceModel.Mutations
{
    /// <summary>
    /// Extracts the contents of the LV.TCP.Close.Connection and LV.UDP.Close nodes from the structure nodes in which they
    /// are placed, and nests them instead in FlatSequence nodes.
    /// </summary>
    [ExcludeFromCodeCoverage]
    class TcpUdpCloseMutation : IXmlMutation
    {
        #region IXmlMutation Members

        /// <summary>
        /// Returns the mutation attributes
        /// </summary>
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.RequireMutationInWhenMajorVersionChange;
            }
        }

        /// <summary>
        /// Returns the SM.All version that created the mutation
        /// </summary>
        public Version Version
        {
            get
            {
                return @"4.0.0d0".Parse();
            }
        }

        /// <summary>
        /// Returns the date that the mutation was added.
        /// </summary>
        public DateTime DateAdded
        {
            get
            {
                return new(2015, 06, 24);
            }
        }

        /// <summary>
        /// Transforms the contents of the flesh out nodes in which LV.TCP.Close.Connection and LV.UDP.Closeare placed in, so as
        /// to nest them instead in FlatSequence nodes.
        /// </summary>
        /// <param name="rootElement">Root XML element (LabVIEW VI).</param>
        /// <param name="addedNamespaces">Namespaces added by the mutation.</param>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;

            // Both kinds of close node are collected first. This way the tree is not altered by
            // MutateNode while the Descendants queries are still being enumerated.
            List<XElement> tcpCloseMutationElements = new();

            foreach (var e in rootElement.DescendantsAndSelf(XName.Get(TcpCloseConnectionElementName, DataCommsNamespaceSchema.ParsableNamespaceName)))
            {
                tcpCloseMutationElements.Add(e);
            }
            foreach (var e in rootElement.DescendantsAndSelf(XName.Get(UdpCloseConnectionElementName, DataCommsNamespaceSchema.ParsableNamespaceName)))
            {
                tcpCloseMutationElements.Add(e);
            }

            foreach (var element in tcpCloseMutationElements)
            {
                List<XElement> wires = new();
                // The node must carry an Id, or the dereference throws. Wires are matched by the
                // text "(Id:", so node 12 matches "(12:connection ID)" but not "(112:connection
                // ID)".
                string originalId = element.Attribute(XName.Get("Id"))!.Value;
                bool foundConnectionIdOutWire = false;
                bool foundConnectionWire = false;
                // Only wires that are siblings of the node are examined. Wires in other diagrams
                // or structures are ignored.
                foreach (var wire in element.Parent!.Elements(XName.Get("Wire", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName)))
                {
                    string wireContent = wire.ToString();
                    if (wireContent.Contains("(" + originalId + ":"))
                    {
                        // ":connection ID out)" and ":connection ID)" never match the same joint,
                        // so each test picks out one terminal.
                        if (wireContent.Contains(":connection ID out)"))
                        {
                            foundConnectionIdOutWire = true;
                        }
                        if (wireContent.Contains(":connection ID)"))
                        {
                            foundConnectionWire = true;
                        }
                        wires.Add(wire);
                    }
                }

                if (foundConnectionWire && foundConnectionIdOutWire)
                {
                    // This is recomputed for every node because earlier iterations have added
                    // elements with new Ids to the tree. Reusing a stale maximum would hand out
                    // duplicate Ids.
                    uint nextContentId = MutationHelpers.FindMaxContentId_DoNotCallInNewMutations(rootElement);
                    // The Id must parse as a uint, or this throws.
                    mutated |= MutateNode(wires, element, uint.Parse(originalId, CultureInfo.CurrentCulture), nextContentId);
                }
            }

            // No namespaces are reported as added.
            addedNamespaces = null;
            return mutated;
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="rootElement">Root XML element (LabVIEW VI).</param>
        /// <param name="addedNamespaces">Namespaces added by the mutation.</param>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // There is no backward transformation. Reporting false leaves the document unchanged.
            addedNamespaces = null;
            return false;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Performs mutation needed to move the node and wires.
        /// </summary>
        /// <param name="wires">The set of wires found connected.</param>
        /// <param name="node">The node to move out of the structure and onto a node that maintains the structure.</param>
        /// <param name="nodeId">The Id of the node being moved.</param>
        /// <param name="nextContentId">The next Id that can be used in the project.</param>
        private bool MutateNode(List<XElement> wires, XElement node, uint nodeId, uint nextContentId)
        {
            #region Validate

            // Validation runs before anything is removed, so a rejected node leaves the tree
            // exactly as it was.
            if (!Validate(wires, node, nodeId))
            {
                return false;
            }

            #endregion

            var parent = node.Parent!;
            node.Remove();
            // Bounds is read as "x y width height". The sequence is placed 20 up and to the left.
            // For example, "100 200 40 40" gives a sequence at "80 180 60 80", and the node sits
            // at 10 10 inside the 60 by 80 frame.
            var top = node.Attribute(XName.Get("Bounds"))!.Value.Split(' ');
            var newTop = $"{int.Parse(top[0], CultureInfo.CurrentCulture) - 20} {int.Parse(top[1], CultureInfo.CurrentCulture) - 20}";
            XElement flatSequence = new(XName.Get(FlatSequenceElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName));
            flatSequence.SetAttributeValue(XName.Get("Bounds"), $"{newTop} 60 80");
            // New Ids are pre-incremented from the maximum, so the first one is max + 1.
            // Allocation order is sequence, frame, then for each wire a tunnel and possibly an
            // inner wire.
            var flatSequenceId = ++nextContentId;
            flatSequence.SetAttributeValue(XName.Get("Id"), flatSequenceId);

            XElement frame = new(XName.Get(FlatSequenceFrameElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName));
            frame.SetAttributeValue(XName.Get("Bounds"), "0 0 60 80");
            var frameId = ++nextContentId;
            frame.SetAttributeValue(XName.Get("Id"), frameId);
            flatSequence.Add(frame);

            node.Attribute(XName.Get("Bounds"))!.SetValue("10 10 40 40");
            frame.Add(node);

            parent.Add(flatSequence);

            int topLeftConnectionYLocation = 20;
            int topRightClosingConnectorYLocation = 20;
            XElement? newConnectionIdWire = null, outputConnectionIdOutWire = null;
            uint oldOutputConnectionIdOutWireId = 0;
            foreach (var wire in wires)
            {
                string joints = wire.Attribute(XName.Get("Joints"))!.Value;
                List<string> parsedJoints = FindJoints(joints);
                // The first number in the wire's joints decides the side. If it is not this node,
                // the tunnel docks left at x -4 and the stack steps 10 down from y 20. Otherwise
                // it docks right at x 81 and steps 30. Validate has already ensured the joint list
                // is not empty.
                var connectionIsOut = FindWireIds(parsedJoints)[0] != nodeId;
                var connection = new XElement(XName.Get(FlatSequenceTunnelElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName));
                connection.SetAttributeValue(XName.Get("Bounds"), $"{(connectionIsOut ? -4 : 81)} {(connectionIsOut ? topLeftConnectionYLocation : topRightClosingConnectorYLocation)} 13 10");
                connection.SetAttributeValue(XName.Get("Docking"), connectionIsOut ? "Left" : "Right");
                uint tunnelID = ++nextContentId;
                connection.SetAttributeValue(XName.Get("Id"), tunnelID);

                uint oldConnectionTunnelID = uint.Parse(wire.Attribute(XName.Get("Id"))!.Value, CultureInfo.CurrentCulture);
                string? node1Joint = parsedJoints.FirstOrDefault(m => m.Contains("(" + nodeId + ":"));
                // The outer wire now ends on the tunnel, addressed as "(tunnel:sequence)", instead
                // of on the node. Replace rewrites every occurrence of the node's joint text.
                wire.SetAttributeValue(XName.Get("Joints"), joints.Replace(node1Joint!, "(" + tunnelID + ":" + flatSequenceId + ")"));

                // The connection ID out tunnel gets no inner wire of its own. It is joined below
                // onto the inner connection ID wire.
                if (node1Joint!.Contains("connection ID out"))
                {
                    outputConnectionIdOutWire = connection;
                    oldOutputConnectionIdOutWireId = oldConnectionTunnelID;
                }
                else
                {
                    var wireId = ++nextContentId;
                    XElement newWire = new(XName.Get("Wire", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName));
                    newWire.SetAttributeValue(XName.Get("Id"), wireId);
                    // The inner wire runs from the tunnel's frame side to the node's original
                    // joint, restoring the "N" prefix that FindJoints drops.
                    newWire.SetAttributeValue(XName.Get("Joints"), "N(" + tunnelID + ":" + frameId + ") N" + node1Joint);

                    frame.Add(newWire);
                    // Terminals maps the outer side, "sequence=old wire Id", and the inner side,
                    // "frame=new wire Id".
                    connection.SetAttributeValue(XName.Get("Terminals"), flatSequenceId + "=" + oldConnectionTunnelID + ", " + frameId + "=" + wireId);

                    // Joints containing "connection ID out" were handled above, so this matches
                    // only the input connection ID.
                    if (node1Joint.Contains("connection ID"))
                    {
                        newConnectionIdWire = newWire;
                    }
                }
                flatSequence.Add(connection);
                if (connectionIsOut)
                {
                    topLeftConnectionYLocation += 10;
                }
                else
                {
                    topRightClosingConnectorYLocation += 30;
                }
            }

            // Both wires are non-null here because Validate required one joint of each kind. One
            // inner wire now links the node's connection ID input and the output tunnel. That
            // tunnel's frame side lists no wire Id.
            var ourPartToConnect = newConnectionIdWire!.Attribute(XName.Get("Joints"))!.Value;
            newConnectionIdWire.SetAttributeValue(XName.Get("Joints"), ourPartToConnect + " N(" + outputConnectionIdOutWire!.Attribute(XName.Get("Id"))!.Value + ":" + frameId + ")");
            outputConnectionIdOutWire.SetAttributeValue(XName.Get("Terminals"), flatSequenceId + "=" + oldOutputConnectionIdOutWireId + ", " + frameId);

            return true;
        }

        /// <summary>
        /// Performs validation to determine if our mutation can and should run.
        /// </summary>
        /// <param name="wires">The list of wires found connected to the node.</param>
        /// <param name="node">The node we are going to move out of the structure it is in.</param>
        /// <param name="nodeId">The ID of the node being moved.</param>
        private bool Validate(IEnumerable<XElement> wires, XElement node, uint nodeId)
        {
            var sawConnectionId = false;
            var sawConnectionidOut = false;

            if (node.Parent == null)
            {
                return false; // Can't handle case when node is not top level.
            }

            // Make sure that there is exactly two wires connected to the SEQ node, and that one of them is connectionId-in, and that one is connectionId-out. 
            foreach (var wire in wires)
            {
                List<string> parsedJoints = FindJoints(wire.Attribute(XName.Get("Joints"))!.Value);
                // A wire with no joints, or with none on this node, rejects the whole node.
                if (parsedJoints.Count == 0)
                {
                    return false;
                }
                string? node1Joint = parsedJoints.FirstOrDefault(m => m.Contains("(" + nodeId + ":"));
                if (node1Joint == null)
                {
                    return false;
                }
                if (node1Joint.Contains("connection ID out"))
                {
                    sawConnectionidOut = true;
                }
                else if (node1Joint.Contains("connection ID"))
                {
                    sawConnectionId = true;
                }
            }
            // Both an input and an output connection ID joint must be seen for the mutation to
            // proceed.
            return sawConnectionId && sawConnectionidOut;
        }

        /// <summary>
        /// Parses ID of wires from the joints attribute of the node in XML text.
        /// </summary>
        /// <param name="joints">List of joints containing wire IDs.</param>
        /// <returns>List of wire IDs.</returns>
        private List<uint> FindWireIds(List<string> joints)
        {
            List<uint> wireIds = new();
            foreach (var joint in joints)
            {
                // Each joint contributes the first run of digits it contains, which is the element
                // Id in "(Id:terminal)". Joints without digits are skipped, so indices line up
                // only when every joint has one.
                Regex plainNumberRegex = new(@"\d+");
                Match match = plainNumberRegex.Match(joint);
                if (match.Success)
                {
                    wireIds.Add(uint.Parse(match.Groups[0].Value, CultureInfo.CurrentCulture));
                }
            }
            return wireIds;
        }

        /// <summary>
        /// Parses an array of "joint" objects from the Wire element in >XML text.
        /// </summary>
        /// <param name="input">The raw text of the wire.</param>
        /// <returns>A list of joint strings.</returns>
        private List<string> FindJoints(string input)
        {
            List<string> output = new();
            while (input.Length > 0)
            {
                // A joint runs from "(" to the first ")" that is not preceded by a backslash. This
                // keeps escaped names such as "timeout ms (25000\)" whole. For example, "N(12:a)
                // N(15:b)" yields "(12:a)" and "(15:b)".
                input = input.Substring(input.IndexOf("(", StringComparison.CurrentCultureIgnoreCase));
                char[] inputArray = input.ToCharArray();
                int i = 1;
                while ((inputArray[i] != ')' || inputArray[i - 1] == '\\') && i < inputArray.Length)
                {
                    i++;
                }
                // The pre-increment includes the closing parenthesis in the joint.
                string joint = input.Substring(0, ++i);
                // Only parenthesised text containing a colon, in the form "(Id:terminal)", is kept
                // as a joint.
                if (joint.Contains(':'))
                {
                    output.Add(joint);
                }
                input = input.Substring(i);
            }
            return output;
        }

        #region XML Element/Attribute Names

        private const string FlatSequenceElementName = "FlatSequence";
        private const string FlatSequenceFrameElementName = "FlatSequence.Frame";
        private const string FlatSequenceTunnelElementName = "FlatSequence.Tunnel";

        private const string TcpCloseConnectionElementName = "TcpCloseConnection";
        private const string UdpCloseConnectionElementName = "UdpClose";

        #endregion
        #endregion

    }
}
