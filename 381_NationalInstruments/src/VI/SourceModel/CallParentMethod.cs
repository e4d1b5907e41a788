using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Programmatically executes the Dynamic Dispatched implementation of the VI for the parent class.
    /// </summary>
    public class CallParentMethod : MocCommonMethodCall
    {
        #region XML Serialization
        /// <summary>
        /// The name of this element, as used in XML.
        /// </summary>
        public const string ElementName = "CallParentMethod";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVINamespaceConstants.LabVIEWVINamespace);
        #endregion

        /// <inheritdoc />
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // If the element is placed, set the type definition dependency. If it is removed, the dependency was cleared in the base class
            if (Owner != null)
            {
                // The node may sit outside any VI, so a missing owner simply skips the dependency
                // setup.
                VirtualInstrument owningVI = VirtualInstrument.GetVirtualInstrument(this);
                if (owningVI != null)
                {
                    owningVI.DeclaringType.SetTypeDefinitionDependencies(this);
                }
            }
        }

        /// <summary>
        /// Returns an empty name when the declaring type is unset; otherwise it names the nearest
        /// ancestor that declares viName, or falls back to the direct parent, e.g. parent P plus
        /// last segment "Do.vi" gives P:Do.vi.
        /// </summary>
        private QualifiedName ResolveTarget(ValriTor declaringType, QualifiedName viName)
        {
            QualifiedName retVal = new QualifiedName();

            if (!declaringType.IsUnset())
            {
                // Start the search at the parent class of the declaring type
                ValriTor currentParent = declaringType.GetBaseType();
                //Set the target in case we are unable to find any existing matching methods
                retVal = new QualifiedName(currentParent.GetName()).Add(viName.Last);

                // Loop up the class hierarchy until we hit void
                while (!currentParent.IsVoid())
                {
                    // Matching compares the last segment, since a class's function names carry
                    // no path of their own.
                    if (currentParent.GetFunctionNames().Where(t => new QualifiedName(t).Last.Equals(viName.Last)).Any())
                    {
                        retVal = currentParent.GetTypeDefinitionQualifiedName().Add(viName.Last);
                        break;
                    }

                    // Walking stops at void, so a class with no matching ancestor keeps the
                    // fallback target set before the loop.
                    currentParent = currentParent.GetBaseType();
                };
            }
            return retVal;
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo" /> used to initialize this <see cref="Element" />.</param>
        /// <returns>Newly created <see cref="CallParentMethod" />.</returns>
        [XmlParserFactoryMethod("CallParentMethod", LabVIEWVINamespaceConstants.LabVIEWVINamespace)]
        public static CallParentMethod Create(IElementCreateInfo elementCreateInfo)
        {
            var vireferenceOutput = new CallParentMethod();
            vireferenceOutput.Init(elementCreateInfo);
            return vireferenceOutput;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeDerived)
                { base.AcceptVisitor(visitor); } 
                
                virtualInstrumentVisitor.VisitCallParentMethod(this);
                
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterDerived)
                { base.AcceptVisitor(visitor); }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            var documentation = new MethodCallDocumentation(this);
            // An empty Target means the parent has not been resolved yet, so the help tag uses the
            // owning VI's name instead of an empty method name.
            if (Target.IsEmpty)
            {
                // Give the new "Call Parent Method" node a sensible name for the help tag (CAR 430681)
                var vi = new Documentation(documentation);
                var virtualInstrument = VirtualInstrument.GetVirtualInstrument(this);
                if (virtualInstrument != null)
                {
                    vi.Name = virtualInstrument.Name.ToString();
                }
                return vi;
            }
            return documentation;
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Falls back to a default service when the base offers none, so the search type
                // label is always set.
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                searchableService.ElementType = DomainName + ":" + "CallParentMethod";

                return new QueryResult<T>(searchableService as T);
            }
            return base.QueryService<T>();
        }

        /// <inheritdoc />
        public override async Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            await base.OnExportsChangedAsync(envoy, data);

            // Don't resolve if the envoy is unrooted, otherwise we would write the Target directly to file and not use the Dependency
            // Also return out if we are renaming or changing the Target property, since this method if called from EnlistStaticReferenceResolution will cause an infinite loop with the Component Registry
            if (!envoy.Rooted || (data.IsForPropertyChange && !data.HasChangedProperty("CacheSignature")) || data.IsForUnresolve)
            { return; }

            // Get the new type from the envoy
            ValriTor newType = await envoy.GetTypeFromSignatureCacheAsync();

            // Update the target by calling the base class with the updated dependency
            VirtualInstrument owningVI = VirtualInstrument.GetVirtualInstrument(this);
            // Only updates when the changed type is the VI's own declaring class; owningVI is
            // dereferenced without a null check here.
            if (owningVI.DeclaringType.GetTypeDefinitionQualifiedName().Equals(newType.GetTypeDefinitionQualifiedName()))
            {
                this.TransactUpdateFromDependency(envoy, data, "UpdateTarget", true, () =>
                {
                    // Rooting is checked again inside the transaction because it may have changed
                    // since the await.
                    if (Rooted && envoy.Rooted)
                    {
                        if (newType.IsClass())
                        {
                            // The same action runs now and again after the transaction, and
                            // rechecks rooting each time because the node or envoy can be detached
                            // in between.
                            System.Action resolveTargetNode = () =>
                            {
                                if (Rooted && envoy.Rooted)
                                {
                                    Target = ResolveTarget(newType, owningVI.Name);
                                }
                            };

                            resolveTargetNode();

                            // Plant a post-transaction trigger in case refreshing dependencies removes the node target somewhere in the chain
                            // of methods, whether it occurs during a save or a revert transaction.
                            // See CAR 256024 and 267143
                            TransactionManager.AttachNamedPostTransactionSideEffect(this, "OnExportsChangedAsync", resolveTargetNode);
                        }
                    }
                });
            }
            return;
        }
    }
}
