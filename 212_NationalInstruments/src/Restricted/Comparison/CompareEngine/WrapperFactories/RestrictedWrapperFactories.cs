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
}
