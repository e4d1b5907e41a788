/*
 * Turns stack frame messages from the C debugger into call stack elements and passes each one to
 * the callback supplied at construction, tagging every element with the executable being debugged.
 * Frames whose node file name is null or starts with "__cvi_" are dropped; the prefix test is
 * ordinal, so it is case-sensitive. Range frames report their start line, and location frames
 * report their single position line. Finish has no work to do.
 */
using System;
using System.Globalization;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    class CollectCallStackElements : IStackTrace
    {
        readonly ITopLevelExecutable _executable;
        readonly Action<CCallStackElement> _collect;

        internal CollectCallStackElements(ITopLevelExecutable executable, Action<CCallStackElement> collect)
        {
            _collect = collect;
            _executable = executable;
        }

        #region IStackTrace

        public void AddFrame(DebuggerSourceRangeWithModuleMessage message)
        {
            var fileName = LongPath.GetFileName(message.NodePath);
            if (fileName == null || fileName.StartsWith("__cvi_", StringComparison.Ordinal))
            {
                // Ignore cvi_* wrapper nodes.
                return;
            }

            _collect(new CCallStackElement
            {
                CallStackFunction = _executable,
                CallSiteEditorIdentifier = string.Format(
                    CultureInfo.CurrentCulture,
                    "{0}:{1}:{2} ({3})",
                    _executable.CompiledName,
                    fileName,
                    message.Range.StartDisplayLine,
                    message.Function),
                Id = message.Id,
                IsCurrent = message.IsMarked
            });
        }

        public void AddFrame(DebuggerSourceLocationWithModuleMessage message)
        {
            var fileName = LongPath.GetFileName(message.NodePath);
            if (fileName == null || fileName.StartsWith("__cvi_", StringComparison.Ordinal))
            {
                // Ignore cvi_* wrapper nodes.
                return;
            }

            // Same shape as the range frame above, but the line comes from the message's single
            // position.
            _collect(new CCallStackElement
            {
                CallStackFunction = _executable,
                CallSiteEditorIdentifier = string.Format(
                    CultureInfo.CurrentCulture,
                    "{0}:{1}:{2} ({3})",
                    _executable.CompiledName,
                    fileName,
                    message.Position.DisplayLine,
                    message.Function),
                Id = message.Id,
                IsCurrent = message.IsMarked
            });
        }

        public void Finish()
        {
        }

        #endregion
    }
}
