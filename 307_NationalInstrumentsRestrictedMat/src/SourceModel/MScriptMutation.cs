/*
 * Upgrades a persisted XML model in place by rewriting each math node, replacing each script
 * definition and deleting settings, breakpoint and probe elements. Each math node becomes a flat
 * sequence with one frame. The frame gets tunnels for error in, error out and each variable, plus
 * label comments, and the node's script text is written to a new uniquely named .m file whose path
 * appears in a frame comment. Each script definition becomes an external-file reference that keeps
 * its id and name. Every new element takes its id from one counter, passed by ref through each
 * creating helper, so no two new elements share an id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Handles the upgrade of MathScript content to the 5.2.0f1 version of the namespace.
    /// </summary>
    internal class MScriptMutation : ForwardMutation
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public MScriptMutation(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Implements the logic needed to upgrade from the last version LabVIEW shipped to the current one.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement,
            out IDictionary<string, System.Version> addedNamespaces)
        {
            // Set by any of the three passes below; when it stays false the method returns false
            // and addedNamespaces stays null.
            var mutated = false;
            addedNamespaces = null;
            // New ids start one above the largest existing content id; e.g. a maximum of 41 gives
            // the sequence 42, its frame 43, then tunnels, comments, literals and wires in
            // creation order.
            uint nextId = rootElement.FindMaxContentId() + 1;
            // Materialized first because each node is removed from the tree while this loop runs,
            // which would disturb a lazy Descendants walk.
            var mathNodes = rootElement.Descendants(_mathNodeXName).ToList();
            foreach (XElement node in mathNodes)
            {
                mutated = true;
                MutateMathNode(rootElement, ref nextId, node);
            }

            // Materialized for the same reason: each definition's parent is replaced and removed
            // during the loop.
            var enclosingModelXmls = rootElement.Descendants(_mScriptDefinitionXName).ToList();
            foreach (XElement enclosingModelXml in enclosingModelXmls)
            {
                mutated = true;
                MutateMScriptDefinition(rootElement, enclosingModelXml);
            }

            XName[] toRemoveXNames = new[]
            {
                _mScriptProjectSettingsDefinitionXName,
                _mScriptBreakpointXName,
                _mScriptDocumentProbeXName,
                _mScriptProbeXName
            };
            // ToList takes a snapshot before removal, so removing matches does not cut the lazy
            // walk short.
            rootElement.Descendants().Where(a => toRemoveXNames.Contains(a.Name)).ToList().ForEach(a =>
            {
                a.Remove();
                mutated = true;
            });

            if (mutated)
            {
                // Reports the namespaces of the elements this mutation creates: wires and
                // references, flat sequence parts, and comments and literals.
                addedNamespaces = new Dictionary<string, System.Version>
                {
                    { PlatformFrameworkNamespace, "5.2.0f1".Parse() }, { VINamespace, "5.2.0d9".Parse() },
                    { MocCommonNamespace, "5.2.0f0".Parse() }
                };
            }

            return mutated;
        }

        private static void MutateMScriptDefinition(XElement rootElement, XElement mScriptDefinition)
        {
            // Precondition: the definition sits inside the old reference element, which must carry
            // Id and Name; a missing attribute makes .Value throw a NullReferenceException.
            XElement oldEmbeddedDefRefXml = mScriptDefinition.Parent;
            string oldEmbeddedDefRefId = oldEmbeddedDefRefXml.Attribute(XName.Get("Id")).Value;
            string name = oldEmbeddedDefRefXml.Attribute(XName.Get("Name")).Value;
            string fileName = mScriptDefinition.Attribute(XName.Get("StoragePath")).Value;

            // The replacement keeps the old Id, so the component item properties matched below by
            // that id still point at it.
            XElement embeddedRefXml = new XElement(_embeddedDefinitionReferenceXName);
            embeddedRefXml.SetAttributeValue(XName.Get("Id"), oldEmbeddedDefRefId);
            embeddedRefXml.SetAttributeValue(XName.Get("ModelDefinitionType"), ExternalFileTypeName);
            embeddedRefXml.SetAttributeValue(XName.Get("Name"), name);

            // Inserting after, then removing, keeps the replacement at the old element's position
            // among its siblings.
            oldEmbeddedDefRefXml.AddAfterSelf(embeddedRefXml);
            oldEmbeddedDefRefXml.Remove();

            XElement externalFileXml =
                new XElement(_externalFileXName);
            embeddedRefXml.Add(externalFileXml);

            // The StoragePath attribute becomes the text of a p.StoragePath child under
            // ExternalFile.
            XElement fileNameXml = new XElement(_pStoragePathXName);
            fileNameXml.SetValue(fileName);
            externalFileXml.Add(fileNameXml);

            // clear the Exported attribute of component item properties that reference the file
            rootElement.Descendants(_componentItemPropertiesXName)
                .Where(a => a.Attribute(XName.Get("AssociatedEnvoyId")).Value == oldEmbeddedDefRefId).ToList()
                .ForEach(a => { a.SetAttributeValue(XName.Get("Exported"), null); });
        }

        private static void MutateMathNode(XElement rootElement, ref uint nextId, XElement mathNode)
        {
            // Used to find wires and terminals, whose joints are written as "N(nodeId:terminal)".
            string mathNodeId = mathNode.Attribute(XName.Get("Id")).Value;

            // Sequence and frame ids are reserved before anything else, so the tunnels created
            // later can refer to them.
            uint flatSequenceId = nextId++;
            uint frameId = nextId++;
            XElement frame;
            Rect sequenceRect = ReplaceMathNodeWithFlatSequence(mathNode, flatSequenceId, frameId, out frame);

            // Matching on "N(id:" with the colon keeps node 1 from matching node 12's "N(12:";
            // every wire must have a Joints attribute or this throws.
            var wires = rootElement.Descendants(_wireXName)
                .Where(wire => wire.Attribute(XName.Get("Joints")).Value.Contains("N(" + mathNodeId + ":")).ToList();
            // Error tunnels sit at height 15 and pass no data type, so an unwired error terminal
            // gets a type cast instead of a literal.
            AddTunnel(ref nextId, frame, flatSequenceId, sequenceRect, frameId, 15, true, wires,
                mathNodeId, "Error In", "error in", null);
            AddTunnel(ref nextId, frame, flatSequenceId, sequenceRect, frameId, 15, false, wires,
                mathNodeId, "Error Out", "error out", null);

            // Names collected in element order become the parameter and return lists of the
            // generated function.
            List<string> inputVariables = new List<string>();
            List<string> outputVariables = new List<string>();

            foreach (var mVariable in mathNode.Elements(_mathVariableXName))
            {
                // Any Direction other than exactly "Input" is treated as an output.
                bool isInput = mVariable.Attribute(XName.Get("Direction")).Value == "Input";
                string mVariableId = mVariable.Attribute(XName.Get("Id")).Value;
                string mVariableName = mVariable.Attribute(XName.Get("Name")).Value;
                // Only the variable's Top is used, so each tunnel sits at the same height as the
                // terminal it replaces.
                Rect mVariableLoc = Rect.Parse(mVariable.Attribute(XName.Get("Bounds")).Value);

                AddTunnel(ref nextId, frame, flatSequenceId, sequenceRect, frameId, mVariableLoc.Top, isInput,
                    wires, mathNodeId, mVariableId, mVariableName, mVariable.Attribute(XName.Get("DataType")).Value);

                if (isInput)
                {
                    inputVariables.Add(mVariableName);
                }
                else
                {
                    outputVariables.Add(mVariableName);
                }
            }

            // The ?. makes a missing DocumentText give null, which the unescape turns into an
            // empty script.
            string mCode = UnescapeStringFromXmlContent(mathNode.Attribute(XName.Get("DocumentText"))?.Value);

            string relPath;
            try
            {
                // The stream is disposed right after the write; CreateNewMFile sets relPath before
                // any write is attempted.
                using (var mFile = CreateNewMFile(out relPath))
                {
                    // The function is named after the file, e.g. MathScript_1.m with input x and
                    // output y gives "function [y] = MathScript_1(x)".
                    string function =
                        GenerateFunctionPrototype(LongPath.GetFileNameWithoutExtension(relPath), inputVariables,
                            outputVariables);
                    // The file holds the prototype line, a CRLF, then the script text, encoded as
                    // UTF-8.
                    var data = new UTF8Encoding(true).GetBytes(function + "\r\n" + mCode);
                    mFile.Write(data, 0, data.Length);
                }
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                // if we fail to create a file we gracefully degrade and don't show anything in the created comment.
                relPath = String.Empty;
            }

            // The path and the script text are the first two format arguments of the localized
            // comment text; the path is empty when file creation failed.
            string commentText = String.Format(CultureInfo.InvariantCulture, LocalizedStrings.MScriptMutationCommentText,
                relPath, mCode);

            // Placed 72 in from the frame's left edge, using the widened sequence size; e.g. a 250
            // by 130 sequence gives 72,5,96,100. Rect rejects negative sizes, so this needs a
            // sequence at least 154 wide and 30 high.
            Rect commentRect = new Rect(72, 5, sequenceRect.Width - 154, sequenceRect.Height - 30);
            var comment = CreateComment(ref nextId, commentText, commentRect.ToXmlString());
            frame.Add(comment);
        }

        /// <summary>
        /// Expects a double-quoted string whose tabs, carriage returns and newlines are written as
        /// \t, \r and \n.
        /// </summary>
        private static string UnescapeStringFromXmlContent(string text)
        {
            // Null, empty and a bare pair of quotes all give an empty string.
            if (string.IsNullOrEmpty(text) || text == "\"\"")
            {
                return string.Empty;
            }

            if (text[0] != '"')
            {
                // A work around for an earlier version of 5.2.0f0 that removed the quotes
                return text;
            }

            // Drops the first and last characters as the surrounding quotes; e.g. "a\tb" in quotes
            // becomes a, tab, b.
            string escapedString = text.Substring(1, text.Length - 2);
            using (var sb = new PooledStringBuilder())
            using (var eS = new StringReader(escapedString))
            {
                int ch;
                while ((ch = eS.Read()) != -1)
                {
                    // After a backslash, any character other than t, r or n is kept as is and the
                    // backslash dropped, so \\ gives \ and \" gives ".
                    if (ch == '\\')
                    {
                        ch = eS.Read();
                        if (ch == 't')
                        {
                            ch = '\t';
                        }
                        else if (ch == 'r')
                        {
                            ch = '\r';
                        }
                        else if (ch == 'n')
                        {
                            ch = '\n';
                        }
                    }

                    sb.Append((char)ch);
                }

                return sb.ToString();
            }
        }

        private static Rect ReplaceMathNodeWithFlatSequence(XElement mathNode, uint flatSequenceId, uint frameId,
            out XElement frame)
        {
            // Widens the node by 25 on each side, e.g. X 100 and width 200 become X 75 and width
            // 250, leaving room for tunnels and docked constants.
            Rect sizeOfMathNode = Rect.Parse(mathNode.Attribute(XName.Get("Bounds")).Value);
            XElement element = new XElement(_flatSequenceXName);
            sizeOfMathNode.X -= 25;
            sizeOfMathNode.Width += 50;
            element.SetAttributeValue(XName.Get("Bounds"), sizeOfMathNode.ToXmlString());
            element.SetAttributeValue(XName.Get("Id"), flatSequenceId);

            // The frame sits 5 in from the left and 10 down, and is 10 narrower and 20 shorter
            // than the sequence.
            frame = new XElement(_flatSequenceFrameXName);
            frame.SetAttributeValue(XName.Get("Id"), frameId);
            frame.SetAttributeValue(XName.Get("Bounds"),
                new Rect(5, 10, sizeOfMathNode.Width - 10, sizeOfMathNode.Height - 20).ToXmlString());
            element.Add(frame);

            // The sequence takes the node's place among its siblings, and the node is removed.
            mathNode.AddAfterSelf(element);
            mathNode.Remove();
            // The widened rectangle is what all later tunnel, label and comment positions are
            // derived from.
            return sizeOfMathNode;
        }

        private static XElement CreateComment(ref uint nextId, string commentText, string commentBounds)
        {
            // SizeToText is off so the comment keeps the given bounds instead of fitting its text.
            XElement comment = new XElement(_commentXName);
            uint commentId = nextId++;
            comment.SetAttributeValue(XName.Get("Id"), commentId);
            comment.SetAttributeValue(XName.Get("Bounds"), commentBounds);
            comment.SetAttributeValue(XName.Get("SizeToText"), "False");

            var commentTextXml = new XElement(_propertyTextXName);
            commentTextXml.SetValue(commentText);
            comment.Add(commentTextXml);
            return comment;
        }

        private static void AddTunnel(ref uint nextId, XElement frame, uint flatSequenceId, Rect sequenceRect, uint frameId,
            double top, bool isInput, IEnumerable<XElement> connectedWires, string mathNodeId, string mathVariableId,
            string mathVariableName, string variableType)
        {
            // Inputs hang their type cast or literal on the sequence's parent, outside the
            // sequence, and name the sequence as the tunnel terminal's owner; outputs use the
            // frame and the frame's id.
            XElement tunnelParent = isInput
                ? frame.Parent.Parent
                : frame;
            uint tunnelParentId = isInput ? flatSequenceId : frameId;
            // Each tunnel uses one id, its label comment another, and a cast or literal with its
            // wire two more.
            uint tunnelId = nextId++;
            Rect tunnelRect = GetTunnelRect(top, isInput, sequenceRect.Width);
            XElement tunnel = CreateSequenceTunnel(flatSequenceId, frameId, isInput, tunnelId, tunnelRect);
            // The tunnel is a sibling of the frame inside the sequence, not a child of the frame.
            frame.AddAfterSelf(tunnel);

            // The label is placed within the frame's width, the sequence width minus 10.
            Rect commentRect = GetTunnelCommentRect(top, isInput, sequenceRect.Width - 10);
            var comment = CreateComment(ref nextId, mathVariableName, commentRect.ToXmlString());
            frame.Add(comment);

            // E.g. node 7 with variable 3 gives "N(7:3)"; error terminals use their names, as in
            // "N(7:Error In)".
            string mathTerminalId = String.Concat("N(", mathNodeId, ":", mathVariableId, ")");

            // Only the first wire that names this terminal is rewired.
            var connectedWire =
                connectedWires.FirstOrDefault(wire =>
                    wire.Attribute(XName.Get("Joints")).Value.Contains(mathTerminalId));
            if (connectedWire != null)
            {
                // The wire now ends on the tunnel, written as "N(tunnel:sequence)" for both inputs
                // and outputs.
                string joint = String.Concat("N(", tunnelId, ":", flatSequenceId, ")");
                var jointsAttr = connectedWire.Attribute(XName.Get("Joints"));
                var oldJoints = jointsAttr.Value;
                connectedWire.SetAttributeValue(XName.Get("Joints"), oldJoints.Replace(mathTerminalId, joint));
            }
            else if (String.IsNullOrEmpty(variableType))
            {
                // Add a type cast because the variable was automatic but is unused (usually an "error out" type)
                uint typeCastId = nextId++;
                // An untyped, unwired terminal gets a type cast wired to the tunnel; the cast's id
                // is taken first and the wire's id second.
                Rect castrect = GetTypeCastRect(sequenceRect, top, isInput);
                tunnelParent.Add(CreateTypeCast(typeCastId, castrect));
                tunnelParent.Add(WireTypeCastToTunnel(typeCastId, tunnelId, nextId++, tunnelParentId));
            }

            // Typed outputs always get a literal, even when wired, while typed inputs get one only
            // when unwired; an untyped wired terminal gets neither.
            if (!String.IsNullOrEmpty(variableType) && (!isInput || connectedWire == null))
            {
                Rect dockedRect = GetDockedRectOnTunnel(tunnelRect, isInput, sequenceRect);
                // The terminal is written as "tunnel:owner", e.g. "46:42" for an input on sequence
                // 42.
                string tunnelTerminalId = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", tunnelId,
                    tunnelParentId);
                // The literal and its wire take consecutive ids.
                uint literalId = nextId++;
                tunnelParent.Add(CreateDockedLiteral(variableType, dockedRect, literalId));
                tunnelParent.Add(WireDockedLiteral(tunnelTerminalId, literalId, nextId++));
            }
        }
        
        /// <summary>
        /// Inputs dock on the left edge, outputs on the right; Terminals lists the sequence id,
        /// then the frame id.
        /// </summary>
        private static XElement CreateSequenceTunnel(uint flatSequenceId, uint frameId, bool isInput, uint tunnelId,
            Rect tunnelRect)
        {
            XElement tunnel = new XElement(_flatSequenceTunnelXName);
            tunnel.SetAttributeValue(XName.Get("Bounds"), tunnelRect.ToXmlString());
            tunnel.SetAttributeValue(XName.Get("Docking"), isInput ? "Left" : "Right");
            tunnel.SetAttributeValue(XName.Get("Id"), tunnelId);
            string terminals = string.Format(CultureInfo.InvariantCulture, "{0}, {1}", flatSequenceId, frameId);
            tunnel.SetAttributeValue(XName.Get("Terminals"), terminals);
            return tunnel;
        }

        private static XElement WireDockedLiteral(string terminalToDockOn, uint literalId, uint wireId)
        {
            // An invisible wire ties the docked literal to its tunnel terminal.
            XElement autoWire = new XElement(_wireXName);
            autoWire.SetAttributeValue(XName.Get("Id"), wireId);
            autoWire.SetAttributeValue(XName.Get("Facade"), "WireInvisibleFacade");
            autoWire.SetAttributeValue(XName.Get("Visible"), "False");

            // E.g. literal 50 on terminal "46:42" gives "N(50:Out) N(46:42)".
            autoWire.SetAttributeValue(XName.Get("Joints"),
                String.Format(CultureInfo.InvariantCulture, "N({0}:Out) N({1})", literalId, terminalToDockOn));
            return autoWire;
        }

        private static XElement CreateDockedLiteral(string variableType, Rect dockConstantRect, uint literalId)
        {
            XElement literal = new XElement(_literalXName);
            literal.SetAttributeValue(XName.Get("Id"), literalId);
            literal.SetAttributeValue(XName.Get("DataType"), variableType);
            literal.SetAttributeValue(XName.Get("Bounds"), dockConstantRect.ToXmlString());

            XElement dockedConstantFacade = new XElement(_dockedConstantFacadeXName);
            literal.Add(dockedConstantFacade);
            return literal;
        }

        private static XElement WireTypeCastToTunnel(uint typeCastId, uint tunnelId, uint typeCastToTunnelWireId,
            uint tunnelTerminalParentId)
        {
            // Joins the cast's fixed terminal name to the tunnel terminal under the given owner
            // id.
            XElement typeCastWire = new XElement(_wireXName);
            typeCastWire.SetAttributeValue(XName.Get("Id"), typeCastToTunnelWireId);
            typeCastWire.SetAttributeValue(XName.Get("Joints"),
                String.Format(CultureInfo.InvariantCulture,
                    "N({0}:*(type *\\) &x) N({1}:{2})", typeCastId,
                    tunnelId, tunnelTerminalParentId));
            return typeCastWire;
        }

        private static XElement CreateTypeCast(uint typeCastId, Rect castrect)
        {
            XElement typeCast = new XElement(_typeCastXName);
            typeCast.SetAttributeValue(XName.Get("Id"), typeCastId);
            typeCast.SetAttributeValue(XName.Get("Bounds"), castrect.ToXmlString());
            return typeCast;
        }

        private static Rect GetDockedRectOnTypeCast(Rect castRect)
        {
            return new Rect(castRect.Left + 19, castRect.Top - 12, 12, 9);
        }

        /// <summary>
        /// Input literals use the outer diagram's coordinates, 16 left of the sequence and at the
        /// tunnel's height plus the sequence top; output literals sit 17 left of and 10 above the
        /// tunnel inside the frame.
        /// </summary>
        private static Rect GetDockedRectOnTunnel(Rect tunnelRect, bool isInput, Rect sequenceRect)
        {
            if (isInput)
            {
                return new Rect(sequenceRect.Left - 16, tunnelRect.Top + sequenceRect.Top, 12, 9);
            }
            else
            {
                return new Rect(tunnelRect.Left - 17, tunnelRect.Top - 10, 12, 9);
            }
        }

        /// <summary>
        /// Inputs get a cast 40 left of the sequence in outer coordinates; outputs get one 50 in
        /// from the right inside the frame, e.g. x 200 for a width of 250.
        /// </summary>
        private static Rect GetTypeCastRect(Rect sequenceRect, double tunnelTop, bool isInput)
        {
            var output = new Rect(sequenceRect.Left - 40, sequenceRect.Top + tunnelTop, 30, 15);
            if (!isInput)
            {
                output = new Rect(sequenceRect.Width - 50, tunnelTop - 10, 30, 15);
            }

            return output;
        }

        private static Rect GetTunnelRect(double top, bool isInput, double parentWidth)
        {
            // Input tunnels straddle the left edge at -4; outputs sit 8 in from the right, e.g. x
            // 242 for a width of 250.
            return new Rect(isInput ? -4 : parentWidth - 8, top, 13, 10);
        }

        private static Rect GetTunnelCommentRect(double top, bool isInput, double parentWidth)
        {
            // Input labels start at the left edge; output labels end at the right edge, e.g. x 170
            // for a width of 240.
            return new Rect(isInput ? 0 : parentWidth - 70, top, 70, 15);
        }

        private static FileStream CreateNewUniqueFile(ref string filePath)
        {
            var fileName = LongPath.GetFileNameWithoutExtension(filePath);
            var fileExtension = LongPath.GetExtension(filePath);
            var directoryName = LongPath.GetDirectoryName(filePath);

            // Existing name_* files, the base name and name_0 all count as taken, so none of them
            // is ever chosen.
            var existingMScriptFileNames = LongPathDirectory.EnumerateFiles(directoryName, fileName + "_*" + fileExtension)
                .Select(LongPath.GetFileNameWithoutExtension).Concat(new[] { fileName, fileName + "_0" }).ToList();

            string uniqueName;
            FileStream fileStream;
            while (true)
            {
                uniqueName = UniqueNameHelpers.CreateUniqueName(existingMScriptFileNames, fileName);
                filePath = LongPath.Combine(directoryName, uniqueName + fileExtension);
                // Added before the attempt, so a retry after a collision picks a different name.
                existingMScriptFileNames.Add(uniqueName);

                try
                {
                    // CreateNew fails if the file exists; only that case retries, other IO errors
                    // propagate, and filePath ends up holding the path actually created.
                    fileStream = LongPathFile.Open(filePath, FileMode.CreateNew);
                    break;
                }
                catch (IOException) when (LongPathFile.Exists(filePath))
                {
                    // in the rare event that someone else makes a file before we do, search again
                    continue;
                }
            }

            return fileStream;
        }

        /// <summary>
        /// Creates a new uniquely named m file in the ConvertedMathScript folder of the user's LabVIEW Projects directory.
        /// </summary>
        /// <param name="newFilePath">The full path to the newly created m file.</param>
        internal static FileStream CreateNewMFile(out string newFilePath)
        {
            // Both folders under the user's documents folder are created when absent, so the file
            // can always be created in them.
            var directoryPath = LongPath.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LabVIEW Projects");
            if (!LongPathDirectory.Exists(directoryPath))
            {
                LongPathDirectory.CreateDirectory(directoryPath);
            }

            directoryPath = LongPath.Combine(directoryPath, "ConvertedMathScript");
            if (!LongPathDirectory.Exists(directoryPath))
            {
                LongPathDirectory.CreateDirectory(directoryPath);
            }

            // A base path only; CreateNewUniqueFile replaces it with the unique path it actually
            // creates.
            newFilePath = LongPath.Combine(directoryPath, "MathScript.m");

            return CreateNewUniqueFile(ref newFilePath);
        }

        /// <summary>
        /// Names are joined with commas and no spaces, e.g. inputs a and b with output y give
        /// "function [y] = f(a,b)"; with no outputs the bracket part is omitted, as in "function
        /// f()".
        /// </summary>
        internal static string GenerateFunctionPrototype(string functionName, IEnumerable<string> inputs,
            IEnumerable<string> outputs)
        {
            var inputsString = string.Join(",", inputs);
            var outputsString = string.Join(",", outputs);

            using (var pooledStringBuilder = new PooledStringBuilder("function "))
            {
                if (!string.IsNullOrEmpty(outputsString))
                {
                    pooledStringBuilder.Builder.AppendFormat(CultureInfo.InvariantCulture, "[{0}] = ", outputsString);
                }

                pooledStringBuilder.Builder.AppendFormat(CultureInfo.InvariantCulture, "{0}({1})", functionName,
                    inputsString);
                return pooledStringBuilder.ToString();
            }
        }

        /// <summary>
        /// Namespace URIs that qualify the element names below.
        /// </summary>
        private const string MScriptNamespace = "http://www.ni.com/MScript";
        private const string PlatformFrameworkNamespace = "http://www.ni.com/PlatformFramework";
        private const string VINamespace = "http://www.ni.com/LabVIEW.VI";
        private const string MocCommonNamespace = "http://www.ni.com/MocCommon";
        private const string ExternalFileTypeName = "NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType";

        /// <summary>
        /// Element names the mutation searches for, removes or creates.
        /// </summary>
        private static readonly XName _mathNodeXName = XName.Get("MathNode", MScriptNamespace);
        private static readonly XName _mathVariableXName = XName.Get("MVariable", MScriptNamespace);
        private static readonly XName _mScriptDefinitionXName = XName.Get("MScriptDefinition", MScriptNamespace);
        private static readonly XName _mScriptProjectSettingsDefinitionXName = XName.Get("MScriptProjectSettingsDefinition", MScriptNamespace);
        private static readonly XName _mScriptBreakpointXName = XName.Get("MScriptBreakpoint", MScriptNamespace);
        private static readonly XName _mScriptDocumentProbeXName = XName.Get("MScriptDocumentProbe", VINamespace);
        private static readonly XName _mScriptProbeXName = XName.Get("MScriptProbe", VINamespace);
        private static readonly XName _flatSequenceXName = XName.Get("FlatSequence", VINamespace);
        private static readonly XName _flatSequenceFrameXName = XName.Get("FlatSequence.Frame", VINamespace);

        private static readonly XName _typeCastXName = XName.Get("TypeCast", VINamespace);
        private static readonly XName _flatSequenceTunnelXName = XName.Get("FlatSequence.Tunnel", VINamespace);
        private static readonly XName _wireXName = XName.Get("Wire", PlatformFrameworkNamespace);
        private static readonly XName _embeddedDefinitionReferenceXName = XName.Get("EmbeddedDefinitionReference", PlatformFrameworkNamespace);
        private static readonly XName _externalFileXName = XName.Get("ExternalFile", PlatformFrameworkNamespace);
        private static readonly XName _pStoragePathXName = XName.Get("p.StoragePath", PlatformFrameworkNamespace);
        private static readonly XName _commentXName = XName.Get("Comment", MocCommonNamespace);
        private static readonly XName _propertyTextXName = XName.Get("p.Text", MocCommonNamespace);
        private static readonly XName _literalXName = XName.Get("Literal", MocCommonNamespace);
        private static readonly XName _dockedConstantFacadeXName = XName.Get("DockedConstantFacade", MocCommonNamespace);
        /// <summary>
        /// This element's namespace is not one of those reported in addedNamespaces.
        /// </summary>
        private static readonly XName _componentItemPropertiesXName = XName.Get("ComponentItemProperties", "http://www.ni.com/GComponent.xsd");
    }
}
