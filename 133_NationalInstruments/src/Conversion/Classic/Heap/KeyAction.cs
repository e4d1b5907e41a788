/*
 * Key actions are numbered implicitly from zero to seven, so inserting a member shifts every later
 * value.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
  public enum KeyAction
  {
    Focus,
    Toggle,
    ToggleFocus,
    Increment,
    IncrementFocus,
    Decrement,
    DecrementFocus,
    PassAlongKeyNav
  }
}
