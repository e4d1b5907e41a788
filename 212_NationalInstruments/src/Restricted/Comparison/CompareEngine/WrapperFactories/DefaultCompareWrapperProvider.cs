using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// The provider the compare engine builds its wrappers with (moved here from RestrictedWrapperFactories.cs, whose
// factories wait on wrappers not yet in the build; the provider finds them through their exports).
namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    #region DefaultCompareWrapperProvider

    /// <summary>
    /// Default compare wrapper provider to get <see cref="ElementWrapper"/>'s
    /// based on <see cref="Element"/>'s type
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The Imported ICompositionHost is disposed of externally.")]
    public class DefaultCompareWrapperProvider
    {
        /// <summary>
        /// Default compare wrapper provider to get <see cref="ElementWrapper"/>'s based on <see cref="Element"/>'s type
        /// </summary>
        [ImportMany(typeof(ICompareWrapperFactory))]
        public IEnumerable<System.Lazy<ICompareWrapperFactory, BindsToModelDefinitionTypeMetadataView>> Providers { get; set; }

        /// <summary>
        /// The compare wrapper providers
        /// </summary>
        private IDictionary<Type, ICompareWrapperFactory> _wrapperConstructors = new Dictionary<Type, ICompareWrapperFactory>();

        #region constructor

        /// <summary>
        /// Default constructor should be private
        /// </summary>
        private DefaultCompareWrapperProvider()
        {
            // should not be instantiated thru its default constructor
        }

        #endregion constructor

        #region Public Functions

        /// <summary>
        /// Creates the default compare wrapper provider based on the specified composition container
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost" /> host.</param>
        /// <returns>DefaultCompareWrapperProvider object which supports retrieving providers</returns>
        public static DefaultCompareWrapperProvider CreateDefaultCompareWrapperProvider(ICompositionHost host)
        {
            // The constructor is private, so this method is the only way to get an instance with
            // Providers filled.
            DefaultCompareWrapperProvider compareWrapperProvider = new DefaultCompareWrapperProvider();
            // Fills Providers from the host's exports. Imports are satisfied once only, so
            // factories added to the host afterwards are not seen by this instance.
            host.SatisfyImportsOnce(compareWrapperProvider);
            // The factory map is still empty here; InitializeWrapperConstructorsForType must run
            // before CreateWrapperForElement, or every lookup throws.
            return compareWrapperProvider;
        }

        /// <summary>
        /// Creates a new <see cref="ElementWrapper"/> for the passed in <see cref="Element"/>.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="ownerWrapper">The owner wrapper.</param>
        /// <returns><see cref="ElementWrapper"/> object</returns>
        public ElementWrapper CreateWrapperForElement(Element element, ElementWrapper ownerWrapper)
        {
            // The runtime type is used, so a factory for a derived class wins over one for the
            // declared type.
            var elementType = element.GetType();
            // Interfaces are tried first, so an interface factory outranks any factory for a base
            // class, including the Element fallback. It still conflicts with a factory for the
            // exact type, which throws.
            var elementWrapperFactory = TryToGetWrapperFactoryForTypeInterfaces(elementType);
            // Null here means none of the element's interfaces has a factory; the base-type walk
            // below then either finds one or throws.
            if (elementWrapperFactory == null)
            {
                // Specific type wrapper was not defined so instead, we get the wrapper for the closest derived type
                elementWrapperFactory = GetWrapperFactoryForElementType(elementType);
            }

            // Create the wrapper
            return elementWrapperFactory.CreateComparisonWrapper(element, ownerWrapper);
        }

        /// <summary>
        /// Try to get a unique wrapper factory using the interfaces.
        /// </summary>
        /// <param name="elementType">Type of the element.</param>
        /// <returns></returns>
        private ICompareWrapperFactory TryToGetWrapperFactoryForTypeInterfaces(Type elementType)
        {
            // GetInterfaces includes interfaces inherited from base classes and other interfaces,
            // so an interface declared anywhere in the hierarchy counts.
            var interfaceTypes = elementType.GetInterfaces();
            bool interfaceWrapperMatchFound = false;
            Type interfaceWrapperMatched = null;
            // More than one matching interface is an error rather than a tie-break, because the
            // order GetInterfaces returns is not something to rely on.
            foreach (var type in interfaceTypes)
            {
                if (_wrapperConstructors.ContainsKey(type))
                {
                    if (interfaceWrapperMatchFound)
                    {
                        throw new InvalidOperationException($"We should not match for multiple interface types. {interfaceWrapperMatched} is the type that was already matched, and {type} is the second type.");
                    }

                    interfaceWrapperMatched = type;
                    interfaceWrapperMatchFound = true;
                }
            }

            // Only the exact element type is checked against the interface match. A factory on a
            // base class does not conflict; the interface factory is used instead.
            if (interfaceWrapperMatchFound && _wrapperConstructors.ContainsKey(elementType))
            {
                throw new InvalidOperationException($"We have a conflict for the wrapper constructor. We found a constructor that matches the interface {interfaceWrapperMatched} and the specific type {elementType}.");
            }

            if (!interfaceWrapperMatchFound)
            {
                return null;
            }

            // Exactly one interface matched and no exact-type factory exists.
            return _wrapperConstructors[interfaceWrapperMatched];
        }

        /// <summary>
        /// Gets the type of the wrapper factory for element.
        /// </summary>
        /// <param name="elementType">Type of the element.</param>
        /// <returns></returns>
        private ICompareWrapperFactory GetWrapperFactoryForElementType(Type elementType)
        {
            // Collects every type walked before a registered one is found, so they can all be
            // mapped to that factory afterwards.
            var derivedTypes = new List<Type>();
            var elementTypeChecked = elementType;
            // Walks BaseType toward object; BaseType is null past object, which ends the loop when
            // nothing in the chain is registered.
            while (elementTypeChecked != null && !_wrapperConstructors.ContainsKey(elementTypeChecked))
            {
                derivedTypes.Add(elementTypeChecked);
                elementTypeChecked = elementTypeChecked.BaseType;
            }

            // Reached only when no class in the chain, object included, has a factory. Registering
            // a factory for Element covers every Element subtype.
            if (elementTypeChecked == null)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "[Internal Error] Cannot find specified type:[{0}] factory.",
                    elementType));
            }

            // Empty when the element type itself is registered; then elementTypeChecked equals
            // elementType and nothing is cached.
            if (derivedTypes.Count != 0)
            {
                // Caches the match for each walked type so later lookups hit the dictionary
                // directly. Example: C derives from B, B from A, and only A is registered; looking
                // up C stores C -> A's factory and B -> A's factory. A later lookup of B then
                // needs no walk.
                foreach (var type in derivedTypes)
                {
                    // These cached entries stay in the map until the next
                    // InitializeWrapperConstructorsForType clears it.
                    _wrapperConstructors[type] = _wrapperConstructors[elementTypeChecked];
                }
            }

            // Safe to index by elementType: it is either registered already or was the first entry
            // added by the loop above.
            return _wrapperConstructors[elementType];
        }

        /// <summary>
        /// Initializes the wrapper constructors for type.
        /// </summary>
        /// <param name="modelDefinitionType">Type of the model definition.</param>
        public void InitializeWrapperConstructorsForType(BindingKeyword modelDefinitionType)
        {
            // Clearing also drops the base-type matches cached by GetWrapperFactoryForElementType.
            // Those matches were made against the previous set of factories and could point to one
            // filtered out now.
            _wrapperConstructors.Clear();
            // An empty keyword means no filtering: every discovered factory is registered whatever
            // its binding metadata.
            if (modelDefinitionType.IsEmpty())
            {
                // Providers is null unless imports were satisfied, so this needs an instance from
                // CreateDefaultCompareWrapperProvider.
                foreach (var provider in Providers)
                {
                    // Reading Value creates the factory. Add throws if two factories report the
                    // same ContentType, so each content type may have only one factory in a
                    // registered set.
                    _wrapperConstructors.Add(provider.Value.ContentType, provider.Value);
                }
            }
            else
            {
                foreach (var provider in Providers)
                {
                    // The binding list comes from export metadata and is read without creating the
                    // factory. Only factories that pass the filter are created.
                    var modelDefinitionTypeList = provider.Metadata.BindsToModelDefinitionType;
                    // A factory with no bindings applies to every model definition type. One with
                    // bindings is used only when the requested keyword is among them.
                    if (modelDefinitionTypeList.Count() == 0 || modelDefinitionTypeList.Contains(modelDefinitionType))
                    {
                        // Duplicate ContentType throws here as well, but only between factories
                        // that both pass the filter. Two factories for the same type can coexist
                        // if they bind to different keywords, and an unbound factory conflicts
                        // with any bound one for the same type.
                        _wrapperConstructors.Add(provider.Value.ContentType, provider.Value);
                    }
                }
            }
        }
        #endregion Public Functions
    }
    #endregion
}
