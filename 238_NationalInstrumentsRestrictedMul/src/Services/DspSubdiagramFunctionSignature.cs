/*
 * Caches the signature of a DSP diagram and provides the call service that exposes it.
 * BasicDspDefinitionCache captures the diagram's DSP fields in a DspMethodFields object whenever
 * it is initialized from a model or its parameters are recached. CreateMethodType then attaches
 * those fields to the base method type through DspSignatureCacheMethodType. On initialization,
 * BasicDspMethodCallService rebuilds the cache from the referenced diagram if the cache is invalid
 * or dirty. It maps a signature parameter back to its cached name and side by position.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
    /// <summary>
    /// Contains information about the spatial layout and data types
    /// of one method's parameters.
    /// </summary>
    public abstract class BasicDspDefinitionCache : FunctionDefinitionSignatureCache
    {
        /// <summary>
        /// A change to any of these properties, on any element, counts as a signature change in
        /// IsSignatureChange, because the cached DSP fields are derived from them.
        /// </summary>
        private static readonly List<string> _propertyNamesThatInfluenceSignature = new List<string>()
        {
            SharedPropertyNames.DesignClockFrequencyHertzPropertyName,
            SharedPropertyNames.DiagramInitiationIntervalPropertyName,
            SharedPropertyNames.DiagramExecutionTimePropertyName,
            SharedPropertyNames.PortTokenCountPropertyName
        };

        /// <summary>
        /// Rebuilt from the model on each cache or initialize call, and attached to the method type
        /// in CreateMethodType.
        /// </summary>
        private DspMethodFields CachedDspProperties { get; set; }

        #region Caching
        /// <summary>
        /// Pull out cached properties from a dsplang hardware signature
        /// </summary>
        public virtual void CacheDspSignature(NationalInstruments.MultirateDiagram.SourceModel.IDspDiagramModel dspModel)
        {
            CachedDspProperties = new DspMethodFields(dspModel as DspDiagramModel);
        }

        /// <inheritdoc />
        public override bool ShouldPersistCache
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override RecursionSupport Recursion
        {
            get { return RecursionSupport.None; }
        }

        /// <inheritdoc />
        protected override void InitializeFromModelInternal(Element model)
        {
            // This is a direct cast, so initializing from an element that is not a DspDiagramModel
            // throws InvalidCastException before anything is cached.
            var diagramModel = (DspDiagramModel)model;
            CachedDspProperties = new DspMethodFields(diagramModel);
            // The DSP fields and the reentrancy are both set before base initialization runs.
            Reentrancy = diagramModel.Reentrancy;

            base.InitializeFromModelInternal(model);
        }

        /// <inheritdoc />
        protected override bool IsSignatureChange(NationalInstruments.SourceModel.TransactionItem transaction)
        {
            var propertyTransaction = transaction as PropertyTransactionItem;
            if (propertyTransaction != null)
            {
                // Renaming a port or changing its data type alters the parameter list, so both
                // count as signature changes. Other port properties fall through to the checks
                // below.
                if (transaction.TargetElement is IPortBase)
                {
                    if (propertyTransaction.PropertyName == "DataType")
                    {
                        return true;
                    }
                    else if (propertyTransaction.PropertyName == "Name")
                    {
                        return true;
                    }
                }

                // For example, a property transaction on the property named by
                // DiagramExecutionTimePropertyName returns true here, whichever element it
                // targets.
                if (_propertyNamesThatInfluenceSignature.Contains(propertyTransaction.PropertyName))
                {
                    return true;
                }
            }

            return base.IsSignatureChange(transaction);
        }

        /// <inheritdoc />
        protected override void CacheParameters(ICacheableDiagramMethod functionSignature)
        {
            // DSP diagram signatures go through the virtual CacheDspSignature, which subclasses
            // override to rebuild per-parameter entries. Any other signature uses the base
            // caching.
            var dspSignature = functionSignature as NationalInstruments.MultirateDiagram.SourceModel.IDspDiagramModel;

            if (dspSignature != null)
            {
                var hardwareSignature = dspSignature as NationalInstruments.MultirateDiagram.SourceModel.IDspDiagramModel;
                CacheDspSignature(hardwareSignature);
            }
            else
            {
                base.CacheParameters(functionSignature);
            }
        }
        #endregion


        #region CreateMethodType
        /// <inheritdoc />
        protected override ValriTor CreateMethodType(Envoy envoy, TransactionEventArgs transactionArgs)
        {
            // The base builds the method type from the cached parameters. The DSP fields are then
            // attached as an attribute on a static copy of it.
            ValriTor outputMethodType = base.CreateMethodType(envoy, transactionArgs);

            var dspMethodType = DspSignatureCacheMethodType.CreateDspSignatureCacheMethodType(
                outputMethodType,
                CachedDspProperties);

            return dspMethodType;
        }
        #endregion
    }

    /// <summary>
    /// Provides services for the <see cref="NationalInstruments.SourceModel.IMethodCallTarget"/>
    /// portion of the dsplang hardware envoys
    /// </summary>
    public abstract class BasicDspMethodCallService : FunctionDefinitionSignatureCacheService
    {
        /// <summary>
        /// The cast assumes that the subclass's CreateBasicModelCache returns a
        /// BasicDspDefinitionCache.
        /// </summary>
        public BasicDspDefinitionCache BasicDspDefinitionCache
        {
            get { return (BasicDspDefinitionCache)BasicModelCache; }
        }

        /// <summary>
        /// Null until the service has an associated envoy; otherwise the envoy's referenced
        /// definition, cast to the DSP diagram interface.
        /// </summary>
        private NationalInstruments.MultirateDiagram.SourceModel.IDspDiagramModel DspDiagramModel
        {
            get
            {
                if (AssociatedEnvoy == null)
                {
                    return null;
                }
                else
                {
                    return (NationalInstruments.MultirateDiagram.SourceModel.IDspDiagramModel)AssociatedEnvoy.ReferenceDefinition;
                }
            }
        }

        #region Initialization
        /// <inheritdoc />
        public override async System.Threading.Tasks.Task InitializeAsync(InitializationToken progressToken)
        {
            await base.InitializeAsync(progressToken);

            if (DspDiagramModel != null)
            {
                // Comparing with != true treats anything but a definite true as invalid. Either an
                // invalid cache or a dirty one is rebuilt from the model.
                if (BasicDspDefinitionCache.IsValid != true || BasicDspDefinitionCache.IsDirty)
                {
                    this.InitializeCacheFromModel((Definition)DspDiagramModel);
                }
            }
        }

        public override string GetParameterDescription(ValriTor parameter)
        {
            // Walks the signature parameters with a running index, and the matching position
            // selects the cached parameter at the same index. For example, a match on the third
            // parameter returns the name of CachedParameters element 2.
            var parameterTypes = Signature.GetParameters().GetEnumerator();
            for (int i = 0; parameterTypes.MoveNext(); ++i)
            {
                if (parameter.Equals(parameterTypes.Current))
                {
                    return BasicDspDefinitionCache.CachedParameters.ElementAt(i).Name;
                }
            }
            return base.GetParameterDescription(parameter);
        }

        public override SideIndex GetParameterSideIndex(ValriTor parameter)
        {
            // Uses the same positional lookup as GetParameterDescription, but returns the cached
            // side index instead of the name.
            var parameterTypes = Signature.GetParameters().GetEnumerator();
            for (int i = 0; parameterTypes.MoveNext(); ++i)
            {
                if (parameter.Equals(parameterTypes.Current))
                {
                    return BasicDspDefinitionCache.CachedParameters.ElementAt(i).SideIndex;
                }
            }
            return base.GetParameterSideIndex(parameter);
        }
        #endregion
    }
}
