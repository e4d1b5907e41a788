/*
 * Declares the timestamp request node: a Boolean value terminal that the base decomposition sends
 * under the RequestTimestamp key as a Required property.
 */
using System;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.VI;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataComms.VI.Dfir
{
    public class RequestTimestampNode : RequestPropertyBaseNode
    {
        /// <summary>
        /// This name is also the identifier that maps outer wiring onto the coercion input during
        /// decomposition.
        /// </summary>
        public const string TimestampInTerminalName = "TimeStamp In Terminal";

        protected RequestTimestampNode(Node parent)
            : base(parent)
        {
            // The timestamp setting is a Boolean, so the to-variant conversion receives a Boolean
            // value.
            CreateTerminal(TimestampInTerminalName, Direction.Output, PFTypes.Boolean);
        }

        protected RequestTimestampNode(Node parentNode, RequestTimestampNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static RequestTimestampNode Create(Diagram diagram)
        {
            return new RequestTimestampNode(diagram);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestTimestampNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Index 4 holds the Boolean terminal, created after the base reference terminals.
        /// </summary>
        public Terminal TimestampTerminal => Terminals[4];

        protected override string ConfigurationKey => DataCommsConstants.RequestTimestamp;

        public override Terminal ConfigurationValue => TimestampTerminal;

        /// <summary>
        /// Required usage is converted to an integer and wired to the primitive next to the key.
        /// </summary>
        internal override Restricted.DataComms.Compiler.PropertyUsage PropertyUsage => Restricted.DataComms.Compiler.PropertyUsage.Required;
    }
}
