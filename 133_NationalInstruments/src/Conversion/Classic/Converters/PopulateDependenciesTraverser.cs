using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Subclass of <see cref="FileGraphTraverser"/> which allows for controlling traversal
    /// based on dependencies encountered when populating each file's set of dependencies
    /// </summary>
    public class PopulateDependenciesTraverser : FileGraphTraverser
    {
        private readonly IDependencyWalker _callWalker;
        private readonly QualifiedNameMap _qualifiedNameMap;
        private readonly HashSet<ClassicFile> _registeredFiles = new HashSet<ClassicFile>();
        private HashSet<DynamicFileDependenciesSet> _observedDynamicSets = new HashSet<DynamicFileDependenciesSet>();
        private readonly List<Tuple<ClassicFile, ScheduledDependency>> _deferredDynamicDependencies = new List<Tuple<ClassicFile, ScheduledDependency>>();

        /// <summary>
        /// Constructs a new instance of <see cref="PopulateDependenciesTraverser"/>.
        /// </summary>
        public PopulateDependenciesTraverser(ICompositionHost host, IDependencyWalker callWalker, QualifiedNameMap qualifiedNameMap)
            : base(host)
        {
            _callWalker = callWalker;
            _qualifiedNameMap = qualifiedNameMap;
        }

        /// <summary>
        /// See base class documentation for <see cref="FileGraphTraverser.HandleFileAsync"/>
        /// </summary>
        protected override async Task HandleFileAsync(ClassicFile file)
        {
            // Can't do anything with this file if it couldn't be loaded
            if (file.LoadResult == LoadResult.Success)
            {
                // Order is important; always populate dependencies before registering qualified name
                // or static targets
                if (file.DependencySet == null)
                {
                    // Populated once; a file already holding a dependency set keeps it.
                    file.PopulateDependencies();
                }

                // Qualified names are registered once per file, even when the file is invalidated
                // and handled again.
                if (!_registeredFiles.Contains(file))
                {
                    _registeredFiles.Add(file);

                    if (!file.QualifiedName.IsEmpty)
                    {
                        _qualifiedNameMap.RegisterQualifiedName(file.QualifiedName, file.Path);
                    }

                    file.RegisterLinkedQualifiedNames(_qualifiedNameMap);
                }

                // Simplify change notifications
                var dynamicSet = file.DependencySet as DynamicFileDependenciesSet;
                // Add returns false for a set already observed, so the handler is attached only
                // once per set.
                if (dynamicSet != null && _observedDynamicSets.Add(dynamicSet))
                {
                    dynamicSet.DependencyAdded += OnDependencyAdded;
                }

                foreach (var call in _callWalker.GetTargetedCalls(file.Path))
                {
                    LVPath callee;
                    if (file.TryResolvePath(call.LogicalPath, out callee))
                    {
                        EnqueueFileForTraversal(await FileLoader.GetFileAsync(callee, Host));
                    }
                }

                var depWalker = _callWalker as DependencyWalker;
                if (depWalker != null)
                {
                    foreach (var scheduledDependency in depWalker.GetScheduledDependencies(file.Path))
                    {
                        await EnqueueConvertibleFilesFromScheduledDependencyAsync(file, _qualifiedNameMap, depWalker, scheduledDependency);
                    }

                    // LV-60566: Create a clone of the EnqueueConvertibleFilesFromScheduledDependency method for deferred dynamic calls.
                    // We treat calls from xnodes coming from dynamic calls differently than xnodes coming from static calls to prevent polymorphic VIs from being
                    // incorrectly marked as requiring conversion, when they are only used in dynamic calls.
                    // Ideally, the enumeration process would be completely vi-centric, and not xnode centric.
                    // see culprit example in LV-62307
                    foreach (var scheduledDependency in _deferredDynamicDependencies)
                    {
                        await EnqueueConvertibleFilesFromScheduledDependencyAsync(scheduledDependency.Item1, _qualifiedNameMap, depWalker, scheduledDependency.Item2);
                    }
                    _deferredDynamicDependencies.Clear();
                }
            }
        }

        private void OnDependencyAdded(object sender, FileDependencyAddedEventArgs fileDependencyAddedArgs)
        {
            var targetedDependency = fileDependencyAddedArgs.AddedDependency as TargetedDependency;
            var scheduledDependency = fileDependencyAddedArgs.AddedDependency as ScheduledDependency;

            // Only DynamicFileDependenciesSet raises this event, so the sender cast holds for
            // every subscription made here.
            var file = ((DynamicFileDependenciesSet)sender).Owner;

            if (targetedDependency != null)
            {
                LVPath callee;
                if (file.TryResolvePath(targetedDependency.LogicalPath, out callee))
                {
                    // Loaded synchronously because an event handler cannot await.
                    EnqueueFileForTraversal(FileLoader.GetFile(callee, Host));
                }
            }
            else if (scheduledDependency != null)
            {
                //LV-60566: Different way of treating xnodes encountered while enumerating dynamic calls.
                _deferredDynamicDependencies.Add(new Tuple<ClassicFile, ScheduledDependency>(file, scheduledDependency));
            }
        }

        /// <summary>
        /// See base class documentation for <see cref="FileGraphTraverser.TraversalFinished"/>
        /// </summary>
        protected override void TraversalFinished()
        {
            base.TraversalFinished();

            // Files in the queue when set loading is terminated could have
            // notifications removed here, allowing them to stay dormant until
            // dependency population would need to happen.
            foreach (var set in _observedDynamicSets)
            {
                set.DependencyAdded -= OnDependencyAdded;
            }

            // Set to null after detaching, so a second traversal on this instance would hit a null
            // set.
            _observedDynamicSets = null;
        }
    }
}
