/*
 * Declares, for each DataComms node type it covers, which terminal names get renamed in stored
 * source, and hands that table to the TerminalIdentifierRenameMutation base class, which does the
 * renaming. Most entries strip a parenthesized default such as "(25000\)" from an input name and
 * leave the bare name; two multicast open nodes also rename "multicast addr" to "multicast
 * address". The caller supplies the version and date, while the attribute is fixed to
 * RequireMutationInWhenMajorVersionChange. The table is static and built once, so every instance
 * shares the same entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.SourceModel.Mutation;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.DataComms.VI.SourceModel.Mutations
{
    /// <summary>
    /// Terminal rename mutations to change hidden labels to visible labels
    /// </summary>
    [ExcludeFromCodeCoverage]
    class TcpUdpTerminaRenameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Keys are element names in the DataComms parsable namespace, and each value lists
        /// old-name/new-name pairs for that element's terminals. Every node here except
        /// IpAddressToString has the "error in (no error\)" entry. Old names are written character
        /// for character, including the backslash before the closing parenthesis, so any edit
        /// changes the exact text passed to the base class. A node type missing from this table
        /// gets no renames. Because Dictionary rejects duplicate keys, a second entry for an
        /// element name already listed would throw during static initialization.
        /// </summary>
        private readonly static Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
        {
            {
                XName.Get("TcpOpenConnection", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"timeout ms (60000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("TcpWriteBinary", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("TcpWrite", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("TcpReadBinary", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"mode (standard\)", @"mode"),
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("TcpRead", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"mode (standard\)", @"mode"),
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("TcpCloseConnection", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"abort (F\)", @"abort"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("TcpCreateListener", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("TcpWaitOnListener", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"resolve remote address (T\)", @"resolve remote address"),
                    new TerminalRenameMutationInfo(@"timeout ms (wait forever: -1\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpOpen", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpWriteBinary", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpWrite", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpReadBinary", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"max size (548\)", @"max size"),
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpReadIPv6Binary", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"max size (548\)", @"max size"),
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpRead", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"max size (548\)", @"max size"),
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpReadIPv6", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"max size (548\)", @"max size"),
                    new TerminalRenameMutationInfo(@"timeout ms (25000\)", @"timeout ms"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpMulticastOpen", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"multicast addr", @"multicast address"),
                    new TerminalRenameMutationInfo(@"time-to-live (1\)", @"time-to-live"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpMulticastOpenWriteOnly", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"time-to-live (1\)", @"time-to-live"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpMulticastOpenReadOnly", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"multicast addr", @"multicast address"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("UdpClose", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"error in (no error\)", @"error in")
                }
            },
            {
                XName.Get("IpAddressToString", DataCommsNamespaceSchema.ParsableNamespaceName),
                new[]
                {
                    new TerminalRenameMutationInfo(@"dot notation? (F\)", @"dot notation?")
                }
            }
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpUdpTerminaRenameMutation"/> class.
        /// </summary>
        /// <param name="version">Version.</param>
        /// <param name="dateAdded">Date added.</param>
        public TcpUdpTerminaRenameMutation(Version version, DateTime dateAdded) :
            base(
                _mutationInfo,
                version,
                dateAdded,
                MutationAttributes.RequireMutationInWhenMajorVersionChange)
        {
        }
    }
}
