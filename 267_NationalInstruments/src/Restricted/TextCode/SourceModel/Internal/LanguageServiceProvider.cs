using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    // Not an ILanguageServiceProvider extension object because we need to create instances of these services during document creation, before the
    // document as a language service provider is fully initialized (because it holds on to an ILanguageServiceProvider when being constructed),
    // and extension objects require the extended provider to be fully initialized in order to call GetLanguageService.
    /// <summary>
    /// Generic language agnostic instance of <see cref="ILanguageServiceProvider"/>
    /// </summary>
    internal class LanguageServiceProvider : ILanguageServiceProvider
    {
        private readonly TextCodeLanguage _language; // the language to provide services for
        private readonly ICompositionHost _host; // stores the current composition host
        private readonly Dictionary<Type, object> _serviceCache = new Dictionary<Type, object>(); // Caches any created services for subsequent requests.

        // We store the nested dependencies that we are constructing to be able to give better error messages in the case of circular dependencies.
        private readonly Dictionary<Type, int> _typesUnderConstruction = new Dictionary<Type, int>();

        /// <summary>
        /// Shared by every instance, so the plain text fallback is built at most once per process;
        /// it is only created once some provider with a non-null host asks for it.
        /// </summary>
        private static LanguageServiceProvider _plaintextServiceProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        public LanguageServiceProvider(TextCodeLanguage language, ICompositionHost host, ILanguageContextProvider contextProvider)
        {
            _host = host;
            _language = language;
            // The three local services are seeded before any lookup so that constructors asking
            // for the host, this provider or the context provider get them from the cache, even
            // under CreateNew.
            _serviceCache[typeof(ICompositionHost)] = Host;
            _serviceCache[typeof(ILanguageServiceProvider)] = this;
            _serviceCache[typeof(ILanguageContextProvider)] = contextProvider;
        }

        /// <summary>
        /// Gets the <see cref="ICompositionHost"/>
        /// </summary>
        public ICompositionHost Host => _host;

        /// <summary>
        /// Gets the language identifier
        /// </summary>
        public string LanguageIdentifier => _language.LanguageIdentifier;

        /// <summary>
        /// Language as ILanguage
        /// </summary>
        public TextCodeLanguage Language => _language;

        private LanguageServiceProvider PlaintextServiceProvider
        {
            get
            {
                if (_plaintextServiceProvider == null && Host != null)
                {
                    // The fallback gets a null host, so its own PlaintextServiceProvider stays
                    // null and the fallback never recurses into another fallback.
                    _plaintextServiceProvider = new LanguageServiceProvider(Host.GetSharedExportedValues<TextCodeLanguage>().First(l => l.LanguageIdentifier == "NationalInstruments.PlainText"), null, null);
                }

                return _plaintextServiceProvider;
            }
        }

        /// <inheritdoc/>
        public T GetLanguageService<T>()
            where T : class
        {
            return GetLanguageService(typeof(T), ProviderPolicy.UseCache) as T;
        }

        /// <inheritdoc/>
        public T CreateLanguageService<T>()
            where T : class
        {
            return GetLanguageService(typeof(T), ProviderPolicy.CreateNew) as T;
        }

        /// <inheritdoc/>
        public void DiscardServices()
        {
            // The list is materialised before disposing because entries are removed from the cache
            // inside the loop, which would otherwise invalidate the enumeration.
            foreach (var service in _serviceCache
                .Where(p => p.Value != null && !IsLocalService(p.Key))
                .Select(p => p.Value)
                .OfType<IDisposable>()
                .ToList())
            {
                service.Dispose();

                // The key is found by value because the projection dropped it; if two keys share
                // one instance, only the first match is removed on this pass.
                var kvp = _serviceCache
                    .First(kvp2 => kvp2.Value == service);

                _serviceCache.Remove(kvp.Key);
            }
        }

        // This is the private method that will get the services of the requested types using Reflection
        private object GetLanguageService(Type serviceType, ProviderPolicy policy)
        {
            // Nested requests for constructor parameters re-enter this lock on the same thread,
            // which works because the lock is reentrant.
            lock (_serviceCache)
            {
                // Return the cached service if allowed
                if (CanUseCache(policy, serviceType) && _serviceCache.ContainsKey(serviceType))
                {
                    return _serviceCache[serviceType];
                }

                var service = ReflectionCreateService(serviceType, policy);
                // A type that this language cannot build is looked up in the plain text language
                // instead, and the result is cached here as if it were local.
                if (service == null && PlaintextServiceProvider != null)
                {
                    var plaintextProvider = PlaintextServiceProvider;
                    lock (plaintextProvider._serviceCache)
                    {
                        service = plaintextProvider.ReflectionCreateService(serviceType, policy);
                    }
                }

                // A null result is cached as well, so a service that no language provides is not
                // searched for again until DiscardServices.
                if (policy == ProviderPolicy.UseCache)
                {
                    _serviceCache[serviceType] = service;
                }

                return service;
            }
        }

        // This is the private method that will create an instance of the service type by reflecting the built-in service constructors
        private object ReflectionCreateService(Type requestedServiceType, ProviderPolicy policy)
        {
            object service = null;

            // Try to get a service instance from cache
            if (CanUseCache(policy, requestedServiceType))
            {
                // Any cached instance that implements the requested type is accepted, so asking
                // for an interface can return a service first cached under its concrete type.
                service = _serviceCache.Values.FirstOrDefault(requestedServiceType.IsInstanceOfType);
                if (service != null)
                {
                    return service;
                }
            }

            // Were listing all the dependent types being created in the tree and reporting the circular dependency chain in order to help with debugging.
            CheckDependencyChain(requestedServiceType);
            // The value is the insertion order, used to print the chain in the order the types
            // were requested.
            _typesUnderConstruction[requestedServiceType] = _typesUnderConstruction.Count;
            try
            {
                // Try to create a type that implements that service type
                foreach (var tempType in Language.ServiceTypes)
                {
                    if (requestedServiceType.IsAssignableFrom(tempType))
                    {
                        // find the constructor to use for the service
                        var constructorInfo = GetServiceConstructor(tempType);

                        if (constructorInfo != null)
                        {
                            var objectArray = constructorInfo
                                .GetParameters()
                                .Select(p => p.ParameterType)
                                .Select(t => GetLanguageService(t, policy))
                                .ToArray();

                            service = constructorInfo.Invoke(objectArray);
                            var namedService = service as INamedLanguageService;
                            if (namedService != null)
                            {
                                // we found a service, but it is for a different language, so we keep searching
                                service = namedService.LanguageIdentifier == LanguageIdentifier ? service : null;
                            }

                            if (service != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Removed even when a constructor throws, so a failed build does not leave the
                // type marked and cause a false circular dependency report later.
                _typesUnderConstruction.Remove(requestedServiceType);
            }

            return service;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        private ConstructorInfo GetServiceConstructor(Type serviceType)
        {
            // Only public constructors are considered. A single one is used as is; otherwise the
            // one marked ServiceConstructor wins, then a parameterless one.
            var constructors = serviceType.GetConstructors();
            if (constructors.Length == 1)
            {
                return constructors[0];
            }

            var constructorInfo = constructors
                .FirstOrDefault(c => c.GetCustomAttributes(typeof(ServiceConstructorAttribute), false).Any());

            if (constructorInfo != null)
            {
                return constructorInfo;
            }

            // fallback to parameterless constructor (may return null)
            return constructors.FirstOrDefault(c => c.GetParameters().Length == 0);
        }

        private bool CanUseCache(ProviderPolicy policy, Type serviceType)
        {
            // Caching is needed because the services have circular references
            return policy == ProviderPolicy.UseCache || IsLocalService(serviceType);
        }

        private bool IsLocalService(Type serviceType)
        {
            return serviceType == typeof(ICompositionHost) || serviceType == typeof(ILanguageServiceProvider) || serviceType == typeof(ILanguageContextProvider);
        }

        private void CheckDependencyChain(Type requestedType)
        {
            if (_typesUnderConstruction.ContainsKey(requestedType))
            {
                // Example: building A needs B, and B needs A; the message lists A, B, then A again
                // on the last line to close the loop.
                var keyArray = _typesUnderConstruction.OrderBy(kvp => kvp.Value).Select(kvp => kvp.Key.ToString()).ToArray();
                var keyDependencies = string.Join(Environment.NewLine, keyArray);

                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Unresolvable dependency chain for {0} encountered.{1}Chain:{1}{2}{1}{3}", requestedType, Environment.NewLine, keyDependencies, requestedType));
            }
        }

        private enum ProviderPolicy
        {
            UseCache,
            CreateNew
        }
    }
}
