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

namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    #region ArrayViewerModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for ArrayViewerModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ArrayViewerModelWrapperFactory : GenericWrapperFactory<ArrayViewerModel, ArrayViewerModelWrapper>
    {
    }
    #endregion

    #region AxisModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for AxisModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class AxisModelWrapperFactory : GenericWrapperFactory<AxisModel, AxisModelWrapper>
    {
    }
    #endregion

    #region CanvasModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for CanvasModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class CanvasModelWrapperFactory : GenericWrapperFactory<CanvasModel, CanvasModelWrapper>
    {
    }
    #endregion

    #region CartesianAxisModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for CartesianAxisModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class CartesianAxisModelWrapperFactory : GenericWrapperFactory<CartesianAxisModel, CartesianAxisModelWrapper>
    {
    }
    #endregion

    #region ClusterModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for ClusterModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ClusterModelWrapperFactory : GenericWrapperFactory<ClusterModel, ClusterModelWrapper>
    {
    }
    #endregion

    #region ComboBoxBehaviorWrapper

    /// <summary>
    /// Factory class for creating wrapper for ComboBoxBehavior object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ComboBoxBehaviorWrapperFactory : GenericWrapperFactory<ComboBoxBehavior, BehaviorWrapper<ComboBoxBehavior>>
    {
    }
    #endregion

    #region ComboBoxConstantInfoWrapper

    /// <summary>
    /// Factory class for creating wrapper for ComboBoxConstantInfo object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ComboBoxConstantInfoWrapperFactory : GenericWrapperFactory<ComboBoxConstantInfo, ComboBoxConstantInfoWrapper>
    {
    }
    #endregion

    #region ControlDefinitionPanelWrapper

    /// <summary>
    /// Factory class for creating wrapper for ControlDefinitionPanel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ControlDefinitionPanelWrapperFactory : GenericWrapperFactory<ControlDefinitionPanel, ControlDefinitionPanelWrapper>
    {
    }
    #endregion

    #region CartesianGraphModelWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for CartesianGraphModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class CartesianGraphModelWrapperFactory : GenericWrapperFactory<CartesianGraphModel, CartesianGraphModelWrapper>
    {
    }
    #endregion

    #region DataAccessorWrapper

    /// <summary>
    /// Factory class for creating data accessor wrapper.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class DataAccessorWrapperFactory : GenericWrapperFactory<DataAccessor, DataAccessorWrapper>
    {
    }
    #endregion

    #region DataItemWrapper

    /// <summary>
    /// Factory to make data item wrappers.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class DataItemWrapperFactory : GenericWrapperFactory<DataItem, DataItemWrapper>
    {
    }
    #endregion

    #region DigitalGraphModelWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for DigitalGraphModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class DigitalGraphModelWrapperFactory : GenericWrapperFactory<DigitalGraphModel, DigitalGraphModelWrapper>
    {
    }
    #endregion

    #region DigitalPlotModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for DigitalPlotModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class DigitalPlotModelWrapperFactory : GenericWrapperFactory<DigitalPlotModel, DigitalPlotModelWrapper>
    {
    }
    #endregion

    #region EnvoyWrapper

    /// <summary>
    /// Factory class for creating wrapper for Envoy object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class EnvoyWrapperFactory : GenericWrapperFactory<Envoy, EnvoyWrapper>
    {
    }
    #endregion

    #region IntensityGraphModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for IntensityGraphModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class IntensityGraphModelWrapperFactory : GenericWrapperFactory<IntensityGraphModel, IntensityGraphModelWrapper>
    {
    }
    #endregion

    #region MenuItemModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for Menu Item Model object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class MenuItemModelWrapperFactory : GenericWrapperFactory<MenuItemModel, MenuItemModelWrapper>
    {
    }
    #endregion

    #region MenuModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for Menu Model object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class MenuModelWrapperFactory : GenericWrapperFactory<MenuModel, MenuModelWrapper>
    {
    }
    #endregion

    #region PlotRendererModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for Plot Renderer Model object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class PlotRendererModelWrapperFactory : GenericWrapperFactory<PlotRendererModel, PlotRendererModelWrapper>
    {
    }
    #endregion

    #region ScaleModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for Scale Model object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ScaleModelWrapperFactory : GenericWrapperFactory<ScaleModel, ScaleModelWrapper>
    {
    }
    #endregion

    #region RenderablePlotModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for RenderablePlotModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class RenderablePlotModelWrapperFactory : GenericWrapperFactory<RenderablePlotModel, RenderablePlotModelWrapper>
    {
    }
    #endregion

    #region SystemModelContentWrapperFactory

    /// <summary>
    /// Wrapper factory class for SystemModelContentWrapper
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    internal class SystemModelContentWrapperFactory : ICompareWrapperFactory
    {
        /// <summary>
        /// Keyed by an interface rather than a class, so the provider reaches this factory only
        /// through its interface lookup, never through the base-type walk.
        /// </summary>
        public Type ContentType
        {
            get { return typeof(ISystemModelContent); }
        }

        public ElementWrapper CreateComparisonWrapper(Element content, ElementWrapper ownerWrapper)
        {
            // The provider sends elements here only when one of their interfaces is
            // ISystemModelContent, so this test passes on that path.
            if (content is ISystemModelContent systemDeployment)
            {
                return new SystemModelContentWrapper(systemDeployment, ownerWrapper);
            }

            // Any other element gets no wrapper; callers of this factory directly must handle
            // null.
            return null;
        }
    }

    #endregion

    #region WireCommentWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for <see cref="WireComment"/> object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class WireCommentWrapperFactory : GenericWrapperFactory<WireComment, WireCommentWrapper>
    {
    }
    #endregion

    #region CommentWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for Comment object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class CommentWrapperFactory : GenericWrapperFactory<Comment, CommentWrapper>
    {
    }
    #endregion

    #region ConfigurableTerminalWrapper

    /// <summary>
    /// Factory class for creating wrapper for Configurable Terminal object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ConfigurableTerminalWrapperFactory : GenericWrapperFactory<ConfigurableTerminal, ConfigurableTerminalWrapper>
    {
    }
    #endregion

    #region CursorModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for Cursor object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class CursorModelWrapperFactory : GenericWrapperFactory<CursorModel, CursorModelWrapper>
    {
    }
    #endregion

    #region DiagramLabelWrapper

    /// <summary>
    /// Factory class for creating wrapper for DiagramLabel  object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class DiagramLabelWrapperFactory :
        GenericWrapperFactory<DiagramLabel, DiagramLabelWrapper>
    {
    }
    #endregion

    #region ConnectorPaneTerminalWrapper

    /// <summary>
    /// Factory class for creating wrapper for Connector Pane Terminal object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ConnectorPaneTerminalWrapperFactory : GenericWrapperFactory<ConnectorPaneTerminal, ConnectorPaneTerminalWrapper>
    {
    }
    #endregion

    #region ConnectorPaneWrapper

    /// <summary>
    /// Factory class for creating wrapper for Connector Pane object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ConnectorPaneWrapperFactory : GenericWrapperFactory<ConnectorPane, ConnectorPaneWrapper>
    {
    }
    #endregion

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
