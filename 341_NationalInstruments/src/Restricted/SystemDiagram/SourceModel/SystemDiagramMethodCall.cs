using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Method call for elements in the System Diagram.
    /// </summary>
    public abstract class SystemDiagramMethodCall : MethodCall, ISystemDiagramContent, ISystemDocumentContent, IAddStuffToMergeScripts
    {
        #region Safe Types

        private ISystemModelContent _content;
        private FrameworkElement _iconElement;
        #endregion

        /// <summary>
        /// The name of the element in Diagram Element.
        /// </summary>
        public const string SystemDiagramMethodCallNameString = "SystemDiagramMethodCall";

        /// <summary>The layout manager used for managing configurable ports</summary>
        private ISystemDiagramLayoutManager _layoutManager;

        #region Constructors

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <param name="process"> The <see cref="IProcess"/> that will be the owner of this instance. </param>
        protected SystemDiagramMethodCall(IProcess process)
            : this()
        {
            // The process is assigned straight to the field, so this first assignment is not
            // enlisted in a transaction and cannot be undone.
            _content = process;

            // Try to get the qualified name.
            if (SystemModelContent.IsValueSet(Symbols.QualifiedName))
            {
                // Target starts from the qualified name only when that symbol is already set;
                // later changes arrive through OnSymbolChanged.
                Target = SystemModelContent.GetValue(Symbols.QualifiedName);
            }
        }
        /// <summary>
        /// Creates an instance of this class without providing the process. This constructor is for PostTrees that SourceModel creates.
        /// </summary>
        protected SystemDiagramMethodCall()
        {
            // Both constructors run this, so MergeSourceHandler is never null unless it is
            // reassigned later; every merge member below forwards to it.
            MergeSourceHandler = new MergeSourceHandler(this);
        }
        #endregion
        internal IMergeSource MergeSourceHandler { get; set; }

        /// <inheritdoc/>
        public override SMSize MinimumSize
        {
            get
            {
                return new SMSize(SharedResourceCollectionConstants.DefaultCardWidth, SharedResourceCollectionConstants.DefaultCardHeight);
            }
        }

        #region Symbols
        
        /// <summary>
        /// Gets/sets SystemModelContent.
        /// </summary>
        public ISystemModelContent SystemModelContent
        {
            get { return _content; }
            protected set
            {
                // Only a change of instance is recorded, so setting the same object again adds
                // nothing to the undo history.
                if (!object.ReferenceEquals(_content, value))
                {
                    var oldValue = _content;
                    _content = value;
                    // The field is assigned before enlisting, and the undo callback writes the
                    // field directly so that undo does not enlist again.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(SystemModelContent), oldValue, _content, (v, _) => { _content = v; },
                                             TransactionHints.Semantic | TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets/sets the ISystemDiagramLayoutManager for ports.
        /// Falls back to the layout manager of the owner when none is set on this element.
        /// </summary>
        public virtual ISystemDiagramLayoutManager LayoutManager
        {
            get
            {
                // A layout manager set on this element takes precedence. Without one, the owner's
                // manager is used, and null is returned when the owner is not system diagram
                // content.
                if (_layoutManager != null)
                {
                    return _layoutManager;
                }
                else
                {
                    var sdContent = Owner as ISystemDiagramContent;
                    if (sdContent != null)
                    {
                        return sdContent.LayoutManager;
                    }
                    return null;
                }
            }
            set
            {
                if (!object.ReferenceEquals(value, _layoutManager))
                {
                    // The change is enlisted as non-persisted and visual only, so undo restores it
                    // but it is not saved with the document.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(LayoutManager), _layoutManager, value,
                                                    (val, _) => { _layoutManager = val; }, TransactionHints.Visual);
                    _layoutManager = value;
                }
            }
        }

        /// <summary>Returns whether the content is visible in the block diagram</summary>
        public bool IsContentVisible
        {
            get { return _isContentVisible; }
            set
            {
                if (_isContentVisible != value)
                {
                    // The enlist call receives the old value before the field is overwritten, so
                    // that undo restores the previous state.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsContentVisible), _isContentVisible, value,
                                                     (val, _) => { _isContentVisible = val; }, TransactionHints.Visual);
                    _isContentVisible = value;
                }
            }
        }

        /// <summary>
        /// Static Symbol for the <see cref="IsContentVisible"/> property.
        /// </summary>
        public static readonly PropertySymbol IsContentVisiblePropertySymbol = ExposeStaticProperty<SystemDiagramMethodCall>("IsContentVisible",
                                                                           obj => obj.IsContentVisible,
                                                                           (obj, value) => obj.IsContentVisible = (bool)value,
                                                                           PropertySerializers.BooleanSerializer, defaultValue: true);

        /// <summary>
        /// The setter writes the field directly and bypasses SystemModelContent's transaction
        /// enlistment, so deserialization records no undo entry.
        /// </summary>
        public static readonly PropertySymbol SystemModelContentPropertySymbol = ExposeStaticProperty<SystemDiagramMethodCall>("SystemModelContent",
                                                                       obj => obj.SystemModelContent,
                                                                       (obj, value) => obj._content = (ISystemModelContent)value,
                                                                       SystemModelContentSerializer.InstanceNoThrow);


        #endregion
        /// <summary>
        /// This matches the symbol's declared default of true; the two must agree so that unsaved
        /// values read back the same.
        /// </summary>
        private bool _isContentVisible = true;
        /// <inheritdoc />
        protected override MethodCallTerminalLayout CreateTerminalLayout()
        {
            return null;
        }

        /// <summary>Gets the envoy associated with the target of this method call.</summary>
        internal Envoy AssociatedEnvoy
        {
            get { return EnvoyManagementUtilities.GetAssociatedEnvoy(SystemModelContent); }
        }

        /// <summary>
        /// Gets the icon for this <see cref="SystemDiagramMethodCall"/>
        /// </summary>
        public virtual FrameworkElement IconElement
        {
            get
            {
                // Every read rebuilds the icon, and each read creates a new Image when the target
                // is initialized.
                RefreshIcon();
                return _iconElement;
            }

            protected set
            {
                _iconElement = value;
            }
        }

        /// <summary>Refreshes the icon used for this method call</summary>
        protected virtual void RefreshIcon()
        {
            if (SelectedMethodCallTarget != null)
            {
                var target = SelectedMethodCallTarget;
                if (target.Initialized)
                {
                    IconElement = new Image { Source = target.GetIcon(Template) };
                }
                else
                {
                    // An empty image is shown at once while the target initializes. The callback
                    // then swaps in the real icon and raises OnIconChanged, but only when
                    // initialization succeeded and an icon was returned.
                    IconElement = new Image { Source = null };
                    // initialize the target and get the icon afterwards
                    target.Initialize(null, (mct, e) =>
                    {
                        if (e == null)
                        {
                            var icon = target.GetIcon(this.Template);
                            if (icon != null)
                            {
                                IconElement = new Image { Source = icon };
                                OnIconChanged();
                            }
                        }
                    });
                }
            }
        }

        /// <inheritdoc />
        public override void OnIconChanged()
        {
            base.OnIconChanged();
        }

        /// <summary>
        /// The name of this element in Diagram Element
        /// </summary>
        public virtual string ModelName => SystemDiagramMethodCallNameString;

        /// <summary>
        /// Called when one of the post tree dynamic property values has changed.
        /// </summary>
        /// <param name="symbol"><see cref="DynamicPropertySymbol"/> that was changed.</param>
        public virtual void OnSymbolChanged(DynamicPropertySymbol symbol)
        {
            if (SystemModelContent != null &&
                SystemModelContent.FindSystemModelFacade() != null)
            {
                // Only a qualified name change is acted on, and only while the content can reach a
                // system model facade.
                if (object.ReferenceEquals(symbol, Symbols.QualifiedName))
                {
                    Target = SystemModelContent.GetValue(Symbols.QualifiedName);
                }
            }
        }

        #region OnExportsChangedAsync

        /// <summary>
        /// Called when the exports on the connected envoy have changed.
        /// </summary>
        /// <param name="envoy">The envoy on which exports are changing.</param>
        /// <param name="data">The data describing the exports change.</param>
        /// <returns>A task that completes when the method returns.</returns>
        public override Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Ignore export changes for unrooted methods
            if (!Rooted)
            {
                // Export changes on unrooted elements are ignored, so an element detached from its
                // document never refreshes its icon.
                return AsyncHelpers.CompletedTask;
            }

            // Update the icon for the element
            if (data.HasChangedProperty(LocalizationHelpers.NotLocalized("Icon")))
            {
                OnIconChanged();
            }
            return AsyncHelpers.CompletedTask;
        }

        #endregion

        #region Serialization and Attribute Handling

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // This runs after base.Init so the base element state is in place before the content
            // helper uses it.
            DocumentModelSerializationUtilities.ContentCreateHelper(info, this);
        }
        #endregion

        #region IAddStuffToMergeScripts Members

        /// <inheritdoc />
        public override IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
        {
            return MergeSourceHandler.GetItemsToAddToBuilder(isPrimary);
        }

        /// <inheritdoc />
        public override IEnumerable<Element> ItemsToAddToSelection
        {
            get { return MergeSourceHandler.ItemsToAddToSelection; }
        }

        /// <inheritdoc />
        public override void AddFusedParameters(MergeScriptBuilder builder)
        {
            MergeSourceHandler.AddFusedParameters(builder);
        }

        /// <inheritdoc />
        public override void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            MergeSourceHandler.ProcessItem(resolver, target, startingMergeLocation);
        }
        #endregion

        public virtual MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
        {
            // Whatever element is passed in, the merge script receives the backing content, and
            // only when that content is an Element. The call always reports Handled, so callers do
            // no further processing of their own.
            var target = SystemModelContent as Element;
            if (target != null)
            {
                MergeHelpers.AddAdditionalItemToMergeScript(target, api);
            }
            return MergeScriptAddResult.Handled;
        }
    }
}
