using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the base of the panel placeholders that 318 (TransientPlaceholderControlModel)
    // and 309 (TypeDefinitionPlaceholderControl) derive from, on the placeholder contract and dependency of this part
    // (IDragDropPlaceholderModel, DragDropPlaceholderDependencyHelper), which nothing implemented or started.

    /// <summary>
    /// A control that stands on a panel for a control dropped from an envoy (its originating envoy) whose document is
    /// not loaded yet. While it is in a tree it depends on the envoy by name; once the envoy is found and loaded, the
    /// placeholder is replaced in its owner by what its replacement merge script (<see cref="GetReplacementMergeScript"/>)
    /// holds, at its place. When the envoy cannot be found or loaded, or gives no script, it stays and
    /// <see cref="ResolveFailed"/> is set.
    /// </summary>
    public abstract class DragDropPlaceholderVisualModel : VisualModel, IDragDropPlaceholderModel, IDelegatingDependencyCollectionOwner, IQualifiedSource
    {
        /// <summary>The value of the placeholder: what a diagram binds to until the control replaces it.</summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<DragDropPlaceholderVisualModel>("Value", null);

        /// <summary>The name of the envoy the placeholder was dropped from.</summary>
        public static readonly PropertySymbol OriginatingEnvoyNameSymbol = ExposePropertySymbol<DragDropPlaceholderVisualModel>(
            "OriginatingEnvoyName", QualifiedName.Empty, PropertySerializers.QualifiedNameSerializer);

        /// <summary>The clipboard format of the merge script that replaces the placeholder.</summary>
        public static readonly PropertySymbol ClipboardDataFormatSymbol = ExposePropertySymbol<DragDropPlaceholderVisualModel>(
            "ClipboardDataFormat", string.Empty, PropertySerializers.StringSerializer);

        private readonly DragDropPlaceholderDependencyHelper _dependencyHelper;

        /// <summary>
        /// Initializes the placeholder.
        /// </summary>
        protected DragDropPlaceholderVisualModel()
        {
            _dependencyHelper = new DragDropPlaceholderDependencyHelper(this);
        }

        /// <inheritdoc />
        public Element Model => this;

        /// <inheritdoc />
        public Envoy OriginatingEnvoy { get; set; }

        /// <inheritdoc />
        public QualifiedName OriginatingEnvoyName
        {
            get => ImmediateValueOrDefault<QualifiedName>(OriginatingEnvoyNameSymbol);
            set => SetOrReplaceImmediateValue(OriginatingEnvoyNameSymbol, value);
        }

        /// <summary>Gets or sets the clipboard format of the merge script that replaces the placeholder.</summary>
        public string ClipboardDataFormat
        {
            get => ImmediateValueOrDefault<string>(ClipboardDataFormatSymbol);
            set => SetOrReplaceImmediateValue(ClipboardDataFormatSymbol, value);
        }

        /// <inheritdoc />
        public bool ResolveFailed { get; set; }

        /// <inheritdoc />
        public Action OnOriginatingEnvoyLoadSucceeded => ReplaceWithOriginatingContent;

        /// <inheritdoc />
        public Action<Exception> OnOriginatingEnvoyLoadFailed => exception => ResolveFailed = true;

        /// <summary>Gets how the placeholder is drawn (while a control is dragged, say); nothing by default.</summary>
        public virtual RenderDataCollection RenderData => new RenderDataCollection();

        /// <summary>Gets the dependency on the originating envoy while the placeholder is in a tree and waits for it.</summary>
        DependencyCollection IDelegatingDependencyCollectionOwner.Dependencies => _dependencyHelper.Dependencies;

        /// <inheritdoc />
        DependencyCollection IQualifiedSource.Dependencies => _dependencyHelper.Dependencies;

        /// <summary>
        /// Gets the merge script of what replaces the placeholder, from its originating envoy; null when there is none.
        /// </summary>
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
                foreach (var added in result?.ElementsAdded?.OfType<VisualModel>() ?? Enumerable.Empty<VisualModel>())
                {
                    added.Left = Left;
                    added.Top = Top;
                }
                owner.RemoveComponent(this);
                transaction.Commit();
            }
        }
    }
}
