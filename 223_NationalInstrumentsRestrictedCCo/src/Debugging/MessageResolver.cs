/*
 * Maps a debugger message to the CCodeNode it came from. The message's node path is decoded into
 * an extended qualified name, which is resolved in the active project; the referenced file is then
 * loaded and the node looked up by its source-model id. A disposed host makes each public method
 * return or complete with null or Empty. When called off the host's thread, the callback versions
 * queue themselves on that thread with BeginInvoke, so the lookup always runs there. Results reach
 * callers through onComplete or a return value, with null or Empty meaning nothing was found.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Helps to resolve information of a function to its corresponding ccode node.
    /// Since sequence diagram debugging feature only needs to resolve a function call to its
    /// corresponding ccode node, only function message is supported in this class
    /// </summary>
    [Export(typeof(IDebuggerMessageResolver))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MessageResolver : IDebuggerMessageResolver
    {
        /// <summary>
        /// This method does not consider T, must be called on the host's thread
        /// </summary>
        /// <param name="message">function message</param>
        /// <param name="onComplete">called with the CCode node</param>
        public void TryGetNode(DebuggerMessage message, ICompositionHost host, Action<CCodeNode> onComplete)
        {
            // The message should be a function method
            var nodePath = TryGetPathString(message);
            // A message without a node path completes with null at once, on the calling thread.
            if (string.IsNullOrEmpty(nodePath))
            {
                onComplete(null);
            }
            else
            {
                TryGetNode(nodePath, host, onComplete);
            }
        }

        // Marshalling w/ callbacks.
        public void TryGetExtendedQualifiedName(string nodePath, ICompositionHost host, Action<ExtendedQualifiedName> onComplete)
        {
            // A disposed host completes with Empty instead of marshaling.
            if (host.IsDisposed)
            {
                onComplete(ExtendedQualifiedName.Empty);
                return;
            }

            // Off the host's thread, the same call is queued there, and this invocation returns
            // before onComplete runs.
            if (!host.CheckAccess())
            {
                host.BeginInvoke((Action)(() => TryGetExtendedQualifiedName(nodePath, host, onComplete)), "TryGetExtendedQualifiedName");
                return;
            }

            onComplete(GetExtendedQualifiedName(nodePath));
        }

        /// <summary>
        /// Synchronous variant: the decoded name is captured by the lambda run through
        /// InvokeIfNecessary and then returned; a disposed host gives Empty.
        /// </summary>
        public ExtendedQualifiedName TryGetExtendedQualifiedName(string nodePath, ICompositionHost host)
        {
            if (host.IsDisposed)
            {
                return ExtendedQualifiedName.Empty;
            }

            ExtendedQualifiedName extQualifiedName = ExtendedQualifiedName.Empty;

            host.InvokeIfNecessary((Action)(() => extQualifiedName = GetExtendedQualifiedName(nodePath)),
                "TryGetExtendedQualifiedName");

            return extQualifiedName;
        }

        public void TryGetNode(string nodePath, ICompositionHost host, Action<CCodeNode> onComplete)
        {
            if (host.IsDisposed)
            {
                onComplete(null);
                return;
            }

            if (!host.CheckAccess())
            {
                host.BeginInvoke((Action)(() => TryGetNode(nodePath, host, onComplete)), "TryGetNode");
                return;
            }

            // Because this code is already on the host thread, this callback runs before the call
            // returns. It continues with the name overload, or completes with null when the path
            // cannot be decoded.
            TryGetExtendedQualifiedName(nodePath, host, extQualifiedName =>
            {
                if (!extQualifiedName.IsEmpty)
                {
                    TryGetNode(extQualifiedName, host, onComplete);
                }
                else
                {
                    onComplete(null);
                }
            });
        }

        public void TryGetNode(ExtendedQualifiedName extQualifiedName, ICompositionHost host, Action<CCodeNode> onComplete)
        {
            if (host.IsDisposed)
            {
                onComplete(null);
                return;
            }

            if (!host.CheckAccess())
            {
                host.BeginInvoke((Action)(() => TryGetNode(extQualifiedName, host, onComplete)), "TryGetNode");
                return;
            }

            var manager = host.GetSharedExportedValue<IDocumentManager>();

            GetNode(extQualifiedName, manager, onComplete);
        }

        private static string TryGetPathString(DebuggerMessage message)
        {
            return message?.NodePath;
        }

        /// <summary>
        /// Completes with null at once when there is no active project or no envoy for the name;
        /// otherwise completion happens inside BeginLoad's callback.
        /// </summary>
        private static void GetNode(ExtendedQualifiedName extQualifiedName, IDocumentManager manager, Action<CCodeNode> onComplete)
        {
            if (manager.ActiveProject == null)
            {
                onComplete(null);
                return;
            }
            // Only the first resolved reference is used.
            var referenceEnvoy = manager.ActiveProject.Resolve(extQualifiedName.Name).FirstOrDefault();

            if (referenceEnvoy == null)
            {
                onComplete(null);
                return;
            }

            referenceEnvoy.BeginLoad((lockedSourceFile, error) =>
            {
                try
                {
                    // The file is bound only when it loaded without error, but the locked file is
                    // disposed either way before the definition is read.
                    if (error == null)
                    {
                        manager.BindDocument(lockedSourceFile.Envoy);
                    }
                }
                finally
                {
                    lockedSourceFile?.Dispose();
                }

                var definition = referenceEnvoy.ReferenceDefinition;

                if (definition == null)
                {
                    // Stopping indicates we could not resolve due to definition error
                    onComplete(null);
                    return;
                }

                Content content;
                // Content that is not a CCodeNode yields null.
                definition.TransactionRecruiter.IdentifierDictionary.TryGetValue(extQualifiedName.SourceModelId, out content);
                var value = content as CCodeNode;
                onComplete(value);
            }, PlatformDispatcher.EmptyDispatcher);
        }

        /// <summary>
        /// Decodes paths shaped "__cnode_&lt;name&gt;@&lt;content id&gt;@&lt;suffix&gt;". The last
        /// '@' segment is dropped, the segment before it becomes the content id, and the rest is
        /// unescaped (~@~ to ':', ~[~ to '\', ~^~ to '.') before parsing. For example,
        /// "__cnode_A~@~B@X@Y" drops "Y", takes "X" as the id and decodes "A:B". A path without the
        /// prefix, or with no '@' after it, gives Empty.
        /// </summary>
        private static ExtendedQualifiedName GetExtendedQualifiedName(string nodePath)
        {
            ExtendedQualifiedName extQualifiedName = ExtendedQualifiedName.Empty;

            if (nodePath.StartsWith("__cnode_", StringComparison.Ordinal))
            {
                var nodePathWithoutContentPrefix = nodePath.Substring("__cnode_".Length);
                var separatorIndex = nodePathWithoutContentPrefix.LastIndexOf('@');
                if (separatorIndex != -1)
                {
                    nodePathWithoutContentPrefix = nodePathWithoutContentPrefix.Remove(separatorIndex);
                    var contentIdString = nodePathWithoutContentPrefix.Substring(nodePathWithoutContentPrefix.LastIndexOf('@') + 1);
                    nodePathWithoutContentPrefix = nodePathWithoutContentPrefix.Remove(nodePathWithoutContentPrefix.LastIndexOf('@'));

                    // Replace escape sequences, we store them so the ':' does not make us thinkg we have a physical qualified name.
                    nodePathWithoutContentPrefix = nodePathWithoutContentPrefix.Replace("~@~", ":")
                                                                               .Replace("~[~", "\\")
                                                                               .Replace("~^~", ".");

                    extQualifiedName = ExtendedQualifiedName.FromEncodedString(nodePathWithoutContentPrefix)
                                                    .CreateContentName(NationalInstruments.Core.ContentId.Parse(contentIdString));
                }
            }

            return extQualifiedName;
        }

        /// <summary>
        /// Runs the message-based lookup on the host thread when needed; onComplete receives the
        /// found node as IDebuggableCCode, or null.
        /// </summary>
        public void TryResolve(DebuggerMessage message, ICompositionHost host, Action<IDebuggableCCode> onComplete)
        {
            host.InvokeIfNecessary((Action)(() => TryGetNode(message, host, onComplete)), "TryResolve");
        }
    }
}
