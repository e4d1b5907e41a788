/*
 * Provides the exported-event members of a configurable IDaqTask test double: every attribute here
 * has a public delegate property that a test may assign, paired with an explicit interface method
 * that forwards to it. Each Get method first sets its out value to the type's default and then
 * lets the delegate, if present, overwrite it. Set and Reset methods call their delegate only when
 * one is assigned and otherwise do nothing. No value is kept between calls, so a Set followed by a
 * Get returns the Get delegate's answer, not the value that was set, unless the test's own
 * delegates share state.
 */
#pragma warning disable IDE0055
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api;
using NationalInstruments.Diagnostics;
using NationalInstruments.PlatformFramework;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
	/// <summary>
	/// Represents a test double where calling methods on this class returns default or does nothing.  The behaviors 
	/// can be configured per delegate
	/// This class is not abstract, so it can be instantiated to be a default instance for interfaces that 
	/// have not been implemented in the test.  To configure the behaviors on the test double, set 
	/// the appropriate delegate. By default, their behavior is to return default or no-op.
	/// </summary>
	#pragma warning disable 1591
	internal partial class DaqTask : IDaqTask
	{
	  /// <summary>
	  /// Null until a test assigns it; the assigned delegate alone decides what the interface
	  /// getter below hands back, and assigning it leaves the matching Set and Reset members
	  /// unconfigured.
	  /// </summary>
	  public DaqTask.GetExportedAdvCmpltEventPulseWidthDelegate GetExportedAdvCmpltEventPulseWidth { get; set; }
	  /// <summary>
	  /// An explicit interface implementation, so it is reachable only through an IDaqTask
	  /// reference; code holding a DaqTask must cast before calling it.
	  /// </summary>
	  void IDaqTask.GetExportedAdvCmpltEventPulseWidth(out double data)
	  {
	    // An out parameter must be assigned on every path before the method returns, so it is set
	    // to 0.0 first; with no delegate the caller receives exactly this value.
	    data = default(double);
	    // Skipping the call when the property is null is what turns an unconfigured member into a
	    // no-op instead of a NullReferenceException.
	    if (GetExportedAdvCmpltEventPulseWidth != null)
	    {
	      // This invokes the delegate stored in the property, not this method: explicit interface
	      // members are not callable by name on the class, so the call cannot recurse. Whatever
	      // the delegate writes replaces the default; a delegate writing 2.5 makes the caller see
	      // 2.5.
	      this.GetExportedAdvCmpltEventPulseWidth(out data);
	    }
	  }
	  /// <summary>
	  /// Assigning a delegate here lets a test capture or check the value handed to the setter;
	  /// without one, nothing records the call.
	  /// </summary>
	  public DaqTask.SetExportedAdvCmpltEventPulseWidthDelegate SetExportedAdvCmpltEventPulseWidth { get; set; }
	  void IDaqTask.SetExportedAdvCmpltEventPulseWidth(double data)
	  {
	    // With no delegate the incoming value is simply discarded, so a later Get still yields the
	    // Get delegate's result or 0.0.
	    if (SetExportedAdvCmpltEventPulseWidth != null)
	    {
	      // The argument is passed through unchanged, and any exception the delegate throws
	      // propagates to the caller of the interface method.
	      this.SetExportedAdvCmpltEventPulseWidth(data);
	    }
	  }
	  public DaqTask.ResetExportedAdvCmpltEventPulseWidthDelegate ResetExportedAdvCmpltEventPulseWidth { get; set; }
	  /// <summary>
	  /// Reset takes no arguments and returns nothing, so the null check alone decides between
	  /// running the test's delegate and doing nothing.
	  /// </summary>
	  void IDaqTask.ResetExportedAdvCmpltEventPulseWidth()
	  {
	    if (ResetExportedAdvCmpltEventPulseWidth != null)
	    {
	      this.ResetExportedAdvCmpltEventPulseWidth();
	    }
	  }
	  /// <summary>
	  /// Terminal-name members use string data but follow the same assign-default, check, forward
	  /// pattern as the numeric ones.
	  /// </summary>
	  public DaqTask.GetExportedAIHoldCmpltEventOutputTermDelegate GetExportedAIHoldCmpltEventOutputTerm { get; set; }
	  void IDaqTask.GetExportedAIHoldCmpltEventOutputTerm(out string data)
	  {
	    // default(string) is null rather than an empty string, so callers of an unconfigured
	    // double receive null for the terminal name.
	    data = default(string);
	    if (GetExportedAIHoldCmpltEventOutputTerm != null)
	    {
	      // The delegate may write null or any string; whatever it assigns is returned to the
	      // caller as is.
	      this.GetExportedAIHoldCmpltEventOutputTerm(out data);
	    }
	  }
	  public DaqTask.SetExportedAIHoldCmpltEventOutputTermDelegate SetExportedAIHoldCmpltEventOutputTerm { get; set; }
	  /// <summary>
	  /// A null or empty terminal name is forwarded to the delegate unchanged; no check is made
	  /// here.
	  /// </summary>
	  void IDaqTask.SetExportedAIHoldCmpltEventOutputTerm(string data)
	  {
	    if (SetExportedAIHoldCmpltEventOutputTerm != null)
	    {
	      this.SetExportedAIHoldCmpltEventOutputTerm(data);
	    }
	  }
	  /// <summary>
	  /// Reset for this terminal only runs test-supplied code; it does not clear any value a setter
	  /// delegate may have stored.
	  /// </summary>
	  public DaqTask.ResetExportedAIHoldCmpltEventOutputTermDelegate ResetExportedAIHoldCmpltEventOutputTerm { get; set; }
	  void IDaqTask.ResetExportedAIHoldCmpltEventOutputTerm()
	  {
	    if (ResetExportedAIHoldCmpltEventOutputTerm != null)
	    {
	      this.ResetExportedAIHoldCmpltEventOutputTerm();
	    }
	  }
	  /// <summary>
	  /// Polarity getters return default(Polarity2) when unassigned, which is zero-initialized for
	  /// a value type or null for a reference type.
	  /// </summary>
	  public DaqTask.GetExportedAIHoldCmpltEventPulsePolarityDelegate GetExportedAIHoldCmpltEventPulsePolarity { get; set; }
	  void IDaqTask.GetExportedAIHoldCmpltEventPulsePolarity(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    // Assigning the default first keeps the method valid even though the delegate is optional.
	    data = default(NationalInstruments.DAQmx.Api.Internal.Polarity2);
	    if (GetExportedAIHoldCmpltEventPulsePolarity != null)
	    {
	      // A delegate can write any Polarity2 value, including one outside its named members if
	      // it is an enum; nothing here validates it.
	      this.GetExportedAIHoldCmpltEventPulsePolarity(out data);
	    }
	  }
	  public DaqTask.SetExportedAIHoldCmpltEventPulsePolarityDelegate SetExportedAIHoldCmpltEventPulsePolarity { get; set; }
	  /// <summary>
	  /// The setter mirrors the getter's null check, so an unconfigured double accepts any polarity
	  /// silently.
	  /// </summary>
	  void IDaqTask.SetExportedAIHoldCmpltEventPulsePolarity(NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    if (SetExportedAIHoldCmpltEventPulsePolarity != null)
	    {
	      this.SetExportedAIHoldCmpltEventPulsePolarity(data);
	    }
	  }
	  public DaqTask.ResetExportedAIHoldCmpltEventPulsePolarityDelegate ResetExportedAIHoldCmpltEventPulsePolarity { get; set; }
	  /// <summary>
	  /// As with every Reset here, the call is forwarded only if a delegate has been assigned.
	  /// </summary>
	  void IDaqTask.ResetExportedAIHoldCmpltEventPulsePolarity()
	  {
	    if (ResetExportedAIHoldCmpltEventPulsePolarity != null)
	    {
	      this.ResetExportedAIHoldCmpltEventPulsePolarity();
	    }
	  }
	  /// <summary>
	  /// The change-detection terminal triplet: getter, setter and reset are configured through
	  /// three independent properties.
	  /// </summary>
	  public DaqTask.GetExportedChangeDetectEventOutputTermDelegate GetExportedChangeDetectEventOutputTerm { get; set; }
	  void IDaqTask.GetExportedChangeDetectEventOutputTerm(out string data)
	  {
	    // Returns null for the terminal name unless the delegate supplies one.
	    data = default(string);
	    if (GetExportedChangeDetectEventOutputTerm != null)
	    {
	      this.GetExportedChangeDetectEventOutputTerm(out data);
	    }
	  }
	  public DaqTask.SetExportedChangeDetectEventOutputTermDelegate SetExportedChangeDetectEventOutputTerm { get; set; }
	  /// <summary>
	  /// Forwards the terminal string to the delegate, if any, without copying or altering it.
	  /// </summary>
	  void IDaqTask.SetExportedChangeDetectEventOutputTerm(string data)
	  {
	    if (SetExportedChangeDetectEventOutputTerm != null)
	    {
	      this.SetExportedChangeDetectEventOutputTerm(data);
	    }
	  }
	  public DaqTask.ResetExportedChangeDetectEventOutputTermDelegate ResetExportedChangeDetectEventOutputTerm { get; set; }
	  /// <summary>
	  /// No delegate means no effect; calling Reset never throws on its own.
	  /// </summary>
	  void IDaqTask.ResetExportedChangeDetectEventOutputTerm()
	  {
	    if (ResetExportedChangeDetectEventOutputTerm != null)
	    {
	      this.ResetExportedChangeDetectEventOutputTerm();
	    }
	  }
	  public DaqTask.GetExportedChangeDetectEventPulsePolarityDelegate GetExportedChangeDetectEventPulsePolarity { get; set; }
	  /// <summary>
	  /// Same default-then-overwrite shape as the other Polarity2 getters.
	  /// </summary>
	  void IDaqTask.GetExportedChangeDetectEventPulsePolarity(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    data = default(NationalInstruments.DAQmx.Api.Internal.Polarity2);
	    if (GetExportedChangeDetectEventPulsePolarity != null)
	    {
	      this.GetExportedChangeDetectEventPulsePolarity(out data);
	    }
	  }
	  public DaqTask.SetExportedChangeDetectEventPulsePolarityDelegate SetExportedChangeDetectEventPulsePolarity { get; set; }
	  /// <summary>
	  /// Setting the polarity here does not influence the matching getter; each member consults
	  /// only its own delegate.
	  /// </summary>
	  void IDaqTask.SetExportedChangeDetectEventPulsePolarity(NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    if (SetExportedChangeDetectEventPulsePolarity != null)
	    {
	      this.SetExportedChangeDetectEventPulsePolarity(data);
	    }
	  }
	  public DaqTask.ResetExportedChangeDetectEventPulsePolarityDelegate ResetExportedChangeDetectEventPulsePolarity { get; set; }
	  void IDaqTask.ResetExportedChangeDetectEventPulsePolarity()
	  {
	    if (ResetExportedChangeDetectEventPulsePolarity != null)
	    {
	      this.ResetExportedChangeDetectEventPulsePolarity();
	    }
	  }
	  /// <summary>
	  /// Counter output terminal members use string data like the other OutputTerm triplets.
	  /// </summary>
	  public DaqTask.GetExportedCtrOutEventOutputTermDelegate GetExportedCtrOutEventOutputTerm { get; set; }
	  void IDaqTask.GetExportedCtrOutEventOutputTerm(out string data)
	  {
	    // Null is what callers see when no getter delegate has been assigned.
	    data = default(string);
	    if (GetExportedCtrOutEventOutputTerm != null)
	    {
	      this.GetExportedCtrOutEventOutputTerm(out data);
	    }
	  }
	  public DaqTask.SetExportedCtrOutEventOutputTermDelegate SetExportedCtrOutEventOutputTerm { get; set; }
	  /// <summary>
	  /// The delegate receives the exact string passed in.
	  /// </summary>
	  void IDaqTask.SetExportedCtrOutEventOutputTerm(string data)
	  {
	    if (SetExportedCtrOutEventOutputTerm != null)
	    {
	      this.SetExportedCtrOutEventOutputTerm(data);
	    }
	  }
	  public DaqTask.ResetExportedCtrOutEventOutputTermDelegate ResetExportedCtrOutEventOutputTerm { get; set; }
	  void IDaqTask.ResetExportedCtrOutEventOutputTerm()
	  {
	    if (ResetExportedCtrOutEventOutputTerm != null)
	    {
	      this.ResetExportedCtrOutEventOutputTerm();
	    }
	  }
	  /// <summary>
	  /// Behaviour getters use ExportActions2; when unassigned the caller gets
	  /// default(ExportActions2).
	  /// </summary>
	  public DaqTask.GetExportedCtrOutEventOutputBehaviorDelegate GetExportedCtrOutEventOutputBehavior { get; set; }
	  void IDaqTask.GetExportedCtrOutEventOutputBehavior(out NationalInstruments.DAQmx.Api.Internal.ExportActions2 data)
	  {
	    // The out value must be assigned before any path returns, hence the default even when a
	    // delegate will overwrite it.
	    data = default(NationalInstruments.DAQmx.Api.Internal.ExportActions2);
	    if (GetExportedCtrOutEventOutputBehavior != null)
	    {
	      // The delegate's written value wins over the default.
	      this.GetExportedCtrOutEventOutputBehavior(out data);
	    }
	  }
	  public DaqTask.SetExportedCtrOutEventOutputBehaviorDelegate SetExportedCtrOutEventOutputBehavior { get; set; }
	  /// <summary>
	  /// Without a delegate the chosen behaviour is dropped, so a test that needs to assert on it
	  /// must assign one.
	  /// </summary>
	  void IDaqTask.SetExportedCtrOutEventOutputBehavior(NationalInstruments.DAQmx.Api.Internal.ExportActions2 data)
	  {
	    if (SetExportedCtrOutEventOutputBehavior != null)
	    {
	      this.SetExportedCtrOutEventOutputBehavior(data);
	    }
	  }
	  public DaqTask.ResetExportedCtrOutEventOutputBehaviorDelegate ResetExportedCtrOutEventOutputBehavior { get; set; }
	  void IDaqTask.ResetExportedCtrOutEventOutputBehavior()
	  {
	    if (ResetExportedCtrOutEventOutputBehavior != null)
	    {
	      this.ResetExportedCtrOutEventOutputBehavior();
	    }
	  }
	  /// <summary>
	  /// Counter output pulse polarity follows the Polarity2 pattern shared with the other event
	  /// polarity members.
	  /// </summary>
	  public DaqTask.GetExportedCtrOutEventPulsePolarityDelegate GetExportedCtrOutEventPulsePolarity { get; set; }
	  void IDaqTask.GetExportedCtrOutEventPulsePolarity(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    data = default(NationalInstruments.DAQmx.Api.Internal.Polarity2);
	    if (GetExportedCtrOutEventPulsePolarity != null)
	    {
	      this.GetExportedCtrOutEventPulsePolarity(out data);
	    }
	  }
	  public DaqTask.SetExportedCtrOutEventPulsePolarityDelegate SetExportedCtrOutEventPulsePolarity { get; set; }
	  /// <summary>
	  /// Forwarded unchanged; there is no range or member check on the enum value.
	  /// </summary>
	  void IDaqTask.SetExportedCtrOutEventPulsePolarity(NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    if (SetExportedCtrOutEventPulsePolarity != null)
	    {
	      this.SetExportedCtrOutEventPulsePolarity(data);
	    }
	  }
	  public DaqTask.ResetExportedCtrOutEventPulsePolarityDelegate ResetExportedCtrOutEventPulsePolarity { get; set; }
	  void IDaqTask.ResetExportedCtrOutEventPulsePolarity()
	  {
	    if (ResetExportedCtrOutEventPulsePolarity != null)
	    {
	      this.ResetExportedCtrOutEventPulsePolarity();
	    }
	  }
	  /// <summary>
	  /// Idle-state members use the Level1 type; unassigned getters report default(Level1).
	  /// </summary>
	  public DaqTask.GetExportedCtrOutEventToggleIdleStateDelegate GetExportedCtrOutEventToggleIdleState { get; set; }
	  void IDaqTask.GetExportedCtrOutEventToggleIdleState(out NationalInstruments.DAQmx.Api.Internal.Level1 data)
	  {
	    // Zero-initialized or null depending on whether Level1 is a value or reference type.
	    data = default(NationalInstruments.DAQmx.Api.Internal.Level1);
	    if (GetExportedCtrOutEventToggleIdleState != null)
	    {
	      this.GetExportedCtrOutEventToggleIdleState(out data);
	    }
	  }
	  public DaqTask.SetExportedCtrOutEventToggleIdleStateDelegate SetExportedCtrOutEventToggleIdleState { get; set; }
	  /// <summary>
	  /// Accepts any Level1 value and passes it straight to the delegate when one is set.
	  /// </summary>
	  void IDaqTask.SetExportedCtrOutEventToggleIdleState(NationalInstruments.DAQmx.Api.Internal.Level1 data)
	  {
	    if (SetExportedCtrOutEventToggleIdleState != null)
	    {
	      this.SetExportedCtrOutEventToggleIdleState(data);
	    }
	  }
	  public DaqTask.ResetExportedCtrOutEventToggleIdleStateDelegate ResetExportedCtrOutEventToggleIdleState { get; set; }
	  /// <summary>
	  /// Reset forwards only when configured, like the other members.
	  /// </summary>
	  void IDaqTask.ResetExportedCtrOutEventToggleIdleState()
	  {
	    if (ResetExportedCtrOutEventToggleIdleState != null)
	    {
	      this.ResetExportedCtrOutEventToggleIdleState();
	    }
	  }
	  /// <summary>
	  /// Handshake event terminal: string data, null by default.
	  /// </summary>
	  public DaqTask.GetExportedHshkEventOutputTermDelegate GetExportedHshkEventOutputTerm { get; set; }
	  void IDaqTask.GetExportedHshkEventOutputTerm(out string data)
	  {
	    data = default(string);
	    if (GetExportedHshkEventOutputTerm != null)
	    {
	      this.GetExportedHshkEventOutputTerm(out data);
	    }
	  }
	  public DaqTask.SetExportedHshkEventOutputTermDelegate SetExportedHshkEventOutputTerm { get; set; }
	  /// <summary>
	  /// The setter neither trims nor validates the terminal name.
	  /// </summary>
	  void IDaqTask.SetExportedHshkEventOutputTerm(string data)
	  {
	    if (SetExportedHshkEventOutputTerm != null)
	    {
	      this.SetExportedHshkEventOutputTerm(data);
	    }
	  }
	  public DaqTask.ResetExportedHshkEventOutputTermDelegate ResetExportedHshkEventOutputTerm { get; set; }
	  void IDaqTask.ResetExportedHshkEventOutputTerm()
	  {
	    if (ResetExportedHshkEventOutputTerm != null)
	    {
	      this.ResetExportedHshkEventOutputTerm();
	    }
	  }
	  /// <summary>
	  /// Handshake behaviour uses ExportActions5, a different type from the counter output's
	  /// ExportActions2, so the delegate types are not interchangeable.
	  /// </summary>
	  public DaqTask.GetExportedHshkEventOutputBehaviorDelegate GetExportedHshkEventOutputBehavior { get; set; }
	  void IDaqTask.GetExportedHshkEventOutputBehavior(out NationalInstruments.DAQmx.Api.Internal.ExportActions5 data)
	  {
	    // Unconfigured callers receive default(ExportActions5).
	    data = default(NationalInstruments.DAQmx.Api.Internal.ExportActions5);
	    if (GetExportedHshkEventOutputBehavior != null)
	    {
	      this.GetExportedHshkEventOutputBehavior(out data);
	    }
	  }
	  public DaqTask.SetExportedHshkEventOutputBehaviorDelegate SetExportedHshkEventOutputBehavior { get; set; }
	  /// <summary>
	  /// Discards the value when no delegate is assigned.
	  /// </summary>
	  void IDaqTask.SetExportedHshkEventOutputBehavior(NationalInstruments.DAQmx.Api.Internal.ExportActions5 data)
	  {
	    if (SetExportedHshkEventOutputBehavior != null)
	    {
	      this.SetExportedHshkEventOutputBehavior(data);
	    }
	  }
	  public DaqTask.ResetExportedHshkEventOutputBehaviorDelegate ResetExportedHshkEventOutputBehavior { get; set; }
	  void IDaqTask.ResetExportedHshkEventOutputBehavior()
	  {
	    if (ResetExportedHshkEventOutputBehavior != null)
	    {
	      this.ResetExportedHshkEventOutputBehavior();
	    }
	  }
	  /// <summary>
	  /// A double-valued delay; the unassigned getter reports 0.0.
	  /// </summary>
	  public DaqTask.GetExportedHshkEventDelayDelegate GetExportedHshkEventDelay { get; set; }
	  void IDaqTask.GetExportedHshkEventDelay(out double data)
	  {
	    // 0.0 is the value a test observes if it forgets to assign the getter delegate.
	    data = default(double);
	    if (GetExportedHshkEventDelay != null)
	    {
	      this.GetExportedHshkEventDelay(out data);
	    }
	  }
	  public DaqTask.SetExportedHshkEventDelayDelegate SetExportedHshkEventDelay { get; set; }
	  /// <summary>
	  /// Negative, NaN or infinite delays are passed through without checks.
	  /// </summary>
	  void IDaqTask.SetExportedHshkEventDelay(double data)
	  {
	    if (SetExportedHshkEventDelay != null)
	    {
	      this.SetExportedHshkEventDelay(data);
	    }
	  }
	  public DaqTask.ResetExportedHshkEventDelayDelegate ResetExportedHshkEventDelay { get; set; }
	  void IDaqTask.ResetExportedHshkEventDelay()
	  {
	    if (ResetExportedHshkEventDelay != null)
	    {
	      this.ResetExportedHshkEventDelay();
	    }
	  }
	  /// <summary>
	  /// Interlocked asserted level uses Level1, like the counter output idle state.
	  /// </summary>
	  public DaqTask.GetExportedHshkEventInterlockedAssertedLvlDelegate GetExportedHshkEventInterlockedAssertedLvl { get; set; }
	  void IDaqTask.GetExportedHshkEventInterlockedAssertedLvl(out NationalInstruments.DAQmx.Api.Internal.Level1 data)
	  {
	    // Default is assigned first so the out parameter is definitely set.
	    data = default(NationalInstruments.DAQmx.Api.Internal.Level1);
	    if (GetExportedHshkEventInterlockedAssertedLvl != null)
	    {
	      this.GetExportedHshkEventInterlockedAssertedLvl(out data);
	    }
	  }
	  public DaqTask.SetExportedHshkEventInterlockedAssertedLvlDelegate SetExportedHshkEventInterlockedAssertedLvl { get; set; }
	  void IDaqTask.SetExportedHshkEventInterlockedAssertedLvl(NationalInstruments.DAQmx.Api.Internal.Level1 data)
	  {
	    if (SetExportedHshkEventInterlockedAssertedLvl != null)
	    {
	      this.SetExportedHshkEventInterlockedAssertedLvl(data);
	    }
	  }
	  public DaqTask.ResetExportedHshkEventInterlockedAssertedLvlDelegate ResetExportedHshkEventInterlockedAssertedLvl { get; set; }
	  void IDaqTask.ResetExportedHshkEventInterlockedAssertedLvl()
	  {
	    if (ResetExportedHshkEventInterlockedAssertedLvl != null)
	    {
	      this.ResetExportedHshkEventInterlockedAssertedLvl();
	    }
	  }
	  /// <summary>
	  /// This attribute is carried as an int; an unassigned getter reports 0.
	  /// </summary>
	  public DaqTask.GetExportedHshkEventInterlockedAssertOnStartDelegate GetExportedHshkEventInterlockedAssertOnStart { get; set; }
	  void IDaqTask.GetExportedHshkEventInterlockedAssertOnStart(out int data)
	  {
	    // default(int) is 0.
	    data = default(int);
	    if (GetExportedHshkEventInterlockedAssertOnStart != null)
	    {
	      // Any int the delegate writes, including negatives, is returned unchanged.
	      this.GetExportedHshkEventInterlockedAssertOnStart(out data);
	    }
	  }
	  public DaqTask.SetExportedHshkEventInterlockedAssertOnStartDelegate SetExportedHshkEventInterlockedAssertOnStart { get; set; }
	  /// <summary>
	  /// The int is forwarded without interpretation; nonzero and zero both reach the delegate as
	  /// given.
	  /// </summary>
	  void IDaqTask.SetExportedHshkEventInterlockedAssertOnStart(int data)
	  {
	    if (SetExportedHshkEventInterlockedAssertOnStart != null)
	    {
	      this.SetExportedHshkEventInterlockedAssertOnStart(data);
	    }
	  }
	  public DaqTask.ResetExportedHshkEventInterlockedAssertOnStartDelegate ResetExportedHshkEventInterlockedAssertOnStart { get; set; }
	  void IDaqTask.ResetExportedHshkEventInterlockedAssertOnStart()
	  {
	    if (ResetExportedHshkEventInterlockedAssertOnStart != null)
	    {
	      this.ResetExportedHshkEventInterlockedAssertOnStart();
	    }
	  }
	  /// <summary>
	  /// Interlocked deassert delay is a double; unassigned it reads as 0.0.
	  /// </summary>
	  public DaqTask.GetExportedHshkEventInterlockedDeassertDelayDelegate GetExportedHshkEventInterlockedDeassertDelay { get; set; }
	  void IDaqTask.GetExportedHshkEventInterlockedDeassertDelay(out double data)
	  {
	    data = default(double);
	    if (GetExportedHshkEventInterlockedDeassertDelay != null)
	    {
	      this.GetExportedHshkEventInterlockedDeassertDelay(out data);
	    }
	  }
	  public DaqTask.SetExportedHshkEventInterlockedDeassertDelayDelegate SetExportedHshkEventInterlockedDeassertDelay { get; set; }
	  /// <summary>
	  /// Forwards the delay to the delegate when present, otherwise ignores it.
	  /// </summary>
	  void IDaqTask.SetExportedHshkEventInterlockedDeassertDelay(double data)
	  {
	    if (SetExportedHshkEventInterlockedDeassertDelay != null)
	    {
	      this.SetExportedHshkEventInterlockedDeassertDelay(data);
	    }
	  }
	  public DaqTask.ResetExportedHshkEventInterlockedDeassertDelayDelegate ResetExportedHshkEventInterlockedDeassertDelay { get; set; }
	  void IDaqTask.ResetExportedHshkEventInterlockedDeassertDelay()
	  {
	    if (ResetExportedHshkEventInterlockedDeassertDelay != null)
	    {
	      this.ResetExportedHshkEventInterlockedDeassertDelay();
	    }
	  }
	  /// <summary>
	  /// Handshake pulse polarity uses Polarity2 like the other pulse polarity members.
	  /// </summary>
	  public DaqTask.GetExportedHshkEventPulsePolarityDelegate GetExportedHshkEventPulsePolarity { get; set; }
	  void IDaqTask.GetExportedHshkEventPulsePolarity(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    data = default(NationalInstruments.DAQmx.Api.Internal.Polarity2);
	    if (GetExportedHshkEventPulsePolarity != null)
	    {
	      this.GetExportedHshkEventPulsePolarity(out data);
	    }
	  }
	  public DaqTask.SetExportedHshkEventPulsePolarityDelegate SetExportedHshkEventPulsePolarity { get; set; }
	  /// <summary>
	  /// Forwarded unchanged to the delegate when present.
	  /// </summary>
	  void IDaqTask.SetExportedHshkEventPulsePolarity(NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    if (SetExportedHshkEventPulsePolarity != null)
	    {
	      this.SetExportedHshkEventPulsePolarity(data);
	    }
	  }
	  public DaqTask.ResetExportedHshkEventPulsePolarityDelegate ResetExportedHshkEventPulsePolarity { get; set; }
	  void IDaqTask.ResetExportedHshkEventPulsePolarity()
	  {
	    if (ResetExportedHshkEventPulsePolarity != null)
	    {
	      this.ResetExportedHshkEventPulsePolarity();
	    }
	  }
	  /// <summary>
	  /// Handshake pulse width, a double, defaulting to 0.0 when unconfigured.
	  /// </summary>
	  public DaqTask.GetExportedHshkEventPulseWidthDelegate GetExportedHshkEventPulseWidth { get; set; }
	  void IDaqTask.GetExportedHshkEventPulseWidth(out double data)
	  {
	    data = default(double);
	    if (GetExportedHshkEventPulseWidth != null)
	    {
	      this.GetExportedHshkEventPulseWidth(out data);
	    }
	  }
	  public DaqTask.SetExportedHshkEventPulseWidthDelegate SetExportedHshkEventPulseWidth { get; set; }
	  /// <summary>
	  /// Like every setter here, it stores nothing; the value lives only in whatever the test's
	  /// delegate does with it.
	  /// </summary>
	  void IDaqTask.SetExportedHshkEventPulseWidth(double data)
	  {
	    if (SetExportedHshkEventPulseWidth != null)
	    {
	      this.SetExportedHshkEventPulseWidth(data);
	    }
	  }
	  public DaqTask.ResetExportedHshkEventPulseWidthDelegate ResetExportedHshkEventPulseWidth { get; set; }
	  void IDaqTask.ResetExportedHshkEventPulseWidth()
	  {
	    if (ResetExportedHshkEventPulseWidth != null)
	    {
	      this.ResetExportedHshkEventPulseWidth();
	    }
	  }
	  /// <summary>
	  /// Ready-for-transfer terminal: string data, null by default.
	  /// </summary>
	  public DaqTask.GetExportedRdyForXferEventOutputTermDelegate GetExportedRdyForXferEventOutputTerm { get; set; }
	  void IDaqTask.GetExportedRdyForXferEventOutputTerm(out string data)
	  {
	    data = default(string);
	    if (GetExportedRdyForXferEventOutputTerm != null)
	    {
	      this.GetExportedRdyForXferEventOutputTerm(out data);
	    }
	  }
	  public DaqTask.SetExportedRdyForXferEventOutputTermDelegate SetExportedRdyForXferEventOutputTerm { get; set; }
	  /// <summary>
	  /// Passes the terminal name to the delegate unchanged.
	  /// </summary>
	  void IDaqTask.SetExportedRdyForXferEventOutputTerm(string data)
	  {
	    if (SetExportedRdyForXferEventOutputTerm != null)
	    {
	      this.SetExportedRdyForXferEventOutputTerm(data);
	    }
	  }
	  public DaqTask.ResetExportedRdyForXferEventOutputTermDelegate ResetExportedRdyForXferEventOutputTerm { get; set; }
	  void IDaqTask.ResetExportedRdyForXferEventOutputTerm()
	  {
	    if (ResetExportedRdyForXferEventOutputTerm != null)
	    {
	      this.ResetExportedRdyForXferEventOutputTerm();
	    }
	  }
	  /// <summary>
	  /// The active-level member is typed Polarity2 despite its name; the delegate must match that
	  /// type.
	  /// </summary>
	  public DaqTask.GetExportedRdyForXferEventLvlActiveLvlDelegate GetExportedRdyForXferEventLvlActiveLvl { get; set; }
	  void IDaqTask.GetExportedRdyForXferEventLvlActiveLvl(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    // Callers see default(Polarity2) if no getter delegate is assigned.
	    data = default(NationalInstruments.DAQmx.Api.Internal.Polarity2);
	    if (GetExportedRdyForXferEventLvlActiveLvl != null)
	    {
	      this.GetExportedRdyForXferEventLvlActiveLvl(out data);
	    }
	  }
	  public DaqTask.SetExportedRdyForXferEventLvlActiveLvlDelegate SetExportedRdyForXferEventLvlActiveLvl { get; set; }
	  void IDaqTask.SetExportedRdyForXferEventLvlActiveLvl(NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    if (SetExportedRdyForXferEventLvlActiveLvl != null)
	    {
	      this.SetExportedRdyForXferEventLvlActiveLvl(data);
	    }
	  }
	  public DaqTask.ResetExportedRdyForXferEventLvlActiveLvlDelegate ResetExportedRdyForXferEventLvlActiveLvl { get; set; }
	  void IDaqTask.ResetExportedRdyForXferEventLvlActiveLvl()
	  {
	    if (ResetExportedRdyForXferEventLvlActiveLvl != null)
	    {
	      this.ResetExportedRdyForXferEventLvlActiveLvl();
	    }
	  }
	  /// <summary>
	  /// Deassert condition uses DeassertCondition; unconfigured getters report
	  /// default(DeassertCondition).
	  /// </summary>
	  public DaqTask.GetExportedRdyForXferEventDeassertCondDelegate GetExportedRdyForXferEventDeassertCond { get; set; }
	  void IDaqTask.GetExportedRdyForXferEventDeassertCond(out NationalInstruments.DAQmx.Api.Internal.DeassertCondition data)
	  {
	    // Ensures the out parameter is assigned on the no-delegate path.
	    data = default(NationalInstruments.DAQmx.Api.Internal.DeassertCondition);
	    if (GetExportedRdyForXferEventDeassertCond != null)
	    {
	      this.GetExportedRdyForXferEventDeassertCond(out data);
	    }
	  }
	  public DaqTask.SetExportedRdyForXferEventDeassertCondDelegate SetExportedRdyForXferEventDeassertCond { get; set; }
	  /// <summary>
	  /// Any DeassertCondition value is forwarded without validation.
	  /// </summary>
	  void IDaqTask.SetExportedRdyForXferEventDeassertCond(NationalInstruments.DAQmx.Api.Internal.DeassertCondition data)
	  {
	    if (SetExportedRdyForXferEventDeassertCond != null)
	    {
	      this.SetExportedRdyForXferEventDeassertCond(data);
	    }
	  }
	  public DaqTask.ResetExportedRdyForXferEventDeassertCondDelegate ResetExportedRdyForXferEventDeassertCond { get; set; }
	  void IDaqTask.ResetExportedRdyForXferEventDeassertCond()
	  {
	    if (ResetExportedRdyForXferEventDeassertCond != null)
	    {
	      this.ResetExportedRdyForXferEventDeassertCond();
	    }
	  }
	  /// <summary>
	  /// The custom threshold is a uint, so negative values cannot reach this member at all.
	  /// </summary>
	  public DaqTask.GetExportedRdyForXferEventDeassertCondCustomThresholdDelegate GetExportedRdyForXferEventDeassertCondCustomThreshold { get; set; }
	  void IDaqTask.GetExportedRdyForXferEventDeassertCondCustomThreshold(out uint data)
	  {
	    // default(uint) is 0; a delegate may write any value up to uint.MaxValue and it is
	    // returned unchanged.
	    data = default(uint);
	    if (GetExportedRdyForXferEventDeassertCondCustomThreshold != null)
	    {
	      this.GetExportedRdyForXferEventDeassertCondCustomThreshold(out data);
	    }
	  }
	  public DaqTask.SetExportedRdyForXferEventDeassertCondCustomThresholdDelegate SetExportedRdyForXferEventDeassertCondCustomThreshold { get; set; }
	  /// <summary>
	  /// Forwarded as is; no upper bound is enforced here.
	  /// </summary>
	  void IDaqTask.SetExportedRdyForXferEventDeassertCondCustomThreshold(uint data)
	  {
	    if (SetExportedRdyForXferEventDeassertCondCustomThreshold != null)
	    {
	      this.SetExportedRdyForXferEventDeassertCondCustomThreshold(data);
	    }
	  }
	  public DaqTask.ResetExportedRdyForXferEventDeassertCondCustomThresholdDelegate ResetExportedRdyForXferEventDeassertCondCustomThreshold { get; set; }
	  /// <summary>
	  /// Reset forwards only when a delegate is assigned.
	  /// </summary>
	  void IDaqTask.ResetExportedRdyForXferEventDeassertCondCustomThreshold()
	  {
	    if (ResetExportedRdyForXferEventDeassertCondCustomThreshold != null)
	    {
	      this.ResetExportedRdyForXferEventDeassertCondCustomThreshold();
	    }
	  }
	  /// <summary>
	  /// Data-active terminal: string data, null by default.
	  /// </summary>
	  public DaqTask.GetExportedDataActiveEventOutputTermDelegate GetExportedDataActiveEventOutputTerm { get; set; }
	  void IDaqTask.GetExportedDataActiveEventOutputTerm(out string data)
	  {
	    // Null, not empty, when unconfigured.
	    data = default(string);
	    if (GetExportedDataActiveEventOutputTerm != null)
	    {
	      this.GetExportedDataActiveEventOutputTerm(out data);
	    }
	  }
	  public DaqTask.SetExportedDataActiveEventOutputTermDelegate SetExportedDataActiveEventOutputTerm { get; set; }
	  void IDaqTask.SetExportedDataActiveEventOutputTerm(string data)
	  {
	    if (SetExportedDataActiveEventOutputTerm != null)
	    {
	      this.SetExportedDataActiveEventOutputTerm(data);
	    }
	  }
	  public DaqTask.ResetExportedDataActiveEventOutputTermDelegate ResetExportedDataActiveEventOutputTerm { get; set; }
	  void IDaqTask.ResetExportedDataActiveEventOutputTerm()
	  {
	    if (ResetExportedDataActiveEventOutputTerm != null)
	    {
	      this.ResetExportedDataActiveEventOutputTerm();
	    }
	  }
	  /// <summary>
	  /// Data-active level uses Polarity2, matching the ready-for-transfer and ready-for-start
	  /// level members.
	  /// </summary>
	  public DaqTask.GetExportedDataActiveEventLvlActiveLvlDelegate GetExportedDataActiveEventLvlActiveLvl { get; set; }
	  void IDaqTask.GetExportedDataActiveEventLvlActiveLvl(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    data = default(NationalInstruments.DAQmx.Api.Internal.Polarity2);
	    if (GetExportedDataActiveEventLvlActiveLvl != null)
	    {
	      this.GetExportedDataActiveEventLvlActiveLvl(out data);
	    }
	  }
	  public DaqTask.SetExportedDataActiveEventLvlActiveLvlDelegate SetExportedDataActiveEventLvlActiveLvl { get; set; }
	  /// <summary>
	  /// Forwards the level when configured; ignores it otherwise.
	  /// </summary>
	  void IDaqTask.SetExportedDataActiveEventLvlActiveLvl(NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    if (SetExportedDataActiveEventLvlActiveLvl != null)
	    {
	      this.SetExportedDataActiveEventLvlActiveLvl(data);
	    }
	  }
	  public DaqTask.ResetExportedDataActiveEventLvlActiveLvlDelegate ResetExportedDataActiveEventLvlActiveLvl { get; set; }
	  void IDaqTask.ResetExportedDataActiveEventLvlActiveLvl()
	  {
	    if (ResetExportedDataActiveEventLvlActiveLvl != null)
	    {
	      this.ResetExportedDataActiveEventLvlActiveLvl();
	    }
	  }
	  /// <summary>
	  /// Ready-for-start terminal: same string pattern as the other OutputTerm triplets.
	  /// </summary>
	  public DaqTask.GetExportedRdyForStartEventOutputTermDelegate GetExportedRdyForStartEventOutputTerm { get; set; }
	  void IDaqTask.GetExportedRdyForStartEventOutputTerm(out string data)
	  {
	    // Returns null unless the delegate writes a terminal name.
	    data = default(string);
	    if (GetExportedRdyForStartEventOutputTerm != null)
	    {
	      this.GetExportedRdyForStartEventOutputTerm(out data);
	    }
	  }
	  public DaqTask.SetExportedRdyForStartEventOutputTermDelegate SetExportedRdyForStartEventOutputTerm { get; set; }
	  void IDaqTask.SetExportedRdyForStartEventOutputTerm(string data)
	  {
	    if (SetExportedRdyForStartEventOutputTerm != null)
	    {
	      this.SetExportedRdyForStartEventOutputTerm(data);
	    }
	  }
	  public DaqTask.ResetExportedRdyForStartEventOutputTermDelegate ResetExportedRdyForStartEventOutputTerm { get; set; }
	  void IDaqTask.ResetExportedRdyForStartEventOutputTerm()
	  {
	    if (ResetExportedRdyForStartEventOutputTerm != null)
	    {
	      this.ResetExportedRdyForStartEventOutputTerm();
	    }
	  }
	  /// <summary>
	  /// Ready-for-start level is typed Polarity2; unassigned it reads as default(Polarity2).
	  /// </summary>
	  public DaqTask.GetExportedRdyForStartEventLvlActiveLvlDelegate GetExportedRdyForStartEventLvlActiveLvl { get; set; }
	  void IDaqTask.GetExportedRdyForStartEventLvlActiveLvl(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    data = default(NationalInstruments.DAQmx.Api.Internal.Polarity2);
	    if (GetExportedRdyForStartEventLvlActiveLvl != null)
	    {
	      this.GetExportedRdyForStartEventLvlActiveLvl(out data);
	    }
	  }
	  public DaqTask.SetExportedRdyForStartEventLvlActiveLvlDelegate SetExportedRdyForStartEventLvlActiveLvl { get; set; }
	  /// <summary>
	  /// Passes the level through without checks.
	  /// </summary>
	  void IDaqTask.SetExportedRdyForStartEventLvlActiveLvl(NationalInstruments.DAQmx.Api.Internal.Polarity2 data)
	  {
	    if (SetExportedRdyForStartEventLvlActiveLvl != null)
	    {
	      this.SetExportedRdyForStartEventLvlActiveLvl(data);
	    }
	  }
	  public DaqTask.ResetExportedRdyForStartEventLvlActiveLvlDelegate ResetExportedRdyForStartEventLvlActiveLvl { get; set; }
	  void IDaqTask.ResetExportedRdyForStartEventLvlActiveLvl()
	  {
	    if (ResetExportedRdyForStartEventLvlActiveLvl != null)
	    {
	      this.ResetExportedRdyForStartEventLvlActiveLvl();
	    }
	  }
	  /// <summary>
	  /// Sync pulse terminal: string data, null by default.
	  /// </summary>
	  public DaqTask.GetExportedSyncPulseEventOutputTermDelegate GetExportedSyncPulseEventOutputTerm { get; set; }
	  void IDaqTask.GetExportedSyncPulseEventOutputTerm(out string data)
	  {
	    // Callers see null when no getter delegate is assigned.
	    data = default(string);
	    if (GetExportedSyncPulseEventOutputTerm != null)
	    {
	      this.GetExportedSyncPulseEventOutputTerm(out data);
	    }
	  }
	  public DaqTask.SetExportedSyncPulseEventOutputTermDelegate SetExportedSyncPulseEventOutputTerm { get; set; }
	  /// <summary>
	  /// The string reaches the delegate exactly as the caller passed it.
	  /// </summary>
	  void IDaqTask.SetExportedSyncPulseEventOutputTerm(string data)
	  {
	    if (SetExportedSyncPulseEventOutputTerm != null)
	    {
	      this.SetExportedSyncPulseEventOutputTerm(data);
	    }
	  }
	  public DaqTask.ResetExportedSyncPulseEventOutputTermDelegate ResetExportedSyncPulseEventOutputTerm { get; set; }
	  /// <summary>
	  /// Reset is a no-op unless a delegate has been set.
	  /// </summary>
	  void IDaqTask.ResetExportedSyncPulseEventOutputTerm()
	  {
	    if (ResetExportedSyncPulseEventOutputTerm != null)
	    {
	      this.ResetExportedSyncPulseEventOutputTerm();
	    }
	  }
	  /// <summary>
	  /// Like the other delegate properties, it starts null and is configured by assigning a
	  /// delegate of its nested delegate type.
	  /// </summary>
	  public DaqTask.GetExportedWatchdogExpiredEventOutputTermDelegate GetExportedWatchdogExpiredEventOutputTerm { get; set; }
	}
	#pragma warning restore 1591
} // namespace NationalInstruments.DAQmx.Api.Test.Internal
#pragma warning restore IDE0055
