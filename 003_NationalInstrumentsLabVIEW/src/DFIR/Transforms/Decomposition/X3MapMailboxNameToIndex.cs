using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// A DFIR transform that looks for constants set with an end token of "X3UserMailboxName". It then pulls apart
    /// the string value and returns the index to that mailbox.
    /// </summary>
    public class X3MapMailboxNameToIndex : IDFIRTransform
    {
        /// <summary>
        /// Token set on constant indicating it requires the string to be mapped to an index in the MailboxNames
        /// </summary>
        public const string X3UserMailboxNameToken = "X3UserMailboxName";

        /// <summary>
        /// Created in Execute, so CheckForMailboxConstants is only valid after Execute has set it.
        /// </summary>
        private SparseAttributeToken<object> _mailboxConstantToken;
        private HandleMailboxName _handleMailboxName;

        /// <summary>
        /// Initializes a new instance of the X3MapMailboxNameToIndex class.
        /// </summary>
        /// <param name="handleMailboxName">Callback that maps a mailbox name and data type to its index</param>
        public X3MapMailboxNameToIndex(HandleMailboxName handleMailboxName)
        {
            _handleMailboxName = handleMailboxName;
        }

        /// <summary>
        /// Executes the X3MapMailboxNameToIndex DFIR transform.
        /// </summary>
        /// <param name="dfirVI">The dfirVI parameter is the VI to be transformed.</param>
        public void Execute(VirtualInstrument dfirVI)
        {
            _mailboxConstantToken = dfirVI.GetOrCreateNamedSparseAttributeToken<object>(X3UserMailboxNameToken);
            CheckForMailboxConstants(dfirVI);
        }

        /// <summary>
        /// Recurses into child structures, but the constants themselves are only replaced after
        /// each diagram's node loop ends, so the collection being iterated is not modified.
        /// </summary>
        private void CheckForMailboxConstants(Structure structure)
        {
            foreach (Diagram diagram in structure.Diagrams)
            {
                List<Constant> mailboxConstants = new List<Constant>();
                foreach (Node node in diagram.Nodes)
                {
                    // Any node carrying the token is assumed to be a Constant; the cast would
                    // yield null for any other node.
                    if (node.HasAttribute<object>(_mailboxConstantToken))
                    {
                        Constant check = node as Constant;
                        mailboxConstants.Add(check);
                        continue;
                    }

                    Structure child = node as Structure;
                    if (child != null)
                    {
                        CheckForMailboxConstants(child);
                    }
                }

                foreach (Constant mailboxConstant in mailboxConstants)
                {
                    Terminal children = mailboxConstant.OutputTerminal.ConnectedTerminal;
                    // The attribute must hold a Tuple<string, IDataType>; any other value reaches
                    // the callback as null.
                    int childrenMailboxValue = _handleMailboxName(mailboxConstant.GetAttribute<object>(_mailboxConstantToken) as Tuple<string, IDataType>);
                    mailboxConstant.Destroy();
                    if (children == null)
                    {
                        continue;
                    }
                    // The new constant takes the data type of the former sink terminal, so the
                    // index fits whatever numeric input it feeds.
                    Constant newConstant = Constant.Create(diagram, childrenMailboxValue, children.DataType);
                    newConstant.OutputTerminal.ConnectTo(children);
                }
            }
        }
    }
}
