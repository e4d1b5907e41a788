/*
 * Provides the shared base for dynamic read and write nodes. Subclasses must supply a resource
 * string and may override ExecMode, which defaults to 0, the value of
 * ExecReadWriteMode.ReadWriteModeDefault.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal abstract class SharedVariableDynamicReadWriteNodeBase : SharedVariableDynamicNodeBase
    {
        /// <summary>
        /// Values run from 0 to 3 in declaration order; the read-with-timeout node's ExecMode of 3
        /// equals ReadWriteModeBlocking.
        /// </summary>
        protected enum ExecReadWriteMode
        {
            ReadWriteModeDefault,
            ReadWriteModeScanned,
            ReadWriteModeDirect,
            ReadWriteModeBlocking
        }

        protected abstract string StaticResourceString
        {
            get;
        }

        protected virtual int ExecMode
        {
            get
            {
                return 0;
            }
        }

        protected SharedVariableDynamicReadWriteNodeBase(Node parent, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parent, terminalInfo, dependencies)
        {
        }

        protected SharedVariableDynamicReadWriteNodeBase(Node parentNode, SharedVariableDynamicReadWriteNodeBase nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
    }
}
