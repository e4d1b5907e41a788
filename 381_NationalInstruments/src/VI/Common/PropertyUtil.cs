#pragma warning disable 1591

namespace NationalInstruments.VI.Common
{
    using Core;
    using DataTypes;
    using Composition;
    using PanelRuntime;
    using NationalInstruments.Restricted;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// A simple data structure to hold information about the proxy type needed for control references.
    /// </summary>
    public class ControlReferenceProxyTypeInformation
    {
        /// <summary>
        /// Process-wide cache shared by all callers and guarded by locking this dictionary itself;
        /// entries are never removed.
        /// </summary>
        private static readonly Dictionary<ProxyInformationCacheKey, ControlReferenceProxyTypeInformation> _proxyTypeInformation =
            new Dictionary<ProxyInformationCacheKey, ControlReferenceProxyTypeInformation>();

        public ControlReferenceProxyTypeInformation(IControlReferenceProxyFactory factory) :
          this(factory, null, null)
        {
        }

        /// <param name="factory">The factory used to create the proxy type.</param>
        /// <param name="sourceModel">Optional parameter that provides complete type information.</param>
        /// <param name="host">Optional parameter indicating where to look for inferencing.</param>
        public ControlReferenceProxyTypeInformation(IControlReferenceProxyFactory factory, IDescribePropertyType sourceModel, ICompositionHost host)
        {
            Factory = factory;
            // ProxyType is read from the factory, so a null factory fails here before any
            // conversion runs.
            ProxyType = factory.ProxyType;
#pragma warning disable 612
            ProxyValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(factory.ProxyType, sourceModel, host);
            FactoryValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(factory.GetType(), sourceModel, host);
            // The create method is found by name through reflection; GetMethod returns null if the
            // factory type has no public method with that name.
            CreateMethodValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(factory.GetType().GetMethod("FindOrCreateProxyReference"), FactoryValriTor, sourceModel, host);
#pragma warning restore 612
            // MethodSignature is the create method type with an extra attribute added, so it is
            // derived from CreateMethodValriTor.
            MethodSignature = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(CreateMethodValriTor);
        }

        /// <summary>
        /// Finds the information about the proxy type based on the input control.
        /// </summary>
        public static ControlReferenceProxyTypeInformation GetProxyInformationForControlType(Type controlType, IDescribePropertyType propertyDescriber, string proxyFactoryName, ICompositionHost host)
        {
            // The factory is resolved outside the lock; only cache access is serialized.
            var proxyFactory = GetProxyFactoryBasedOnControlType(controlType, proxyFactoryName, host);
            ControlReferenceProxyTypeInformation result;
            lock (_proxyTypeInformation)
            {
                var cacheKey = new ProxyInformationCacheKey(proxyFactory.ProxyType, propertyDescriber);
                // Invalid keys get a new instance every time and are never stored, so a void
                // dependent type never produces a shared entry.
                if (!cacheKey.IsValid)
                {
                    result = new ControlReferenceProxyTypeInformation(proxyFactory, propertyDescriber, host);
                }
                else if (!_proxyTypeInformation.TryGetValue(cacheKey, out result))
                {
                    result = new ControlReferenceProxyTypeInformation(proxyFactory, propertyDescriber, host);
                    _proxyTypeInformation.Add(cacheKey, result);
                }
            }
            return result;
        }

        /// <summary>
        /// Finds the proxy factory for the specified control type.
        /// </summary>
        /// <param name="controlType">The type of the control.</param>
        /// <param name="proxyFactoryName">The name of the proxy factory.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The proxy factory.</returns>
        public static IControlReferenceProxyFactory GetProxyFactoryBasedOnControlType(Type controlType, string proxyFactoryName, ICompositionHost host)
        {
            return host
               .GetSharedExportedValue<ControlReferenceProxyManager>()
               .FindProxyFactory(controlType, proxyFactoryName);
        }

        /// <summary>
        /// The factory used to create the proxy.
        /// </summary>
        public IControlReferenceProxyFactory Factory
        {
            get;
            private set;
        }

        /// <summary>
        /// The type of the proxy.
        /// </summary>
        public Type ProxyType
        {
            get;
            private set;
        }

        /// <summary>
        /// The type of the proxy converted to an NI type.
        /// </summary>
        public ValriTor ProxyValriTor
        {
            get;
            private set;
        }

        /// <summary>
        /// The proxy factory converted to an NI type.
        /// </summary>
        public ValriTor FactoryValriTor
        {
            get;
            private set;
        }

        /// <summary>
        /// The type of the create method converted to an NI type.
        /// </summary>
        public ValriTor CreateMethodValriTor
        {
            get;
            private set;
        }

        /// <summary>
        /// The proxy method signature (CreateMethodValriTor with the DNCS attribute).
        /// </summary>
        public ValriTor MethodSignature
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns a control reference which is sufficient for making generic determinations
        /// about a generic control reference, but not one that is guaranteed to be specific.
        /// </summary>
        public static ValriTor DefaultProxyValriTor
        {
            get { return _defaultProxyValriTor.Value; }
        }
        /// <summary>
        /// Built once on first use, with no source model and a fixed resolver, so it carries only
        /// generic control reference information.
        /// </summary>
        static Lazy<ValriTor> _defaultProxyValriTor = new Lazy<ValriTor>(() => { return DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(GObjectProxy), null, new VisualProxyTypeResolver()); });

        /// <summary>
        /// This class is a helper for holding on to and comparing caches keys that contain
        /// multiple ValriTor values.
        /// </summary>
        private class ProxyInformationCacheKey
        {
            /// <summary>
            /// The set is not read-only, so Add changes this key's own set.
            /// </summary>
            private ThriftyHashSetData<ValriTor> _extraTypes;
            private readonly Type _maintype;
            private readonly bool _isValid;

            public ProxyInformationCacheKey(Type mainType, IDescribePropertyType propertyDescriber)
            {
                _maintype = mainType;
                // The key stays valid unless some dependent type is void.
                _isValid = true; // by default, all cache keys are valid.
                if (propertyDescriber != null)
                {
                    foreach (var valriTor in EnumerableHelper.ToSafeEnumerable(propertyDescriber.DependentTypes))
                    {
                        Debug.Assert(valriTor.IsVoid() == false, "unexpected IDescribePropertyType with weirdness");
                        if (valriTor.IsVoid())
                            _isValid = false;
                        // Duplicates collapse, so for example dependent types {A, A, B} give the
                        // same key as {B, A}.
                        _extraTypes.Add(valriTor); // filters out duplicates and null types
                    }
                }
            }

            /// <summary>
            /// We don't want to cache anything that had a null object in it. These are
            /// invalid keys and should not be added or found in a dictionary.
            /// </summary>
            public bool IsValid
            {
                get { return _isValid; }
            }

            public override int GetHashCode()
            {
                // The combine step ignores order, which matches Equals treating the extra types as
                // a set.
                int hash = _maintype.GetHashCode();
                foreach (ValriTor extraType in _extraTypes)
                {
                    hash = HashCodeHelper.CombineHashCodesOrderInvariant(hash, extraType.GetHashCode());
                }
                return hash;
            }

            public override bool Equals(object obj)
            {
                var other = obj as ProxyInformationCacheKey;
                if (other == null)
                    return false;

                // An invalid key never equals anything, itself included, so it could not be found
                // again even if it were stored.
                if (!_isValid || !other._isValid) // This should never fire because we don't allow these to cache.
                    return false;

                if (_maintype != other._maintype)
                    return false;

                // Same count plus every member found in the other set means the two sets are
                // equal.
                if (_extraTypes.Count != other._extraTypes.Count)
                    return false;

                foreach (ValriTor valriTor in _extraTypes)
                {
                    if (!other._extraTypes.Contains(valriTor))
                        return false;
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Extension methods on ValriTor to help determine if a ControlReference is of a certain type.
    /// </summary>
    public static class ControlReferenceTypeExtensions
    {
        /// <summary>
        /// Helper function to coerce native types to specific runtime types.
        /// </summary>
        public static bool IsRuntimeTypeAssignableTo(this ValriTor valriTor, Type runtimeType)
        {
            Log.Assert(runtimeType != null, "A non-null runtime type is required.");
            Type type;
            try
            {
                // A conversion that throws InvalidOperationException is reported as not assignable
                // rather than passed on.
                type = valriTor.ValriTorToRuntimeType();
            }
            catch (InvalidOperationException)
            {
                return false;
            }

            if (type == null)
            {
                // A null type for Unset is expected and not logged; any other ValriTor that gives
                // null is reported as an internal error.
                if (valriTor != ValriTor.Unset)
                {
                    Log.ReportErrorInternal("Runtime type was null for ValriTor: " + valriTor.AsFormattedString);
                }
                return false;
            }

            return type.IsAssignableTo(runtimeType);
        }
    }
}

#pragma warning restore 1591
