using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Finds the component debug files of an application running as a local process, without asking the process: the
    /// build writes each component's debug file (".gdbg", named after the component file) at the top of the output folder
    /// beside the component, so they are the ".gdbg" files in the folder of the process's executable.
    /// </summary>
    internal sealed class LocalWindowsApplicationComponentDebugFilesLocator : ComponentDebugFilesLocator
    {
        private const string ComponentDebugFileSearchPattern = "*.gdbg";

        private readonly int _processId;

        public LocalWindowsApplicationComponentDebugFilesLocator(int processId)
        {
            _processId = processId;
        }

        public override Task<IEnumerable<string>> GetComponentDebugFilePathsAsync(CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            string executablePath;
            using (var process = Process.GetProcessById(_processId))
            {
                executablePath = process.MainModule.FileName;
            }
            var applicationFolder = LongPath.GetDirectoryName(executablePath);
            return Task.FromResult<IEnumerable<string>>(LongPathDirectory.EnumerateFiles(applicationFolder, ComponentDebugFileSearchPattern).ToList());
        }
    }
}
