using System;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.Dfir
{ 
//==============================================================================
  public class WaveformToUnsignedByteIntegerPluginNode : WaveformConversionPluginNode, IOverloadGroup
  {
    #region Constructors

    /*****************************************************************
    * Constructor
    * This constructor puts together a "Create New Node" information
    * It is using the CreateTerminalData to flatten the PluginNodeTerminalInfo
    * information and call the default constructor. 
    ******************************************************************/
    private WaveformToUnsignedByteIntegerPluginNode(
        Node parentNode, 
        PluginNodeTerminalInfo terminalInfo) :
      base(parentNode, terminalInfo)
    { }

    /// <summary>
    /// Copy constructor used only by CopyNodeInto; the base class carries over the terminal data
    /// from the node being copied.
    /// </summary>
    private WaveformToUnsignedByteIntegerPluginNode(
        Node parentNode, 
        WaveformConversionPluginNode nodeToCopy, 
        NodeCopyInfo nodeCopyInfo) :
      base(parentNode, nodeToCopy, nodeCopyInfo)
    { }

    #endregion Constructors

    #region Create
    /*****************************************************************
    * Create
    * This function is responsible of determining the types involved 
    * in the conversion as well as the input and output terminal id
    ******************************************************************/
    public static WaveformToUnsignedByteIntegerPluginNode Create(Diagram diagram)
    {
      // The input side is always a double waveform; only the output type differs between the
      // conversion nodes. InputTerminalId comes from the base class, so all conversion nodes share
      // one input ID.
      PluginNodeTerminalInfo pluginNodeTerminalInfo = CreateTerminalData(
        InputTerminalId, 
        OutputTerminalId, 
        PFTypes.DoubleAnalogWaveform, 
        PFTypes.UInt8AnalogWaveform);
      
      return new WaveformToUnsignedByteIntegerPluginNode(diagram, pluginNodeTerminalInfo);
    }

    #endregion

    #region CopyNodeInto

    /*****************************************************************
    * CopyNodeInto
    * This function instantiates a copy of this PluginNode.
    ******************************************************************/
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copies must be built as this same subclass; otherwise a copied node would lose its output
      // type and overload group.
      return new WaveformToUnsignedByteIntegerPluginNode((Node)newParentNode, (WaveformConversionPluginNode)this, copyInfo);
    }

    #endregion

    #region IOverloadGroup members

    /*****************************************************************
    * OverloadGroup
    * These functions implement the IOverloadGroup interface. 
    * This is useful when this Plugin is one of several overloaded signatures
    *****************************************************************/
    public string OverloadGroup
    {
      get
      {
        // Nodes with the same group string are offered as overloads of one function; this string
        // must match the group name the overloaded function uses, and it is never localized.
        return LocalizationHelpers.NotLocalized("NI:ToUnsignedByteInteger");
      }
    }
    /*****************************************************************
   * OverloadGroupSubId
   * These functions implement the IOverloadGroup interface. 
   * This is useful when this Plugin is one of several overloaded signatures
   *****************************************************************/
    public string OverloadGroupSubId
    {
      get
      {
        // The full type name tells this overload apart within its group, so renaming or moving the
        // class changes the sub ID.
        return this.GetType().ToString();
      }
    }
    /*****************************************************************
    * OriginalNode
    * This property implements the IOverloadGroup interface
    * It is useful to keep track of the original node when it is used for 
    * overloaded nodes. 
    *****************************************************************/
    public Node OriginalNode
    {
      // Set from outside when this node stands in for another during overloading; it stays null
      // until then.
      get;
      set;
    }
    #endregion IOverloadGroup members

    #region WaveformToUnsignedByteIntegerPluginNode data

    /*****************************************************************
    * Public static member: These constants define the Id of the input and output
    * terminals. This is useful to reference the terminals using a string
    * instead of having to hard code an index. This allows to easily make 
    * changes to the order of the terminals.
    ******************************************************************/
    //This is the output terminal's ID used for scripting.
    public const string OutputTerminalId = "unsigned 8bit integer";
    
    #endregion

  }

  //============================================================================

  public class WaveformToUnsignedWordIntegerPluginNode : WaveformConversionPluginNode, IOverloadGroup
  {
    #region Constructors

    /*****************************************************************
    * Constructor
    * This constructor puts together a "Create New Node" information
    * It is using the CreateTerminalData to flatten the PluginNodeTerminalInfo
    * information and call the default constructor. 
    ******************************************************************/
    private WaveformToUnsignedWordIntegerPluginNode(
        Node parentNode, 
        PluginNodeTerminalInfo terminalInfo) :
      base(parentNode, terminalInfo)
    { }

    private WaveformToUnsignedWordIntegerPluginNode(
        Node parentNode, 
        WaveformConversionPluginNode nodeToCopy, 
        NodeCopyInfo nodeCopyInfo) :
      base(parentNode, nodeToCopy, nodeCopyInfo)
    { }

    #endregion Constructors

    #region Create
    /*****************************************************************
    * Create
    * This function is responsible of determining the types involved 
    * in the conversion as well as the input and output terminal id
    ******************************************************************/
    public static WaveformToUnsignedWordIntegerPluginNode Create(Diagram diagram)
    {
      // Same layout as the other conversion nodes: a double waveform in, and a 16-bit unsigned
      // waveform out.
      PluginNodeTerminalInfo pluginNodeTerminalInfo = CreateTerminalData(
        InputTerminalId, 
        OutputTerminalId, 
        PFTypes.DoubleAnalogWaveform, 
        PFTypes.UInt16AnalogWaveform);
      
      return new WaveformToUnsignedWordIntegerPluginNode((Node)diagram, pluginNodeTerminalInfo);
    }

    #endregion

    #region CopyNodeInto

    /*****************************************************************
    * CopyNodeInto
    * This function instantiates a copy of this PluginNode.
    ******************************************************************/
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copies must be built as this same subclass so the copy keeps its output type and overload
      // group.
      return new WaveformToUnsignedWordIntegerPluginNode((Node)newParentNode, (WaveformConversionPluginNode)this, copyInfo);
    }

    #endregion

    #region IOverloadGroup members

    /*****************************************************************
    * OverloadGroup
    * These functions implement the IOverloadGroup interface. 
    * This is useful when this Plugin is one of several overloaded signatures
    *****************************************************************/
    public string OverloadGroup
    {
      get
      {
        // This group string must match the function it overloads; changing it removes the node
        // from that overload set.
        return LocalizationHelpers.NotLocalized("NI:ToUnsignedWordInteger");
      }
    }
    /*****************************************************************
   * OverloadGroupSubId
   * These functions implement the IOverloadGroup interface. 
   * This is useful when this Plugin is one of several overloaded signatures
   *****************************************************************/
    public string OverloadGroupSubId
    {
      get
      {
        // The full type name tells this overload apart within its group, so renaming or moving the
        // class changes the sub ID.
        return this.GetType().ToString();
      }
    }
    /*****************************************************************
    * OriginalNode
    * This property implements the IOverloadGroup interface
    * It is useful to keep track of the original node when it is used for 
    * overloaded nodes. 
    *****************************************************************/
    public Node OriginalNode
    {
      get;
      set;
    }
    #endregion IOverloadGroup members

    #region WaveformToUnsignedWordIntegerPluginNode data

    /*****************************************************************
    * Public static member: These constants define the Id of the input and output
    * terminals. This is useful to reference the terminals using a string
    * instead of having to hard code an index. This allows to easily make 
    * changes to the order of the terminals.
    ******************************************************************/
    //This is the output terminal's ID used for scripting.
    public const string OutputTerminalId = "unsigned 16bit integer";
    
    #endregion

  }

  //============================================================================

  public class WaveformToUnsignedLongIntegerPluginNode : WaveformConversionPluginNode, IOverloadGroup
  {
    #region Constructors

    /*****************************************************************
    * Constructor
    * This constructor puts together a "Create New Node" information
    * It is using the CreateTerminalData to flatten the PluginNodeTerminalInfo
    * information and call the default constructor. 
    ******************************************************************/
    private WaveformToUnsignedLongIntegerPluginNode(
        Node parentNode, 
        PluginNodeTerminalInfo terminalInfo) :
      base(parentNode, terminalInfo)
    { }

    private WaveformToUnsignedLongIntegerPluginNode(
        Node parentNode, 
        WaveformConversionPluginNode nodeToCopy, 
        NodeCopyInfo nodeCopyInfo) :
      base(parentNode, nodeToCopy, nodeCopyInfo)
    { }

    #endregion Constructors

    #region Create
    /*****************************************************************
    * Create
    * This function is responsible of determining the types involved 
    * in the conversion as well as the input and output terminal id
    ******************************************************************/
    public static WaveformToUnsignedLongIntegerPluginNode Create(Diagram diagram)
    {
      // Same layout as the other conversion nodes: a double waveform in, and a 32-bit unsigned
      // waveform out.
      PluginNodeTerminalInfo pluginNodeTerminalInfo = CreateTerminalData(
        InputTerminalId, 
        OutputTerminalId, 
        PFTypes.DoubleAnalogWaveform, 
        PFTypes.UInt32AnalogWaveform);
      
      return new WaveformToUnsignedLongIntegerPluginNode((Node)diagram, pluginNodeTerminalInfo);
    }

    #endregion

    #region CopyNodeInto

    /*****************************************************************
    * CopyNodeInto
    * This function instantiates a copy of this PluginNode.
    ******************************************************************/
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copies must be built as this same subclass so the copy keeps its output type and overload
      // group.
      return new WaveformToUnsignedLongIntegerPluginNode((Node)newParentNode, (WaveformConversionPluginNode)this, copyInfo);
    }

    #endregion

    #region IOverloadGroup members

    /*****************************************************************
    * OverloadGroup
    * These functions implement the IOverloadGroup interface. 
    * This is useful when this Plugin is one of several overloaded signatures
    *****************************************************************/
    public string OverloadGroup
    {
      get
      {
        // This group string must match the function it overloads; changing it removes the node
        // from that overload set.
        return LocalizationHelpers.NotLocalized("NI:ToUnsignedLongInteger");
      }
    }
    /*****************************************************************
   * OverloadGroupSubId
   * These functions implement the IOverloadGroup interface. 
   * This is useful when this Plugin is one of several overloaded signatures
   *****************************************************************/
    public string OverloadGroupSubId
    {
      get
      {
        // The full type name tells this overload apart within its group, so renaming or moving the
        // class changes the sub ID.
        return this.GetType().ToString();
      }
    }
    /*****************************************************************
    * OriginalNode
    * This property implements the IOverloadGroup interface
    * It is useful to keep track of the original node when it is used for 
    * overloaded nodes. 
    *****************************************************************/
    public Node OriginalNode
    {
      get;
      set;
    }
    #endregion IOverloadGroup members

    #region WaveformToUnsignedLongIntegerPluginNode data

    /*****************************************************************
    * Public static member: These constants define the Id of the input and output
    * terminals. This is useful to reference the terminals using a string
    * instead of having to hard code an index. This allows to easily make 
    * changes to the order of the terminals.
    ******************************************************************/
    //This is the output terminal's ID used for scripting.
    public const string OutputTerminalId = "unsigned 32bit integer";
    
    #endregion

  }

  //============================================================================

  public class WaveformToUnsignedQuadIntegerPluginNode : WaveformConversionPluginNode, IOverloadGroup
  {
    #region Constructors

    /*****************************************************************
    * Constructor
    * This constructor puts together a "Create New Node" information
    * It is using the CreateTerminalData to flatten the PluginNodeTerminalInfo
    * information and call the default constructor. 
    ******************************************************************/
    private WaveformToUnsignedQuadIntegerPluginNode(
        Node parentNode, 
        PluginNodeTerminalInfo terminalInfo) :
      base(parentNode, terminalInfo)
    { }

    private WaveformToUnsignedQuadIntegerPluginNode(
        Node parentNode, 
        WaveformConversionPluginNode nodeToCopy, 
        NodeCopyInfo nodeCopyInfo) :
      base(parentNode, nodeToCopy, nodeCopyInfo)
    { }

    #endregion Constructors

    #region Create
    /*****************************************************************
    * Create
    * This function is responsible of determining the types involved 
    * in the conversion as well as the input and output terminal id
    ******************************************************************/
    public static WaveformToUnsignedQuadIntegerPluginNode Create(Diagram diagram)
    {
      // Same layout as the other conversion nodes: a double waveform in, and a 64-bit unsigned
      // waveform out.
      PluginNodeTerminalInfo pluginNodeTerminalInfo = CreateTerminalData(
        InputTerminalId, 
        OutputTerminalId, 
        PFTypes.DoubleAnalogWaveform, 
        PFTypes.UInt64AnalogWaveform);
      
      return new WaveformToUnsignedQuadIntegerPluginNode((Node)diagram, pluginNodeTerminalInfo);
    }

    #endregion

    #region CopyNodeInto

    /*****************************************************************
    * CopyNodeInto
    * This function instantiates a copy of this PluginNode.
    ******************************************************************/
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copies must be built as this same subclass so the copy keeps its output type and overload
      // group.
      return new WaveformToUnsignedQuadIntegerPluginNode((Node)newParentNode, (WaveformConversionPluginNode)this, copyInfo);
    }

    #endregion

    #region IOverloadGroup members

    /*****************************************************************
    * OverloadGroup
    * These functions implement the IOverloadGroup interface. 
    * This is useful when this Plugin is one of several overloaded signatures
    *****************************************************************/
    public string OverloadGroup
    {
      get
      {
        // This group string must match the function it overloads; changing it removes the node
        // from that overload set.
        return LocalizationHelpers.NotLocalized("NI:ToUnsignedQuadInteger");
      }
    }
    /*****************************************************************
   * OverloadGroupSubId
   * These functions implement the IOverloadGroup interface. 
   * This is useful when this Plugin is one of several overloaded signatures
   *****************************************************************/
    public string OverloadGroupSubId
    {
      get
      {
        // The full type name tells this overload apart within its group, so renaming or moving the
        // class changes the sub ID.
        return this.GetType().ToString();
      }
    }
    /*****************************************************************
    * OriginalNode
    * This property implements the IOverloadGroup interface
    * It is useful to keep track of the original node when it is used for 
    * overloaded nodes. 
    *****************************************************************/
    public Node OriginalNode
    {
      get;
      set;
    }
    #endregion IOverloadGroup members

    #region WaveformToUnsignedQuadIntegerPluginNode data

    /*****************************************************************
    * Public static member: These constants define the Id of the input and output
    * terminals. This is useful to reference the terminals using a string
    * instead of having to hard code an index. This allows to easily make 
    * changes to the order of the terminals.
    ******************************************************************/
    //This is the output terminal's ID used for scripting.
    public const string OutputTerminalId = "unsigned 64bit integer";
    
    #endregion

  }

  //============================================================================

  public class WaveformToSinglePrecisionFloatPluginNode : WaveformConversionPluginNode, IOverloadGroup
  {
    #region Constructors

    /*****************************************************************
    * Constructor
    * This constructor puts together a "Create New Node" information
    * It is using the CreateTerminalData to flatten the PluginNodeTerminalInfo
    * information and call the default constructor. 
    ******************************************************************/
    private WaveformToSinglePrecisionFloatPluginNode(
        Node parentNode, 
        PluginNodeTerminalInfo terminalInfo) :
      base(parentNode, terminalInfo)
    { }

    private WaveformToSinglePrecisionFloatPluginNode(
        Node parentNode, 
        WaveformConversionPluginNode nodeToCopy, 
        NodeCopyInfo nodeCopyInfo) :
      base(parentNode, nodeToCopy, nodeCopyInfo)
    { }

    #endregion Constructors

    #region Create
    /*****************************************************************
    * Create
    * This function is responsible of determining the types involved 
    * in the conversion as well as the input and output terminal id
    ******************************************************************/
    public static WaveformToSinglePrecisionFloatPluginNode Create(Diagram diagram)
    {
      // Same layout as the other conversion nodes: a double waveform in, and a single precision
      // waveform out.
      PluginNodeTerminalInfo pluginNodeTerminalInfo = CreateTerminalData(
        InputTerminalId, 
        OutputTerminalId, 
        PFTypes.DoubleAnalogWaveform, 
        PFTypes.SingleAnalogWaveform);
      
      return new WaveformToSinglePrecisionFloatPluginNode((Node)diagram, pluginNodeTerminalInfo);
    }

    #endregion

    #region CopyNodeInto

    /*****************************************************************
    * CopyNodeInto
    * This function instantiates a copy of this PluginNode.
    ******************************************************************/
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copies must be built as this same subclass so the copy keeps its output type and overload
      // group.
      return new WaveformToSinglePrecisionFloatPluginNode((Node)newParentNode, (WaveformConversionPluginNode)this, copyInfo);
    }

    #endregion

    #region IOverloadGroup members

    /*****************************************************************
    * OverloadGroup
    * These functions implement the IOverloadGroup interface. 
    * This is useful when this Plugin is one of several overloaded signatures
    *****************************************************************/
    public string OverloadGroup
    {
      get
      {
        // This group string must match the function it overloads; changing it removes the node
        // from that overload set.
        return LocalizationHelpers.NotLocalized("NI:ToSinglePrecisionFloat");
      }
    }
    /*****************************************************************
   * OverloadGroupSubId
   * These functions implement the IOverloadGroup interface. 
   * This is useful when this Plugin is one of several overloaded signatures
   *****************************************************************/
    public string OverloadGroupSubId
    {
      get
      {
        // The full type name tells this overload apart within its group, so renaming or moving the
        // class changes the sub ID.
        return this.GetType().ToString();
      }
    }
    /*****************************************************************
    * OriginalNode
    * This property implements the IOverloadGroup interface
    * It is useful to keep track of the original node when it is used for 
    * overloaded nodes. 
    *****************************************************************/
    public Node OriginalNode
    {
      get;
      set;
    }
    #endregion IOverloadGroup members

    #region WaveformToSinglePrecisionFloatPluginNode data

    /*****************************************************************
    * Public static member: These constants define the Id of the input and output
    * terminals. This is useful to reference the terminals using a string
    * instead of having to hard code an index. This allows to easily make 
    * changes to the order of the terminals.
    ******************************************************************/
    //This is the output terminal's ID used for scripting.
    public const string OutputTerminalId = "single precision float";
    
    #endregion

  }

  //============================================================================

  public class WaveformToDoublePrecisionFloatPluginNode : WaveformConversionPluginNode, IOverloadGroup
  {
    #region Constructors

    /*****************************************************************
    * Constructor
    * This constructor puts together a "Create New Node" information
    * It is using the CreateTerminalData to flatten the PluginNodeTerminalInfo
    * information and call the default constructor. 
    ******************************************************************/
    private WaveformToDoublePrecisionFloatPluginNode(
        Node parentNode, 
        PluginNodeTerminalInfo terminalInfo) :
      base(parentNode, terminalInfo)
    { }

    private WaveformToDoublePrecisionFloatPluginNode(
        Node parentNode, 
        WaveformConversionPluginNode nodeToCopy, 
        NodeCopyInfo nodeCopyInfo) :
      base(parentNode, nodeToCopy, nodeCopyInfo)
    { }

    #endregion Constructors

    #region Create
    /*****************************************************************
    * Create
    * This function is responsible of determining the types involved 
    * in the conversion as well as the input and output terminal id
    ******************************************************************/
    public static WaveformToDoublePrecisionFloatPluginNode Create(Diagram diagram)
    {
      // Input and output are both double waveforms here, so this overload keeps the sample type
      // the same.
      PluginNodeTerminalInfo pluginNodeTerminalInfo = CreateTerminalData(
        InputTerminalId, 
        OutputTerminalId, 
        PFTypes.DoubleAnalogWaveform, 
        PFTypes.DoubleAnalogWaveform);
      
      return new WaveformToDoublePrecisionFloatPluginNode((Node)diagram, pluginNodeTerminalInfo);
    }

    #endregion

    #region CopyNodeInto

    /*****************************************************************
    * CopyNodeInto
    * This function instantiates a copy of this PluginNode.
    ******************************************************************/
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copies must be built as this same subclass so the copy keeps its output type and overload
      // group.
      return new WaveformToDoublePrecisionFloatPluginNode((Node)newParentNode, (WaveformConversionPluginNode)this, copyInfo);
    }

    #endregion

    #region IOverloadGroup members

    /*****************************************************************
    * OverloadGroup
    * These functions implement the IOverloadGroup interface. 
    * This is useful when this Plugin is one of several overloaded signatures
    *****************************************************************/
    public string OverloadGroup
    {
      get
      {
        // This group string must match the function it overloads; changing it removes the node
        // from that overload set.
        return LocalizationHelpers.NotLocalized("NI:ToDoublePrecisionFloat");
      }
    }
    /*****************************************************************
   * OverloadGroupSubId
   * These functions implement the IOverloadGroup interface. 
   * This is useful when this Plugin is one of several overloaded signatures
   *****************************************************************/
    public string OverloadGroupSubId
    {
      get
      {
        // The full type name tells this overload apart within its group, so renaming or moving the
        // class changes the sub ID.
        return this.GetType().ToString();
      }
    }
    /*****************************************************************
    * OriginalNode
    * This property implements the IOverloadGroup interface
    * It is useful to keep track of the original node when it is used for 
    * overloaded nodes. 
    *****************************************************************/
    public Node OriginalNode
    {
      get;
      set;
    }
    #endregion IOverloadGroup members

    #region WaveformToDoublePrecisionFloatPluginNode data

    /*****************************************************************
    * Public static member: These constants define the Id of the input and output
    * terminals. This is useful to reference the terminals using a string
    * instead of having to hard code an index. This allows to easily make 
    * changes to the order of the terminals.
    ******************************************************************/
    //This is the output terminal's ID used for scripting.
    public const string OutputTerminalId = "double precision float";
    
    #endregion

  }

  //============================================================================

  public class WaveformToSinglePrecisionComplexPluginNode : WaveformConversionPluginNode, IOverloadGroup
  {
    #region Constructors

    /*****************************************************************
    * Constructor
    * This constructor puts together a "Create New Node" information
    * It is using the CreateTerminalData to flatten the PluginNodeTerminalInfo
    * information and call the default constructor. 
    ******************************************************************/
    private WaveformToSinglePrecisionComplexPluginNode(
        Node parentNode, 
        PluginNodeTerminalInfo terminalInfo) :
      base(parentNode, terminalInfo)
    { }

    private WaveformToSinglePrecisionComplexPluginNode(
        Node parentNode, 
        WaveformConversionPluginNode nodeToCopy, 
        NodeCopyInfo nodeCopyInfo) :
      base(parentNode, nodeToCopy, nodeCopyInfo)
    { }

    #endregion Constructors

    #region Create
    /*****************************************************************
    * Create
    * This function is responsible of determining the types involved 
    * in the conversion as well as the input and output terminal id
    ******************************************************************/
    public static WaveformToSinglePrecisionComplexPluginNode Create(Diagram diagram)
    {
      // Same layout as the other conversion nodes: a double waveform in, and a single precision
      // complex waveform out.
      PluginNodeTerminalInfo pluginNodeTerminalInfo = CreateTerminalData(
        InputTerminalId, 
        OutputTerminalId, 
        PFTypes.DoubleAnalogWaveform, 
        PFTypes.ComplexSingleAnalogWaveform);
      
      return new WaveformToSinglePrecisionComplexPluginNode((Node)diagram, pluginNodeTerminalInfo);
    }

    #endregion

    #region CopyNodeInto

    /*****************************************************************
    * CopyNodeInto
    * This function instantiates a copy of this PluginNode.
    ******************************************************************/
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copies must be built as this same subclass so the copy keeps its output type and overload
      // group.
      return new WaveformToSinglePrecisionComplexPluginNode((Node)newParentNode, (WaveformConversionPluginNode)this, copyInfo);
    }

    #endregion

    #region IOverloadGroup members

    /*****************************************************************
    * OverloadGroup
    * These functions implement the IOverloadGroup interface. 
    * This is useful when this Plugin is one of several overloaded signatures
    *****************************************************************/
    public string OverloadGroup
    {
      get
      {
        // This group string must match the function it overloads; changing it removes the node
        // from that overload set.
        return LocalizationHelpers.NotLocalized("NI:ToSinglePrecisionComplex");
      }
    }
    /*****************************************************************
   * OverloadGroupSubId
   * These functions implement the IOverloadGroup interface. 
   * This is useful when this Plugin is one of several overloaded signatures
   *****************************************************************/
    public string OverloadGroupSubId
    {
      get
      {
        // The full type name tells this overload apart within its group, so renaming or moving the
        // class changes the sub ID.
        return this.GetType().ToString();
      }
    }
    /*****************************************************************
    * OriginalNode
    * This property implements the IOverloadGroup interface
    * It is useful to keep track of the original node when it is used for 
    * overloaded nodes. 
    *****************************************************************/
    public Node OriginalNode
    {
      get;
      set;
    }
    #endregion IOverloadGroup members

    #region WaveformToSinglePrecisionComplexPluginNode data

    /*****************************************************************
    * Public static member: These constants define the Id of the input and output
    * terminals. This is useful to reference the terminals using a string
    * instead of having to hard code an index. This allows to easily make 
    * changes to the order of the terminals.
    ******************************************************************/
    //This is the output terminal's ID used for scripting.
    public const string OutputTerminalId = "single precision complex";
    
    #endregion

  }

  //============================================================================

  public class WaveformToDoublePrecisionComplexPluginNode : WaveformConversionPluginNode, IOverloadGroup
  {
    #region Constructors

    /*****************************************************************
    * Constructor
    * This constructor puts together a "Create New Node" information
    * It is using the CreateTerminalData to flatten the PluginNodeTerminalInfo
    * information and call the default constructor. 
    ******************************************************************/
    private WaveformToDoublePrecisionComplexPluginNode(
        Node parentNode, 
        PluginNodeTerminalInfo terminalInfo) :
      base(parentNode, terminalInfo)
    { }

    private WaveformToDoublePrecisionComplexPluginNode(
        Node parentNode, 
        WaveformConversionPluginNode nodeToCopy, 
        NodeCopyInfo nodeCopyInfo) :
      base(parentNode, nodeToCopy, nodeCopyInfo)
    { }

    #endregion Constructors

    #region Create
    /*****************************************************************
    * Create
    * This function is responsible of determining the types involved 
    * in the conversion as well as the input and output terminal id
    ******************************************************************/
    public static WaveformToDoublePrecisionComplexPluginNode Create(Diagram diagram)
    {
      // Same layout as the other conversion nodes: a double waveform in, and a double precision
      // complex waveform out.
      PluginNodeTerminalInfo pluginNodeTerminalInfo = CreateTerminalData(
        InputTerminalId, 
        OutputTerminalId, 
        PFTypes.DoubleAnalogWaveform, 
        PFTypes.ComplexDoubleAnalogWaveform);
      
      return new WaveformToDoublePrecisionComplexPluginNode((Node)diagram, pluginNodeTerminalInfo);
    }

    #endregion

    #region CopyNodeInto

    /*****************************************************************
    * CopyNodeInto
    * This function instantiates a copy of this PluginNode.
    ******************************************************************/
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copies must be built as this same subclass so the copy keeps its output type and overload
      // group.
      return new WaveformToDoublePrecisionComplexPluginNode((Node)newParentNode, (WaveformConversionPluginNode)this, copyInfo);
    }

    #endregion

    #region IOverloadGroup members

    /*****************************************************************
    * OverloadGroup
    * These functions implement the IOverloadGroup interface. 
    * This is useful when this Plugin is one of several overloaded signatures
    *****************************************************************/
    public string OverloadGroup
    {
      get
      {
        // This group string must match the function it overloads; changing it removes the node
        // from that overload set.
        return LocalizationHelpers.NotLocalized("NI:ToDoublePrecisionComplex");
      }
    }
    /*****************************************************************
   * OverloadGroupSubId
   * These functions implement the IOverloadGroup interface. 
   * This is useful when this Plugin is one of several overloaded signatures
   *****************************************************************/
    public string OverloadGroupSubId
    {
      get
      {
        // The full type name tells this overload apart within its group, so renaming or moving the
        // class changes the sub ID.
        return this.GetType().ToString();
      }
    }
    /*****************************************************************
    * OriginalNode
    * This property implements the IOverloadGroup interface
    * It is useful to keep track of the original node when it is used for 
    * overloaded nodes. 
    *****************************************************************/
    public Node OriginalNode
    {
      get;
      set;
    }
    #endregion IOverloadGroup members

    #region WaveformToDoublePrecisionComplexPluginNode data

    /*****************************************************************
    * Public static member: These constants define the Id of the input and output
    * terminals. This is useful to reference the terminals using a string
    * instead of having to hard code an index. This allows to easily make 
    * changes to the order of the terminals.
    ******************************************************************/
    //This is the output terminal's ID used for scripting.
    public const string OutputTerminalId = "double precision complex";
    
    #endregion

  }

  //============================================================================

  internal class WaveformMultiplyArrayElementsPluginNode : WaveformUnaryPluginNode, IOverloadGroup
  {
    /// <summary>
    /// Terminals are looked up by these strings rather than by index, so changing a value breaks
    /// any scripting that names the terminal.
    /// </summary>
    public const string WaveformTerminalId = "waveform";
    public const string ProductTerminalId = "product";
          
    #region Constructor

    /*****************************************************************
    * Constructor
    * This constructor puts together a "Create New Node" information
    * It is using the CreateTerminalData to flatten the PluginNodeTerminalInfo
    * information and call the default constructor. 
    ******************************************************************/
    private WaveformMultiplyArrayElementsPluginNode( 
        Node parentNode, 
        PluginNodeTerminalInfo terminalInfo) :
      base(parentNode, terminalInfo)
    { }

    private WaveformMultiplyArrayElementsPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo):
      base(parentNode, nodeToCopy, nodeCopyInfo)
    {}

    #endregion Constructors

    #region Create
    /*****************************************************************
    * Create
    * This function is responsible of determining the types involved 
    * in the conversion as well as the input and output terminal id
    ******************************************************************/
    public static WaveformMultiplyArrayElementsPluginNode Create(Diagram diagram)
    {
      // The default terminal types are a double waveform in and a double out; CheckInputType later
      // replaces the output type with one that matches the wired input.
      PluginNodeTerminalInfo pluginNodeTerminalInfo = CreateTerminalData(
        WaveformTerminalId, 
        ProductTerminalId, 
        PFTypes.DoubleAnalogWaveform, 
        PFTypes.Double);
      
      return new WaveformMultiplyArrayElementsPluginNode(diagram, pluginNodeTerminalInfo);
    }
    #endregion
    #region CopyNodeInto

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copies must be built as this same subclass so the copy keeps its scripting and overload
      // group.
      return new WaveformMultiplyArrayElementsPluginNode(newParentNode, this, copyInfo);
    }

    #endregion

    #region CheckInputType
    /// <summary>
    /// The input may be a single waveform or an array of waveforms, so the element type is taken
    /// first; for a plain waveform GetElementTypeIfArray leaves the type as it is, and an array of
    /// waveforms is checked by its element type.
    /// </summary>
    protected override bool CheckInputType(ValriTor inputType,out ValriTor outputType)
    {
      ValriTor elementType = inputType.GetElementTypeIfArray();
      if (elementType.IsAnalogWaveform())
      {
        // The output is the waveform's sample type rebuilt as an array shaped like the input, so
        // an array of waveforms gives an array of sample values rather than one scalar.
        outputType = elementType.GetAnalogWaveformSampleType().MakeArrayUsingEphemeralFromTemplate(inputType);
        return true;
      }
      else
      {
        // On rejection the output still gets a value because an out parameter must be assigned on
        // every path; returning false is what tells the caller the input type does not fit.
        outputType = PFTypes.Double;
        return false;
      }
    }
    #endregion

    #region Relevant Properties and Functions
    /*****************************************************************
    * UpdateWaveformData
    * This property value is used from the code that deals with the special
    * action that intefaces with the unit wizard that updates the cluster data 
    * types in poinbsiter type cluster (e.g. Waveform) into native VI 
    * cluster data types.
    ******************************************************************/
    protected override bool UpdateWaveformData
    {
      get
      {
        // Returning false keeps the waveform cluster types as they are for this node, so the
        // sample array reaches the primitive unchanged.
        return false; //to disable the unit wizard functionality
      }
    }
    #endregion
    /*****************************************************************
    * ScriptPrimitiveCode
    * This function implements the scripting part of this plugin node.  
    * It will be called after the plugin node has been configured with a
    * set of terminal types and it is time to fill in its guts.  
    * Its job is to plug the specified input terminal into the input 
    * terminal(s) it represents, and to tell what output terminal(s) 
    * it represents to then connect to the caller's node.
    ******************************************************************/
    protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
    {
      // The variable is named addArrayElements, but it holds the multiply primitive; its
      // ProductTerminal becomes this node's output.
      MultiplyArrayElementsPrimitive addArrayElements = MultiplyArrayElementsPrimitive.Create(diagram);
      // The caller's input is wired straight into the primitive's numeric array terminal, so the
      // primitive does the multiplication and this node adds no logic of its own.
      WiringHelpers.WireTogether(inputTerminal,addArrayElements.NumericArrayTerminal,SourceModelIdSource.UserCodeDefined);
      // The output terminal must be assigned before returning; the caller connects whatever is
      // wired to this node's product terminal to it.
      outputTerminal = addArrayElements.ProductTerminal;
    }

    #region IOverloadGroup members

    /*****************************************************************
    * OverloadGroup
    * These functions implement the IOverloadGroup interface. 
    * This is useful when this Plugin is one of several overloaded signatures
    *****************************************************************/
    public string OverloadGroup
    {
      get
      {
        // This group string must match the function it overloads; changing it removes the node
        // from that overload set.
        return LocalizationHelpers.NotLocalized("NI:MultiplyArrayElements");
      }
    }
    /*****************************************************************
   * OverloadGroupSubId
   * These functions implement the IOverloadGroup interface. 
   * This is useful when this Plugin is one of several overloaded signatures
   *****************************************************************/
    public string OverloadGroupSubId
    {
      get
      {
        // The full type name tells this overload apart within its group, so renaming or moving the
        // class changes the sub ID.
        return this.GetType().ToString();
      }
    }
    /*****************************************************************
    * OriginalNode
    * This property implements the IOverloadGroup interface
    * It is useful to keep track of the original node when it is used for 
    * overloaded nodes. 
    *****************************************************************/
    public Node OriginalNode
    {
      get;
      set;
    }
    #endregion IOverloadGroup members

  }
//==============================================================================

  #region WaveformAddArrayElementsPluginNode
  internal class WaveformAddArrayElementsPluginNode : WaveformUnaryPluginNode, IOverloadGroup
  {
    /*****************************************************************
    * Public static member: These constants define the Id of the input and output
    * terminals. This is useful to reference the terminals using a string
    * instead of having to hard code an index. This allows to easily make 
    * changes to the order of the terminals.
    ******************************************************************/
    //This is the input terminal's ID used for scripting.
    public const string WaveformTerminalId = "waveform";
    //This is the output terminal's ID used for scripting.
    public const string SumTerminalId = "sum";

    #region Constructor

    /*****************************************************************
    * Constructor
    * This constructor puts together a "Create New Node" information
    * It is using the CreateTerminalData to flatten the PluginNodeTerminalInfo
    * information and call the default constructor. 
    ******************************************************************/
    private WaveformAddArrayElementsPluginNode( 
        Node parentNode, 
        PluginNodeTerminalInfo terminalInfo) :
      base(parentNode, terminalInfo)
    { }

    /// <summary>
    /// Copy constructor used only by CopyNodeInto; the base class carries over the terminal data
    /// from the node being copied.
    /// </summary>
    private WaveformAddArrayElementsPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo):base(parentNode,nodeToCopy,nodeCopyInfo)
    {}

    #endregion Constructors

    #region Create
    /*****************************************************************
    * Create
    * This function is responsible of determining the types involved 
    * in the conversion as well as the input and output terminal id
    ******************************************************************/
    public static WaveformAddArrayElementsPluginNode Create(Diagram diagram)
    {
      // The default terminal types are a double waveform in and a double out; CheckInputType later
      // replaces the output type with one that matches the wired input.
      PluginNodeTerminalInfo pluginNodeTerminalInfo = CreateTerminalData(
        WaveformTerminalId, 
        SumTerminalId, 
        PFTypes.DoubleAnalogWaveform, 
        PFTypes.Double);
      
      return new WaveformAddArrayElementsPluginNode(diagram, pluginNodeTerminalInfo);
    }
    #endregion
    #region CopyNodeInto

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copies must be built as this same subclass so the copy keeps its scripting and overload
      // group.
      return new WaveformAddArrayElementsPluginNode(newParentNode, this, copyInfo);
    }

    #endregion

    #region CheckInputType
    /// <summary>
    /// The input may be a single waveform or an array of waveforms, so the element type is taken
    /// first; for a plain waveform GetElementTypeIfArray leaves the type as it is, and an array of
    /// waveforms is checked by its element type.
    /// </summary>
    protected override bool CheckInputType(ValriTor inputType,out ValriTor outputType)
    {
      ValriTor elementType = inputType.GetElementTypeIfArray();
      if (elementType.IsAnalogWaveform())
      {
        // The output is the waveform's sample type rebuilt as an array shaped like the input, so
        // an array of waveforms gives an array of sample values rather than one scalar.
        outputType = elementType.GetAnalogWaveformSampleType().MakeArrayUsingEphemeralFromTemplate(inputType);
        return true;
      }
      else
      {
        // On rejection the output still gets a value because an out parameter must be assigned on
        // every path; returning false is what tells the caller the input type does not fit.
        outputType = PFTypes.Double;
        return false;
      }
    }
    #endregion

    #region Relevant Properties and Functions
    /*****************************************************************
    * UpdateWaveformData
    * This property value is used from the code that deals with the special
    * action that intefaces with the unit wizard that updates the cluster data 
    * types in poinbsiter type cluster (e.g. Waveform) into native VI 
    * cluster data types.
    ******************************************************************/
    protected override bool UpdateWaveformData
    {
      get
      {
        // Returning false keeps the waveform cluster types as they are for this node, so the
        // sample array reaches the primitive unchanged.
        return false; //to disable the unit wizard functionality
      }
    }
    #endregion

    /*****************************************************************
    * ScriptPrimitiveCode
    * This function implements the scripting part of this plugin node.  
    * It will be called after the plugin node has been configured with a
    * set of terminal types and it is time to fill in its guts.  
    * Its job is to plug the specified input terminal into the input 
    * terminal(s) it represents, and to tell what output terminal(s) 
    * it represents to then connect to the caller's node.
    ******************************************************************/
    protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
    {
      // A fresh primitive is placed on the given diagram each time scripting runs; this node only
      // hands the input to it and passes its sum terminal back.
      AddArrayElementsPrimitive addArrayElements = AddArrayElementsPrimitive.Create(diagram);
      // The caller's input is wired straight into the primitive's numeric array terminal, so the
      // primitive does the summing and this node adds no logic of its own.
      WiringHelpers.WireTogether(inputTerminal,addArrayElements.NumericArrayTerminal,SourceModelIdSource.UserCodeDefined);
      // The output terminal must be assigned before returning; the caller connects whatever is
      // wired to this node's sum terminal to it.
      outputTerminal = addArrayElements.SumTerminal;
    }

    #region IOverloadGroup members

    /*****************************************************************
    * OverloadGroup
    * These functions implement the IOverloadGroup interface. 
    * This is useful when this Plugin is one of several overloaded signatures
    *****************************************************************/
    public string OverloadGroup
    {
      get
      {
        // This group string must match the function it overloads; changing it removes the node
        // from that overload set.
        return LocalizationHelpers.NotLocalized("NI:AddArrayElements");
      }
    }
    /*****************************************************************
   * OverloadGroupSubId
   * These functions implement the IOverloadGroup interface. 
   * This is useful when this Plugin is one of several overloaded signatures
   *****************************************************************/
    public string OverloadGroupSubId
    {
      get
      {
        // The full type name tells this overload apart within its group, so renaming or moving the
        // class changes the sub ID.
        return this.GetType().ToString();
      }
    }
    /*****************************************************************
    * OriginalNode
    * This property implements the IOverloadGroup interface
    * It is useful to keep track of the original node when it is used for 
    * overloaded nodes. 
    *****************************************************************/
    public Node OriginalNode
    {
      get;
      set;
    }
    #endregion IOverloadGroup members

  }
  //============================================================================
  #endregion WaveformAddArrayElementsPluginNode

}
