using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A node that stands on a diagram for an item dropped from an envoy (its originating envoy) whose document is not loaded
    /// yet, the diagram's counterpart of <see cref="DragDropPlaceholderVisualModel"/>: while it is in a tree it depends on the
    /// envoy by name; once the envoy is found and loaded, the placeholder is replaced in its owner by what its replacement
    /// merge script (<see cref="GetReplacementMergeScript"/>) holds, at its place. When the envoy cannot be found or loaded,
    /// or gives no script, it stays and <see cref="ResolveFailed"/> is set. Written new: declared in no part of this
    /// generation (309's type definition placeholder literal derives from it).
    /// </summary>
    public abstract class DragDropPlaceholderModel : Node, IDragDropPlaceholderModel, IDelegatingDependencyCollectionOwner, IQualifiedSource
    {
        private readonly DragDropPlaceholderDependencyHelper _dependencyHelper;

        /// <summary>Initializes a new instance of the <see cref="DragDropPlaceholderModel"/> class.</summary>
        protected DragDropPlaceholderModel()
        {
            _dependencyHelper = new DragDropPlaceholderDependencyHelper(this);
        }

        /// <inheritdoc />
        public Element Model => this;

        /// <inheritdoc />
        public Envoy OriginatingEnvoy { get; set; }

        /// <inheritdoc />
        public QualifiedName OriginatingEnvoyName { get; set; } = QualifiedName.Empty;

        /// <summary>Gets or sets the clipboard format of the dropped item, which its replacement merge script is read in.</summary>
        public string ClipboardDataFormat { get; set; } = string.Empty;

        /// <inheritdoc />
        public bool ResolveFailed { get; set; }

        /// <inheritdoc />
        public Action OnOriginatingEnvoyLoadSucceeded => ReplaceWithOriginatingContent;

        /// <inheritdoc />
        public Action<Exception> OnOriginatingEnvoyLoadFailed => exception => ResolveFailed = true;

        /// <summary>Gets how the placeholder is drawn while it waits (nothing by default).</summary>
        public virtual RenderDataCollection RenderData => new RenderDataCollection();

        /// <inheritdoc />
        DependencyCollection IDelegatingDependencyCollectionOwner.Dependencies => _dependencyHelper.Dependencies;

        /// <inheritdoc />
        DependencyCollection IQualifiedSource.Dependencies => _dependencyHelper.Dependencies;

        /// <summary>Gets the merge script of what replaces the placeholder, or null when there is none.</summary>
        /// <returns>The script.</returns>
        public abstract string GetReplacementMergeScript();

        /// <inheritdoc />
        public void OnEnvoyResolved(Envoy envoy)
        {
            _dependencyHelper.OnExportsChanged(envoy, ExportsChangeReason.EnvoyLoaded);
        }

        private void ReplaceWithOriginatingContent()
        {
            var owner = Owner;
            var script = GetReplacementMergeScript();
            if (script == null || !(owner is IMergeTarget))
            {
                ResolveFailed = true;
                return;
            }
            using (var transaction = TransactionManager.BeginTransaction("Replace placeholder", TransactionPurpose.NonUser))
            {
                var result = new MergeScriptResolver(MergeScript.FromString(script, Host), Host).Merge(owner);
                foreach (var added in result?.ElementsAdded?.OfType<Node>() ?? Enumerable.Empty<Node>())
                {
                    added.TopLeft = TopLeft;
                }
                owner.RemoveComponent(this);
                transaction.Commit();
            }
        }
    }
}
