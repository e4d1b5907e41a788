using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Performs static traversal of the dependency graph starting from a set of initial file paths.
    /// This class is used to categorize
    /// files into those which will be converted, and those which are merely needed for reference
    /// during conversion.  It also only collections static files.  Dynamic calls will remain leafs in
    /// the callgraph.
    ///
    /// Upon termintation of the <see cref="TraverseFileGraphAsync"/> method, the property <see cref="Files"/> will
    /// contain descents from the initial file paths to add to the current project.
    /// </summary>
    public class EnumerateFileGraphTraverser : FileGraphTraverser
    {
        private readonly IDependencyWalker _callWalker;
        private readonly QualifiedNameMap _qualifiedNameMap;
        
        /// <summary>
        /// A set, so a file reached along several paths is recorded once.
        /// </summary>
        private readonly HashSet<ClassicFile> _requiredFiles = new HashSet<ClassicFile>();

        /// <summary>
        /// Constructs a new instance of <see cref="EnumerateFileGraphTraverser"/>.
        /// </summary>
        /// <remarks>See the class-level documentation for additional information</remarks>
        public EnumerateFileGraphTraverser(ICompositionHost host, IDependencyWalker callWalker, QualifiedNameMap qualifiedNameMap) : base(host)
        {
            _callWalker = callWalker;
            _qualifiedNameMap = qualifiedNameMap;
        }

        /// <summary>
        /// Gets the set of files whose dependency graph was traversed.
        /// </summary>
        public HashSet<ClassicFile> Files
        {
            get { return _requiredFiles; }
        }

        /// <summary>
        /// This method handles a single file during traversal.
        /// </summary>
        protected override async Task HandleFileAsync(ClassicFile file)
        {
            // Every handled file is recorded, including files reached only through scheduled
            // dependencies.
            _requiredFiles.Add(file);

            foreach (var call in _callWalker.GetTargetedCalls(file.Path))
            {
                LVPath callee;
                // Calls whose path cannot be resolved are skipped and do not stop the traversal.
                if (file.TryResolvePath(call.LogicalPath, out callee))
                {
                    // The base class skips files already handled, so cycles in the call graph
                    // still end.
                    EnqueueFileForTraversal(await FileLoader.GetFileAsync(callee, Host));
                }
            }

            // Scheduled dependencies are read only from the concrete DependencyWalker; other
            // walkers give only targeted calls.
            var depWalker = _callWalker as DependencyWalker;
            if (depWalker != null)
            {
                foreach (var scheduledDependency in depWalker.GetScheduledDependencies(file.Path))
                {
                    await EnqueueConvertibleFilesFromScheduledDependencyAsync(file, _qualifiedNameMap, depWalker, scheduledDependency);
                }
            }
        }
    }
}
