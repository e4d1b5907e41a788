using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ControlDefinition = NationalInstruments.MocCommon.SourceModel.ControlDefinition;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
    /// <summary>
    /// A service that provides access to the ControlDefinitionCache model element
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToModelDefinitionType("NationalInstruments.PanelCommon.SourceModel.ControlDefinition")]
    [BindOnLoaded]
    public class ControlDefinitionCacheServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <returns></returns>
        protected override EnvoyService CreateService()
        {
            // A new service is created for each bound ControlDefinition envoy, so no cache state
            // is shared between definitions.
            return new ControlDefinitionCacheService();
        }
    }

    /// <summary>
    /// The ControlDefinitionCacheService stores information about a ControlDefinition
    /// that the MocController needs in order to make decisions about how to create,
    /// modify, copy, export, paste, serialize and link to the class name control.
    /// In particular, the ControlDefinitionCache stores the FirstNode for GType based classes,
    /// and a dependency for G-Class based classes.
    /// </summary>
    [DebuggerDisplay("ControlDefinitionCacheService: Name = {Name.ToString()}")]
    public sealed class ControlDefinitionCacheService : BasicCacheService
    {
        /// <summary>
        /// The cast holds because CreateBasicModelCache below only ever produces a
        /// ControlDefinitionCache.
        /// </summary>
        internal ControlDefinitionCache ControlDefinitionCache => (ControlDefinitionCache)BasicModelCache;
        
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <returns></returns>
        protected override BasicModelCache CreateBasicModelCache()
        {
            // The cache is built with this service's host, so it is created in the same
            // composition context as the service.
            return ControlDefinitionCache.Create(new ElementCreateInfo(Host));
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="associatedEnvoy"></param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // The read lock keeps the envoy's state from changing between the Loaded check and the
            // callback registration.
            using (associatedEnvoy.AcquireModelReadLock())
            {
                // Envoys that are not yet loaded get no rename callback here, so a rename before
                // load triggers no merge script invalidation through this path.
                if (associatedEnvoy.State == ElementState.Loaded)
                {
                    associatedEnvoy.RegisterAbsoluteNameChangedCallback(OnAbsoluteQualifiedNameChanged);
                }
            }
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public override bool Initialized => true;

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="associatedEnvoy"></param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // This unregisters from AssociatedEnvoy rather than the argument, and it runs before
            // the base detach while that property is still set.
            AssociatedEnvoy.UnregisterAbsoluteNameChangedCallback(OnAbsoluteQualifiedNameChanged);
            base.OnDetach(associatedEnvoy);
        }

        // If the name of a ControlDefinition changes, we need to update the merge script so that the exports use the
        // updated name.
        private void OnAbsoluteQualifiedNameChanged(object sender, EnvoyNameChangeEventArgs args)
        {
            var controlDefinition = AssociatedEnvoy.ReferenceDefinition as ControlDefinition;
            if (controlDefinition != null)
            {
                // BeginTransactionIfNecessary can return null when a transaction is already open;
                // the edit then joins the outer transaction, and only a transaction started here
                // is committed here.
                using (var t = controlDefinition.TransactionManager.BeginTransactionIfNecessary("Invalidate MergeScript Cache On Rename", TransactionPurpose.ModelTransformation))
                {
                    controlDefinition.InvalidateMergeScriptChecksum();
                    if (t != null) t.Commit();
                }
            }
            // Initialized is always true, so the cache signature is reported as changed on every
            // rename.
            if (Initialized)
            {
                SignalCacheSignatureChanged();
            }
        }

        // Tells the observers that the cached signature changed (as the function signature caches do).
        private void SignalCacheSignatureChanged()
        {
            SignalStateChanged(new[] { BasicModelCache.CacheSignaturePropertyName });
        }
      
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public override ValriTor Signature => PFTypes.Unknown;

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="e"></param>
        protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
        {
            // A null cache yields an empty sequence, so callers never receive null.
            return ControlDefinitionCache?.OnModelEdits(e) ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "ControlDefinitionCacheService = " + this.Name;
        }
        
        /// <summary>
        /// Gets the CacheService for the controlDefinition
        /// </summary>
        /// <param name="controlDefinition"></param>
        /// <returns></returns>
        public static ControlDefinitionCacheService GetCacheService(ControlDefinitionBase controlDefinition)
        {
            // This returns null when the referencing envoy has no ControlDefinitionCacheService
            // among its IMethodCallTarget services.
            return controlDefinition.ElementServices.ReferencingEnvoy.QueryService<IMethodCallTarget>().OfType<ControlDefinitionCacheService>().FirstOrDefault();
        }
    }

    /// <summary>
    /// This is a BasicModelCache that extacts and serializes merge script relevant information from the ControlDefinition.
    /// Cache data is populated on export change notification.
    /// </summary>
    internal sealed class ControlDefinitionCache : BasicModelCache
    {
        /// <summary>
        /// The data type serializer defers data type reference table lookups until parsing
        /// completes, and Unset is the default value.
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol = ExposeStaticProperty<ControlDefinitionCache>
            (
            "DataType",
            obj => obj.DataType,
            (obj, value) => obj.DataType = (ValriTor)value,
            PropertySerializers.DataTypeSerializerDeferringDataTypeReferenceTableToParseComplete,
            ValriTor.Unset);

        /// <summary>
        /// The setter does nothing, so a parsed checksum is discarded and the value only comes from
        /// the model.
        /// </summary>
        public static readonly PropertySymbol ChecksumPropertySymbol = ExposeStaticProperty<ControlDefinitionCache>(
            "Checksum",
            obj => obj.Checksum,
            delegate {},
            PropertySerializers.StringSerializer);

        private const string ElementName = "ControlDefinitionCache";
        private ValriTor _dataType;
        private string _checksum;

        /// <summary>
        /// The namespace must match the one in the parser factory attribute on Create, or persisted
        /// elements will not parse back.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/MocCommon");
        
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var baseTypeNamespace in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return baseTypeNamespace;
                }

                // Version zero here because we don't have any legacy ControlDefinitions that have a contract property,
                // and the ParsableNamespaceVersion type for ourselves has no 0 version (nor should it, since it is used to create it)
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/MocCommon",
                    NamespaceSchema.VersionZero);
            }
        }

        private ControlDefinitionCache()
        {
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public static ControlDefinitionCache Create(IElementCreateInfo elementCreateInfo)
        {
            var createModule = new ControlDefinitionCache();
            createModule.Init(elementCreateInfo);
            return createModule;
        }
        
        public override string ToString()
        {
            return "ControlDefinitionCache = " + (AssociatedEnvoy == null ? string.Empty : AssociatedEnvoy.Name.ToString());
        }

        /// <summary>
        /// Because the cache is never persisted, its values are always rebuilt from the model by
        /// InitializeFromModel.
        /// </summary>
        public override bool ShouldPersistCache => false;

        public override RecursionSupport Recursion => RecursionSupport.NotSupported;

        protected override void InitializeFromModel(Element model)
        {
            // The direct cast throws if the cache is bound to anything other than a
            // ControlDefinition.
            var target = (ControlDefinition) model;

            DataType = target.TypeDefinition.DataType;
            Checksum = target.Checksum;
            // The values are captured before clearing IsDirty, so the cache starts clean and
            // matches the model exactly.
            PopulateCacheDependenciesFromLoadedModel(model);
            IsDirty = false;
            IsValid = true;
        }

        /// <summary>
        /// The data type of the control (as opposed to the data type named by the control)
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                return _dataType;
            }
            private set
            {
                _dataType = value;
            }
        }

        /// <summary>
        /// Returns the current checksum for the ControlDefinition.
        /// </summary>
        public string Checksum
        {
            get => _checksum;
            private set => _checksum = value;
        }

        /// <summary>
        /// Invoked via notification from the ICacheService that the cache is attached to to indicate
        /// that model edits were performed on the control.  This cache will determine if the contract or
        /// data type of the control has changed and notify the associated envoy accordingly.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        internal IEnumerable<string> OnModelEdits(TransactionEventArgs e)
        {
            // A HashSet means each export name is reported at most once per batch, however many
            // transactions match.
            var changedExports = new HashSet<string>();
            bool dataTypeFlag = false;
            bool checksumFlag = false;

            foreach (var transaction in e.Transactions)
            {
                // A transaction that counts as a data type change is not also tested for a
                // checksum change.
                if(IsDataTypeChange(transaction))
                {
                    dataTypeFlag = true;                            
                }
                else if(IsChecksumChange(transaction))
                {
                    checksumFlag = true;     
                }
            }
            // Each cached value is refreshed at most once per batch, after all transactions have
            // been scanned.
            if (dataTypeFlag && UpdateDataType())
            {
                changedExports.Add("ControlTypeChanged");
            }
            if (checksumFlag && UpdateChecksum())
            {
                changedExports.Add("ControlDefinitionChanged");
            }
            return changedExports;
        }

        internal static bool IsChecksumChange(TransactionItem transaction)
        {
            // Only a Checksum property edit on the ControlDefinition itself counts; checksum edits
            // on other elements are ignored.
            return transaction.TargetElement is ControlDefinition &&
                transaction.PropertyName == ControlDefinitionBase.ChecksumPropertySymbol.Name;
        }

        private bool IsDataTypeChange(TransactionItem transaction)
        {
            // Whether a change affects the data type is decided by the TypeDefinitionCache of the
            // edited TypeDefinition; when it has none, the edit is not counted.
            var targetElement = transaction.TargetElement as TypeDefinition;
            if (targetElement != null)
            {
                var definitionCache = targetElement.ReferencingEnvoy.GetBasicModelCaches().OfType<TypeDefinitionCache>().FirstOrDefault();
                if (definitionCache != null)
                {
                    return definitionCache.IsDataTypeChangingTransaction(transaction);
                }
            }
            return false;
        }

        private bool UpdateChecksum()
        {
            var typeDefinition = (ControlDefinition)AssociatedEnvoy?.ReferenceDefinition;
            if (typeDefinition != null && typeDefinition.IsValid)
            {
                var currentChecksum = typeDefinition.Checksum;
                // While notifications are deferred, this reports a change even when the checksum
                // is unchanged, so the export is still announced.
                if (Checksum != currentChecksum || typeDefinition.ShouldDeferExportsChangedNotifications)
                {
                    // The cached value is written inside its own committed transaction.
                    using (var transaction = TransactionManager.BeginTransaction("Apply ControlDefinitionCache model edits", TransactionPurpose.ModelTransformation))
                    {
                        Checksum = currentChecksum;                   
                        transaction.Commit();
                    }
                    return true;
                }
            }
            return false;
        }

        private bool UpdateDataType()
        {
            var typeDefinition = (ControlDefinition)AssociatedEnvoy?.ReferenceDefinition;       
            if (typeDefinition != null && typeDefinition.IsValid)
            {
                var currentType = typeDefinition.TypeDefinition.DataType;
                var controlDef = typeDefinition.TypeDefinition as IExportsChangedDeferralApprover;
                // As with the checksum, deferral forces a change report even when the type is
                // equal.
                if (DataType != currentType || (controlDef != null && controlDef.ShouldDeferExportsChangedNotifications))
                {
                    using (var transaction = TransactionManager.BeginTransaction("data type property change.", TransactionPurpose.ModelTransformation))
                    {
                        DataType = currentType;                            
                        transaction.Commit();
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
