using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Common
{
    /// <summary>
    /// Retrieves type information about the control reference proxy, and its factories base on one of the following inputs: proxy kind, command id, or the specific control type 
    /// Uses the control proxy manager to construct control reference proxy object.
    /// </summary>
    public class ControlReferenceProxyTypeInformation
    {
        /// <summary>
        /// Shared by every caller and guarded by locking on the dictionary itself. Entries are
        /// never removed, so each distinct proxy type and dependent-type set stays cached for the
        /// life of the process.
        /// </summary>
        private static readonly Dictionary<ProxyInformationCacheKey, ControlReferenceProxyTypeInformation> _proxyTypeInformation = new Dictionary<ProxyInformationCacheKey, ControlReferenceProxyTypeInformation>();

        //The lazyness of this value determines when the default control reference type gets cached. If created in a static ctor of a type that runs before the symbol
        //table is up, static ctor recursion will explode. This lazyness defers the "first" access enough to avoid that.
#pragma warning disable NI1004
        private static Lazy<ValriTor> _defaultProxyValriTor = new Lazy<ValriTor>(
            () => DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(ControlProxy), null, new Controls.SourceModel.ControlProxyPropertyTypeResolver()));
#pragma warning restore NI1004

        /// <summary>
        /// NI type of the default control reference proxy (without the extra type)
        /// </summary>
        public static ValriTor DefaultProxyValriTor { get { return _defaultProxyValriTor.Value; } }

        /// <summary>
        /// Control reference proxy factory base on one of the following inputs: proxy kind, command id, or the specific control type
        /// </summary>
        public IControlReferenceProxyFactory Factory { get; private set; }

        /// <summary>
        /// Control proxy type
        /// </summary>
        public Type ProxyType { get; private set; }

        /// <summary>
        /// Control proxy NI type
        /// </summary>
        public ValriTor ProxyValriTor { get; private set; }

        /// <summary>
        /// NI type of the proxy factory
        /// </summary>
        public ValriTor FactoryValriTor { get; private set; }

        /// <summary>
        /// NI type of the Create method on the proxy factory
        /// </summary>
        public ValriTor CreateMethodValriTor { get; private set; }

        /// <summary>
        /// Same as the CreateMethodValriTor but with a NIMethodSignature on it. Necessary to use as a Method information for a callnode.
        /// </summary>
        public ValriTor MethodSignature { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="factory">Control proxy factory.</param>
        public ControlReferenceProxyTypeInformation(IControlReferenceProxyFactory factory)
            : this(factory, null, null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="factory">Control proxy factory.</param>
        /// <param name="propertyDescriber">Optional property describer</param>
        /// <param name="host">Composition host.</param>
        public ControlReferenceProxyTypeInformation(IControlReferenceProxyFactory factory, IDescribePropertyType propertyDescriber, ICompositionHost host)
        {
            Factory = factory;
            ProxyType = factory.ProxyType;

            // Proxy ValriTor
            ProxyValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(factory.ProxyType, propertyDescriber, host);

            // Factory ValriTor
            FactoryValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(factory.GetType(), propertyDescriber, host);

            // Create Method ValriTor
            CreateMethodValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetMethodInfo(factory.GetType().GetMethod("FindOrCreateProxyReference"), FactoryValriTor, propertyDescriber, host);
            // MethodSignature is derived from CreateMethodValriTor, so the two properties describe
            // the same method. Only the attribute added here differs.
            MethodSignature = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(CreateMethodValriTor);
        }

        /// <summary>
        /// Retrieves the proxy type information based on the proxy kind.
        /// </summary>
        /// <param name="proxyKind">Proxy Kind.</param>
        /// <param name="propertyDescriber">Property describer for getting the dependent types.</param>
        /// <param name="proxyFactoryName">Optional parameter to explicitly name which proxy factory should be used to create the proxy proxy, instead of the default.</param>
        /// <param name="host">Composition host.</param>
        public static ControlReferenceProxyTypeInformation GetProxyInformationForProxyKind(string proxyKind, IDescribePropertyType propertyDescriber, string proxyFactoryName, ICompositionHost host)
        {
            ControlReferenceProxyTypeInformation info;

            IControlReferenceProxyFactory factory = GetProxyFactoryBasedOnProxyKind(proxyKind, proxyFactoryName, host);

            // Only the lookup and insert are locked. The factory is resolved before the lock, but
            // building a new entry runs inside it, so concurrent first requests for one key
            // produce a single cached instance.
            lock (_proxyTypeInformation)
            {
                // The key combines the proxy type with the describer's dependent types. Two
                // describers that list the same types share one entry, even if they are different
                // objects.
                var key = new ProxyInformationCacheKey(factory.ProxyType, propertyDescriber);

                if (!_proxyTypeInformation.TryGetValue(key, out info))
                {
                    // If the key holds a void dependent type, it never equals any key, itself
                    // included. Such lookups always miss and construct a new entry, which is
                    // returned without being cached.
                    info = new ControlReferenceProxyTypeInformation(factory, propertyDescriber, host);
                    if (key.IsValid)
                    {
                        _proxyTypeInformation.Add(key, info);
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Retrieves the proxy type information based on a specific control type.
        /// </summary>
        /// <param name="controlType">Control type.</param>
        /// <param name="propertyDescriber">Property describer for getting the dependent types.</param>
        /// <param name="proxyFactoryName">Optional parameter to explicitly name which proxy factory should be used to create the proxy proxy, instead of the default.</param>
        /// <param name="host">Composition host.</param>
        public static ControlReferenceProxyTypeInformation GetProxyInformationForControlType(Type controlType, IDescribePropertyType propertyDescriber, string proxyFactoryName, ICompositionHost host)
        {
            ControlReferenceProxyTypeInformation info;

            IControlReferenceProxyFactory factory = GetProxyFactoryBasedOnControlType(controlType, proxyFactoryName, host);

            lock (_proxyTypeInformation)
            {
                // Same keying rule as the proxy-kind lookup. Control types that resolve to the
                // same factory proxy type and dependent types share an entry.
                var key = new ProxyInformationCacheKey(factory.ProxyType, propertyDescriber);

                // Retrieve existing or new proxy.
                if (!_proxyTypeInformation.TryGetValue(key, out info))
                {
                    info = new ControlReferenceProxyTypeInformation(factory, propertyDescriber, host);
                    if (key.IsValid)
                    {
                        _proxyTypeInformation.Add(key, info);
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Retrieves proxy factory based on the proxy kind.
        /// </summary>
        /// <param name="proxyKind">Proxy kind</param>
        /// <param name="proxyFactoryName">If there are more than one matching factory, with this name specified the was that selected.</param>
        /// <param name="host">Composition host.</param>
        /// <returns>Control reference proxy for the control.</returns>
        public static IControlReferenceProxyFactory GetProxyFactoryBasedOnProxyKind(string proxyKind, string proxyFactoryName, ICompositionHost host)
        {
            var proxyManager = host.GetSharedExportedValue<ControlReferenceProxyManager>();

            // 320's manager holds one factory a kind, so no name chooses among several.
            return proxyManager.FindProxyFactory(proxyKind);
        }

        /// <summary>
        /// Retrieves proxy factory for the given control type.
        /// </summary>
        /// <param name="controlType">Control type.</param>
        /// <param name="proxyFactoryName">If there are more than one matching factory, with this name specified the was that selected.</param>
        /// <param name="host">Composition host.</param>
        /// <returns>Control reference proxy for the control.</returns>
        public static IControlReferenceProxyFactory GetProxyFactoryBasedOnControlType(Type controlType, string proxyFactoryName, ICompositionHost host)
        {
            var proxyManager = host.GetSharedExportedValue<ControlReferenceProxyManager>();

            // 320's manager keys its factories by proxy kind, a control's full type name where it has no identifier of its own.
            return proxyManager.FindProxyFactory(controlType.FullName);
        }

        /// <summary>
        /// Used for quick access to the proxy NI Type info as key value pair.
        /// </summary>
        private class ProxyInformationCacheKey
        {
            /// <summary>
            /// Not readonly because the field is a value type that Add mutates in place. Marking it
            /// readonly would make every Add act on a copy.
            /// </summary>
            private ThriftyHashSetData<ValriTor> _extraTypes;
            private readonly System.Type _maintype;
            private readonly bool _isValid;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="mainType">Control reference type</param>
            /// <param name="propertyDescriber">Optional property describer</param>
            public ProxyInformationCacheKey(Type mainType, IDescribePropertyType propertyDescriber)
            {
                _maintype = mainType;
                _isValid = true;
                if (propertyDescriber != null)
                {
                    // A null DependentTypes is treated as empty here, so the key then depends only
                    // on the main type.
                    foreach (ValriTor type in propertyDescriber.DependentTypes.ToSafeEnumerable())
                    {
                        // One void type marks the whole key invalid. The type is still added so
                        // the hash stays consistent with the type list.
                        if (type.IsVoid())
                        {
                            _isValid = false;
                        }

                        _extraTypes.Add(type);
                    }
                }
            }

            /// <summary>
            /// Determines if the key is valid i.e. all types in the _extraTypes collection are valid.
            /// </summary>
            public bool IsValid
            {
                get
                {
                    return _isValid;
                }
            }

            /// <summary>
            /// Gets hashcode for all items in _extraTypes collection and combines it with the hashcode for the main type
            /// </summary>
            /// <returns>Combined hashcode</returns>
            public override int GetHashCode()
            {
                int hashcode = _maintype.GetHashCode();

                foreach (ValriTor type in _extraTypes)
                {
                    // Combining order-invariantly lets keys built from the same types in a
                    // different enumeration order hash alike. This matches Equals, which compares
                    // by set membership rather than sequence.
                    hashcode = HashCodeHelper.CombineHashCodesOrderInvariant(hashcode, type.GetHashCode());
                }

                return hashcode;
            }

            /// <summary>
            /// Determines if other ProxyInformationCacheKey is equal to this one. It is equal if the _extraTypes collections and _maintype match on both keys.
            /// </summary>
            /// <param name="obj">ProxyInformationCacheKey to compare against.</param>
            /// <returns>True if both keys are valid and equal.</returns>
            public override bool Equals(object obj)
            {
                var other = obj as ProxyInformationCacheKey;
                if (other == null)
                {
                    return false;
                }

                // Invalid keys compare unequal even to themselves. This keeps entries built from
                // incomplete type information from being reused.
                if (!_isValid || !other._isValid)
                {
                    return false;
                }

                if (_maintype != other._maintype)
                {
                    return false;
                }

                // The count check plus one-way containment proves set equality, since the set
                // holds no duplicates. Example: {A, B} vs {A, C}: counts match at 2, and the check
                // for B fails.
                if (_extraTypes.Count != other._extraTypes.Count)
                {
                    return false;
                }

                foreach (ValriTor type in _extraTypes)
                {
                    if (!other._extraTypes.Contains(type))
                    {
                        return false;
                    }
                }

                return true;
            }
        }
    }
}
