using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// View model for an Arithmetic node (e.g Add, Multiply, XOR).
  /// </summary>
  public abstract class GrowableArithmeticViewModel : NationalInstruments.Design.GrowNodeViewModel
  {
    /// <summary>
    /// Construct the view model for an Arithmetic node.
    /// </summary>
    /// <param name="element">Arithmetic element being displayed.</param> 
    protected GrowableArithmeticViewModel(GrowableArithmeticNode element)
      : base(element)
    {
    }

    /// <summary>
    /// The placement position of the GrowableArithmetic node.
    /// </summary>
    public override PlacementPosition PlacementPosition
    {
      get
      {
        // Tight placement applies to every growable arithmetic node unless a subclass overrides
        // it.
        return PlacementPosition.Tight;
      }
    }

    /// <summary>
    /// Gets the generic Arithmetic element that is represented by the view.
    /// </summary>
    public GrowableArithmeticNode GrowableArithmeticNode
    {
      get
      {
        // Throws if the element is not a GrowableArithmeticNode, which the constructor's parameter
        // type rules out.
        return (GrowableArithmeticNode)Element;
      }
    }
  }
}
