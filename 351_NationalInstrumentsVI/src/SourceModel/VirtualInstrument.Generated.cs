/*
 * Implements a node that calls a parent-class method, resolving its Target by walking the base
 * types of the declaring type until one defines a function with the same final name segment. When
 * the node gains an owner inside a VI, it records type-definition dependencies on that VI's
 * declaring type. When an export change comes from that declaring type, or from the VI's
 * referencing envoy, OnExportsChangedAsync re-resolves Target inside a dependency transaction. It
 * does so again as a post-transaction side effect, and relays out the terminals whenever Target
 * changes. Until a target is selected, CreateTerminalLayout supplies a layout of its own.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public partial class CallParentMethod : MocCommonMethodCall
    {
        #region Constant for XmlElementName
        private const String ElementName = "CallParentMethod";
        #endregion
        
        /// <summary>
        /// Implementation of Element.OnOwnerChangedFromNewTransaction.
        /// </summary>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
            
            // Dependencies are recorded only while the node has an owner and sits inside a VI;
            // otherwise nothing is done.
            if (Owner != null)
            {
                var vi = VirtualInstrument.GetVirtualInstrument(this);
                if (vi != null)
                {
                    vi.DeclaringType.SetTypeDefinitionDependencies(this);
                }
            }
        }
        
        /// <summary>
        /// Returns default when declaringType is unset. Otherwise it walks upward from the direct
        /// parent and takes the first ancestor whose function names end with viName.Last, stopping
        /// at a void type. Example: for Child -&gt; Mid -&gt; Root where only Root defines a
        /// function ending in Run, it returns Root's qualified name plus Run; if no ancestor
        /// defines Run, it returns Mid's name plus Run.
        /// </summary>
        private QualifiedName ResolveTarget(ValriTor declaringType, QualifiedName viName)
        {
            var resolvedDeclaringType = default(QualifiedName);
            if (!declaringType.IsUnset())
            {
                // The search starts at the base type, so the declaring type's own function is
                // never the result.
                var t = declaringType.GetBaseType();
                // The fallback when no ancestor matches is the direct parent with the VI's last
                // name segment.
                resolvedDeclaringType = t.GetTypeDefinitionQualifiedName().Add(viName.Last);
                while (!t.IsVoid())
                {
                    // Names are compared by their last segment, since an ancestor's function
                    // names do not carry the VI's own path.
                    if (t.GetFunctionNames().Where(f => new QualifiedName(f).Last.Equals(viName.Last)).Any())
                    {
                        resolvedDeclaringType = t.GetTypeDefinitionQualifiedName().Add(viName.Last);
                        break;
                    }
                    // Moves one level up; the loop ends once the base of the root type is void.
                    t = t.GetBaseType();
                }
            }
            return resolvedDeclaringType;
        }
        
        /// <summary>
        /// Gets the Xml element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
       
        
        /// <summary>
        /// Creates a new instance of CallParentMethod.
        /// </summary>
        /// <param name="elementCreateInfo">Node creation information.</param>
        /// <returns>A new instance of CallParentMethod in its default state.</returns>
        [XmlParserFactoryMethod("CallParentMethod", "http://www.ni.com/LabVIEW.VI")]
        public static new CallParentMethod Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new CallParentMethod();
            instance.Initialize(elementCreateInfo);
            return instance;
        }
        
        /// <summary>
        /// Use the visitor pattern to access this class without knowledge of its type.
        /// </summary>
        /// <param name="visitor">The visitor object being processed.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A visitor that knows this VI's node types gets the specific callback; any other
            // visitor is handled by the base.
            var specificVisitor = visitor as IVirtualInstrumentVisitor;
            if (specificVisitor != null)
            {
                specificVisitor.VisitCallParentMethod(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        
        /// <summary>
        /// Implementation of Node.CreateDocumentation, used for creating documentation for a documentable.
        /// </summary>
        /// <returns>Documentation for the element.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            // Documentation comes from resources keyed on this element's resource base name, and
            // is then augmented from the node's label.
            IDocumentation documentation = ResourceBasedDocumentation.Retrieve(Host, this, DocumentationResourceHelpers.GetResourceBaseName(this));
            documentation = AugmentFromLabel(documentation);
            return documentation;
        }
        
        /// <summary>
        /// Implementation of ISpecificKindProvider.SpecificKind via Node.
        /// </summary>
        public override String SpecificKind
        {
            get { return GetSpecificKindFromFacadeAndDomainName(); }
        }

        /// <summary>
        /// Implementation of DomainName.  The domain name refers to the given kind name of the found kind for this element.
        /// </summary>
        public override String DomainName
        {
            get { return base.DomainName; }
        }
        
        /// <summary>
        /// Implementation of Element.QueryService
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            var queryResult = default(ISearchable);
            // Only ISearchable is intercepted. It reuses the first searchable the base returns, or
            // creates a DefaultSearchableService, and then stamps its element type as DomainName
            // plus ":CallParentMethod". Other service types go to the base unchanged.
            if (typeof(T) == typeof(ISearchable))
            {
                queryResult = base.QueryService<ISearchable>().FirstOrDefault();
                
                if (queryResult == null)
                {
                    queryResult = new DefaultSearchableService(this);
                }
                
                queryResult.ElementType = DomainName + ":CallParentMethod";
                
              // On this branch T is ISearchable, so the cast yields the service itself.
              return new QueryResult<T>(queryResult as T);
            }
            else
            {
                return base.QueryService<T>();
            }
        }
        
        /// <summary>
        /// Implementation of Element.OnExportsChangedAsync
        /// </summary>
        public override async Task OnExportsChangedAsync(NationalInstruments.SourceModel.Envoys.Envoy envoy, ExportsChangedData data)
        {
            // The base handling runs before the early return, so it happens for every export
            // change.
            await base.OnExportsChangedAsync(envoy, data);
            
            // Stops when the envoy is not rooted, when a property change did not touch
            // CacheSignature, or on an unresolve; only changes that may alter the signature go on.
            if (!envoy.Rooted || ((data.IsForPropertyChange && !data.HasChangedProperty("CacheSignature")) || data.IsForUnresolve))
            {
                return;
            }
            // The new type is read only after the filter, and it drives both the source check and
            // the target resolution.
            var newType = await envoy.GetTypeFromSignatureCacheAsync();
            
            if (IsExportsChangedFromDeclaringType(envoy, newType))
            {
                this.TransactUpdateFromDependency(envoy, data, "UpdateTarget", true, () =>
                {
                    // Rootedness is checked here and again inside the action, since the action
                    // also runs later as a post-transaction side effect.
                    if (Rooted && envoy.Rooted)
                    {
                        // Only a class type leads to re-resolution; for any other type Target
                        // stays as it is.
                        if (newType.IsClass())
                        {
                            Action action = () =>
                            {
                                if (Rooted && envoy.Rooted)
                                {
                                    var oldTarget = Target;
                                    Target = ResolveTarget(newType, Definition.Name);
                                    // Layout is redone only when resolution produced a different
                                    // target, so a repeat run with the same result does no layout
                                    // work.
                                    if (Target != oldTarget)
                                    {
                                        LayoutMethodCall(MethodCallSignatureChangeReason.None, true);
                                    }
                                }
                            };
                            // Runs at once inside the transaction, then registers the same action
                            // to run again after it, under this node and the name
                            // OnExportsChangedAsync.
                            action();
                            TransactionManager.AttachNamedPostTransactionSideEffect(this, nameof(OnExportsChangedAsync), action);
                        }
                    }
                });
            }
        }
        
        /// <summary>
        /// True when the VI's declaring type has the same qualified name as newType, or when the
        /// envoy is the VI envoy manager's referencing envoy.
        /// </summary>
        private bool IsExportsChangedFromDeclaringType(NationalInstruments.SourceModel.Envoys.Envoy envoy, ValriTor newType)
        {
            var vi = VirtualInstrument.GetVirtualInstrument(this);
            // A missing or unrooted VI never counts as a change.
            if (vi != null && vi.Rooted)
            {
                return vi.DeclaringType.GetTypeDefinitionQualifiedName().Equals(newType.GetTypeDefinitionQualifiedName())
                    || vi.GetEnvoyManager().ReferencingEnvoy == envoy;
            }
            return false;
        }
        
        /// <summary>
        /// Creates the terminal layout of this method call.
        /// </summary>
        protected override MethodCallTerminalLayout CreateTerminalLayout()
        {
            // If SelectedMethodCallTarget is already resolved, then do the default terminal layout
            if (SelectedMethodCallTarget != null)
            {
                return base.CreateTerminalLayout();
            }
            else
            {
                // The null-conditional gives a null cache service when the node is not inside a
                // VI; the layout receives that value as its selected target.
                var cacheService = VirtualInstrument.GetVirtualInstrument(this)?.Envoy.GetFunctionSignatureCacheService();
                return new CallParentMethodCallTerminalLayout(this, cacheService);
            }
        }
        
        /// <summary>
        /// Used only before SelectedMethodCallTarget is resolved; it narrows when the base layout
        /// treats its target as usable.
        /// </summary>
        private class CallParentMethodCallTerminalLayout : MethodCallTerminalLayout
        {
            public CallParentMethodCallTerminalLayout(Node node, IMethodCallTarget selectedMethodCallTarget) : base(node, selectedMethodCallTarget)
            {
            }
            protected override bool SelectedMethodCallTargetValid
            {
                // A target counts as valid only when it exists and its signature is a function.
                get { return SelectedMethodCallTarget != null && SelectedMethodCallTarget.Signature.IsFunction(); }
            }
        }
    }
}
