using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
/// <summary>
/// Node representing the ArrayMaxAndMin node.
/// </summary>
[ExportOverloadInformation("NI:ArrayMaxAndMin")]

public class ArrayMaxAndMin : Primitive
{
    private readonly IReadOnlyList<NodeTerminal> _terminals;
    private const string ElementName = "ArrayMaxAndMin";
    private const string NamespaceName = "http://www.ni.com/LabVIEW.VI";
    
    private ArrayMaxAndMin()
    {
        var arrayIn = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, "array");
        var maxOut = new NodeTerminal(Direction.Output, SolvaNia.Double, "max value");
        var maxIndOut = new NodeTerminal(Direction.Output, SolvaNia.Int32, "max index(es)");
        var minOut = new NodeTerminal(Direction.Output, SolvaNia.Double, "min value");
        var minIndOut = new NodeTerminal(Direction.Output, SolvaNia.Int32, "min index(es)");
        
        // The terminal order is fixed: array, max value, max index, min value, min index. The
        // accessor properties and the hotspots in SetIconViewGeometry rely on these positions.
        _terminals = ReadOnlyList.Create(arrayIn, maxOut, maxIndOut, minOut, minIndOut);
        
        SetIconViewGeometry();
    }
    
    /// <summary>
    /// Gets the Array Input terminal.
    /// </summary>
    public NodeTerminal ArrayInTerminal { get { return _terminals[0]; } }
    
    /// <summary>
    /// Gets the Maximum Value terminal.
    /// </summary>
    public NodeTerminal MaxValueTerminal { get { return _terminals[1]; } }
    
    /// <summary>
    /// Gets the Maximum Index terminal.
    /// </summary>
    public NodeTerminal MaxIndexTerminal { get { return _terminals[2]; } }
    
    /// <summary>
    /// Gets the Minimum Value terminals.
    /// </summary>
    public NodeTerminal MinValueTerminal { get { return _terminals[3]; } }
    
    /// <summary>
    /// Gets the Minimum Index terminal.
    /// </summary>
    public NodeTerminal MinIndexTerminal { get { return _terminals[4]; } }
    
    /// <summary>
    /// Returns this object's components.
    /// </summary>
    public override IEnumerable<Element> Components
    {
        get
        {
            return _terminals;
        }
    }
    
    /// <summary>Returns the xml element name for this Node.</summary>
    public override XName XmlElementName
    {
        get
        {
            return XName.Get(ElementName, NamespaceName);
        }
    }
    
    /// <summary>Create method used to reconstruct the class from xml.</summary>
    /// <param name="elementCreateInfo">IElementCreateInfo.</param>
    /// <returns>ArrayMaxAndMin.</returns>
    [XmlParserFactoryMethod(ElementName, NamespaceName)]
    public static ArrayMaxAndMin Create(IElementCreateInfo elementCreateInfo)
    {
        var newNode = new ArrayMaxAndMin();
        newNode.Initialize(elementCreateInfo);
        return newNode;
    }
    
    /// <summary>
    /// Allows a visitor to pattern-match various types of Element
    /// using the Visitor Pattern.
    /// </summary>
    /// <param name="visitor">visitor to be called.</param>
    public override void AcceptVisitor(IElementVisitor visitor)
    {
        IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
        if (virtualInstrumentVisitor != null)
        {
            virtualInstrumentVisitor.VisitArrayMaxAndMin(this);
            return;
        }
        
        base.AcceptVisitor(visitor);
    }
    
    /// <summary>
    /// EnsureView.
    /// </summary>
    /// <param name="hints">EnsureViewHints.</param>
    public override void EnsureView(EnsureViewHints hints)
    {
        // This is the standard way to tell if the Shape node's geometry mode changed.
        if (hints.HasTemplateHint())
        {
            // The geometry is reset only when the template changes, so a user resize in the same
            // template is kept.
            if (Template == ViewElementTemplate.IconView)
                SetIconViewGeometry();
            else
                ArrangeListView();
        }
        // Temporary fix for the size not persisting.
        // The size of the primitive on load needs to be persisted until the
        // symbol is created for the primitive.
        else if (hints.HasBoundsHint())
        {
            // When only the bounds change, just the list-view outputs are rearranged so that a
            // size loaded from file is not overwritten.
            ArrangeListViewOutputs();
        }
    }
    
    /// <summary>
    /// Sets the default icon view geometry of the primitive.
    /// </summary>
    private void SetIconViewGeometry()
    {
        // default icon view size.
        Bounds = new SMRect(Left, Top, 40, 40);
        
        // default icon view terminal placement.
        var terminals = _terminals.OfType<NodeTerminal>().ToArray();
        // The input sits at the left edge and the four outputs are stacked 10 apart on the right
        // edge of the 40x40 icon.
        terminals[0].Hotspot = new SMPoint(0, 5);
        terminals[1].Hotspot = new SMPoint(40, 5);
        terminals[2].Hotspot = new SMPoint(40, 15);
        terminals[3].Hotspot = new SMPoint(40, 25);
        terminals[4].Hotspot = new SMPoint(40, 35);
    }
}
}
