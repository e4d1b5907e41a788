using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    #region DiagramDecorationWrapperFactory

    /// <summary>
    /// Factory class to create <see cref="DiagramDecorationWrapper"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class DiagramDecorationWrapperFactory : GenericWrapperFactory<DiagramDecoration, DiagramDecorationWrapper>
    {
    }
    #endregion

    #region ElementWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for Element object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ElementWrapperFactory : GenericWrapperFactory<Element, ElementWrapper>
    {
    }
    #endregion

    #region EnumBehaviorWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for EnumBehavior object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class EnumBehaviorWrapperFactory : GenericWrapperFactory<EnumBehavior, BehaviorWrapper<EnumBehavior>>
    {
    }
    #endregion

    #region EnumConstatntInfoWrapper

    /// <summary>
    /// Factory class for creating wrapper for EnumConstantInfo object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class EnumConstantInfoWrapperFactory : GenericWrapperFactory<EnumConstantInfo, EnumConstantInfoWrapper>
    {
    }
    #endregion

    #region IconTemplateModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for IconTemplateModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class IconTemplateModelWrapperFactory : GenericWrapperFactory<IconTemplateModel, IconTemplateModelWrapper>
    {
    }
    #endregion

    #region IconWrapperFactory

    /// <summary>
    /// Factory class to create <see cref="IconWrapper"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class IconWrapperFactory : GenericWrapperFactory<Icon, IconWrapper>
    {
    }
    #endregion

    #region BorderNodeWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for Node Border object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class BorderNodeWrapperFactory : GenericWrapperFactory<BorderNode, BorderNodeWrapper>
    {
    }
    #endregion

    #region ConnectableWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for Connectable object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ConnectableWrapperFactory : GenericWrapperFactory<Connectable, ConnectableWrapper>
    {
    }
    #endregion

    #region ContentWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for Content object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class ContentWrapperFactory : GenericWrapperFactory<Content, ContentWrapper>
    {
    }
    #endregion

    #region DiagramWrapperFactory

    /// <summary>
    /// Factory class to create <see cref="DiagramWrapper"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class DiagramWrapperFactory : GenericWrapperFactory<Diagram, DiagramWrapper>
    {
    }
    #endregion

    #region LabelModelWrapper

    /// <summary>
    /// Factory class for creating wrapper for label Model object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class LabelModelWrapperFactory : GenericWrapperFactory<LabelModel, LabelModelWrapper>
    {
    }
    #endregion

    #region IONameConstantWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for IONameConstant object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class IONameConstantWrapperFactory : GenericWrapperFactory<IONameConstant, IONameConstantWrapper>
    {
    }
    #endregion

    #region LiteralWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for Literal object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class LiteralWrapperFactory : GenericWrapperFactory<Literal, LiteralWrapper>
    {
    }
    #endregion

    #region LVSelectorModelWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for LVSelector object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class LVSelectorModelWrapperFactory : GenericWrapperFactory<LVSelectorModel, LVSelectorModelWrapper>
    {
    }
    #endregion

    #region LVTabControlModelWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for LVTabControl object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class LVTabControlModelWrapperFactory : GenericWrapperFactory<LVTabControlModel, LVTabControlModelWrapper>
    {
    }
    #endregion

    #region LVTabItemModelWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for LVTabItem object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class LVTabItemModelWrapperFactory : GenericWrapperFactory<LVTabItemModel, LVTabItemModelWrapper>
    {
    }
    #endregion

    #region MethodCallWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for MethodCall object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class MethodCallWrapperFactory : GenericWrapperFactory<MethodCall, MethodCallWrapper>
    {
    }
    #endregion

    #region NestedDiagramWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for NestedDiagram object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class NestedDiagramWrapperFactory : GenericWrapperFactory<NestedDiagram, NestedDiagramWrapper>
    {
    }
    #endregion

    #region NodeTerminalWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for NodeTerminal object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class NodeTerminalWrapperFactory : GenericWrapperFactory<NodeTerminal, NodeTerminalWrapper>
    {
    }
    #endregion

    #region NodeWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for Node object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class NodeWrapperFactory : GenericWrapperFactory<Node, NodeWrapper>
    {
    }
    #endregion

    #region NumericControlModelWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for NumericControlModel object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class NumericControlModelWrapperFactory : GenericWrapperFactory<NumericControlModel, NumericControlModelWrapper>
    {
    }
    #endregion

    #region RingBehaviorWrapperFactory

    /// <summary>
    /// Factory class for creating wrapper for RingBehavior object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary since most controls derive from CCD. Also, this class is not that complicated.")]
    [Export(typeof(ICompareWrapperFactory))]
    public class RingBehaviorWrapperFactory : GenericWrapperFactory<RingBehavior, BehaviorWrapper<RingBehavior>>
    {
    }
    #endregion
}
