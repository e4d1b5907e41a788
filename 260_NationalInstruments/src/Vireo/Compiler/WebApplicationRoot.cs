using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using System.Xml.Linq;

namespace NationalInstruments.Vireo.Compiler
{
  ///<summary>
  ///Root DFIR node for an Web Application component.
  ///</summary>
  public sealed class WebApplicationRoot : BuildableComponentRoot
  {
    ///<summary>
    ///WebApplicationRoot constructor.
    ///</summary>
    ///<param name="dfirRoot">The DFIR root node, to which this VI's root node will be attached.</param>
    ///<param name="targetedPlatform">The platform that this VI is targeted.</param>
    private WebApplicationRoot(DfirRoot dfirRoot, XName targetedPlatform) : base(dfirRoot, targetedPlatform)
    {
    }

    ///<summary>
    ///Copy Constructor.
    ///</summary>
    ///<param name="webApplicationRootToCopy">The WebApplicationRoot instance being copied.</param>
    ///<param name="copyInfo">Info about where we're copying from and to.</param>
    private WebApplicationRoot(WebApplicationRoot webApplicationRootToCopy, NodeCopyInfo copyInfo)
      : base(webApplicationRootToCopy, copyInfo)
    {
    }

    ///<summary>
    /// Creates a WebApplicationRoot instance.
    ///</summary>
    ///<param name="dfirRoot">The root node within which we're being created.</param>
    ///<param name="targetedPlatform">The platform this VI is targeted.</param>
    public static WebApplicationRoot Create(DfirRoot dfirRoot, XName targetedPlatform)
    {
      // Both constructors are private, so new roots come only from here and copies come only from
      // Copy.
      return new WebApplicationRoot(dfirRoot, targetedPlatform);
    }

    // Documentation inherited from Node
    public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
    {
      // Copying through the private copy constructor keeps the copy a WebApplicationRoot rather
      // than the base root type.
      return new WebApplicationRoot(this, copyInfo);
    }
  }
}
