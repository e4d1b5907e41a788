/*
 * Exposes analog-input channel conditioning settings on the task proxy by relaying each call to
 * the method of the same name on Attributes.Channel. Every Get, Set and Reset method here takes a
 * channel string and passes it, with its value or out parameter, straight to that callee, adding
 * no checks, conversions, caching or locking. Get methods return their result only through the out
 * parameter that the callee assigns; Set methods hand the value on; Reset methods pass just the
 * channel. The proxy holds no state of its own, so any required order between calls comes from the
 * callee, and any exception it raises reaches the caller unchanged.
 */
using NationalInstruments.DAQmx.Api.Internal;

using System;


namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
  internal abstract partial class DaqTaskProxy : IDaqTask
  {
    #region Attributes
    #region Channel Attributes

    #region  ai.Bridge.Units specifics
    /// <summary>
    /// The channel string reaches the callee exactly as given, so null or empty strings are not
    /// rejected at this level; the same holds for every channel parameter in this file.
    /// </summary>
    public void SetAIBridgeUnits( string channel, BridgeUnits data )
    {
      Attributes.Channel.SetAIBridgeUnits( channel, data );
    }

    public void ResetAIBridgeUnits( string channel )
    {
      Attributes.Channel.ResetAIBridgeUnits( channel );
    }
    #endregion

    #region  ai.Bridge.ElectricalUnits specifics
    /// <summary>
    /// The out parameter is passed on as out, so the callee's assignment is what satisfies C#'s
    /// definite-assignment rule for this method; the proxy never writes data itself.
    /// </summary>
    public void GetAIBridgeElectricalUnits( string channel, out BridgeElectricalUnits data )
    {
      Attributes.Channel.GetAIBridgeElectricalUnits( channel, out data );
    }

    /// <summary>
    /// The enum value is relayed unchanged, so an integer cast to BridgeElectricalUnits that names
    /// no defined member still reaches the callee; nothing here calls Enum.IsDefined.
    /// </summary>
    public void SetAIBridgeElectricalUnits( string channel, BridgeElectricalUnits data )
    {
      Attributes.Channel.SetAIBridgeElectricalUnits( channel, data );
    }

    /// <summary>
    /// Reset takes no value, so the setting the channel ends up with is chosen by the callee;
    /// reading it back needs a separate Get call.
    /// </summary>
    public void ResetAIBridgeElectricalUnits( string channel )
    {
      Attributes.Channel.ResetAIBridgeElectricalUnits( channel );
    }
    #endregion

    #region  ai.Bridge.PhysicalUnits specifics
    /// <summary>
    /// Physical units are read and written separately from the electrical units above; the proxy
    /// does not keep the two in step, so each must be set with its own call.
    /// </summary>
    public void GetAIBridgePhysicalUnits( string channel, out BridgePhysicalUnits data )
    {
      Attributes.Channel.GetAIBridgePhysicalUnits( channel, out data );
    }

    public void SetAIBridgePhysicalUnits( string channel, BridgePhysicalUnits data )
    {
      Attributes.Channel.SetAIBridgePhysicalUnits( channel, data );
    }

    public void ResetAIBridgePhysicalUnits( string channel )
    {
      Attributes.Channel.ResetAIBridgePhysicalUnits( channel );
    }
    #endregion

    #region  ai.Bridge.ScaleType specifics
    /// <summary>
    /// Choosing the scale type here and setting the two-point, table or polynomial values below are
    /// independent calls; this class enforces no order between them.
    /// </summary>
    public void GetAIBridgeScaleType( string channel, out ScaleType4 data )
    {
      Attributes.Channel.GetAIBridgeScaleType( channel, out data );
    }

    public void SetAIBridgeScaleType( string channel, ScaleType4 data )
    {
      Attributes.Channel.SetAIBridgeScaleType( channel, data );
    }

    public void ResetAIBridgeScaleType( string channel )
    {
      Attributes.Channel.ResetAIBridgeScaleType( channel );
    }
    #endregion

    #region  ai.Bridge.TwoPointLin.FirstElectricalVal specifics
    /// <summary>
    /// Each of the four two-point values is a separate call, so a caller changing both points makes
    /// four Set calls, and the proxy sends each one as soon as it is made.
    /// </summary>
    public void GetAIBridgeTwoPointLinFirstElectricalVal( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeTwoPointLinFirstElectricalVal( channel, out data );
    }

    /// <summary>
    /// The double is not range-checked here; NaN, infinities and negative values pass straight to
    /// the callee.
    /// </summary>
    public void SetAIBridgeTwoPointLinFirstElectricalVal( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeTwoPointLinFirstElectricalVal( channel, data );
    }

    public void ResetAIBridgeTwoPointLinFirstElectricalVal( string channel )
    {
      Attributes.Channel.ResetAIBridgeTwoPointLinFirstElectricalVal( channel );
    }
    #endregion

    #region  ai.Bridge.TwoPointLin.FirstPhysicalVal specifics
    /// <summary>
    /// The physical and electrical values of the same point travel in different calls, and this
    /// proxy does nothing to pair the first electrical value with the first physical value.
    /// </summary>
    public void GetAIBridgeTwoPointLinFirstPhysicalVal( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeTwoPointLinFirstPhysicalVal( channel, out data );
    }

    public void SetAIBridgeTwoPointLinFirstPhysicalVal( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeTwoPointLinFirstPhysicalVal( channel, data );
    }

    public void ResetAIBridgeTwoPointLinFirstPhysicalVal( string channel )
    {
      Attributes.Channel.ResetAIBridgeTwoPointLinFirstPhysicalVal( channel );
    }
    #endregion

    #region  ai.Bridge.TwoPointLin.SecondElectricalVal specifics
    public void GetAIBridgeTwoPointLinSecondElectricalVal( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeTwoPointLinSecondElectricalVal( channel, out data );
    }

    public void SetAIBridgeTwoPointLinSecondElectricalVal( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeTwoPointLinSecondElectricalVal( channel, data );
    }

    /// <summary>
    /// Resetting one of the four two-point values issues no companion resets for the other three.
    /// </summary>
    public void ResetAIBridgeTwoPointLinSecondElectricalVal( string channel )
    {
      Attributes.Channel.ResetAIBridgeTwoPointLinSecondElectricalVal( channel );
    }
    #endregion

    #region  ai.Bridge.TwoPointLin.SecondPhysicalVal specifics
    public void GetAIBridgeTwoPointLinSecondPhysicalVal( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeTwoPointLinSecondPhysicalVal( channel, out data );
    }

    public void SetAIBridgeTwoPointLinSecondPhysicalVal( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeTwoPointLinSecondPhysicalVal( channel, data );
    }

    public void ResetAIBridgeTwoPointLinSecondPhysicalVal( string channel )
    {
      Attributes.Channel.ResetAIBridgeTwoPointLinSecondPhysicalVal( channel );
    }
    #endregion

    #region  ai.Bridge.Table.ElectricalVals specifics
    /// <summary>
    /// The array returned through data is whatever reference the callee assigns; this method
    /// neither copies it nor checks it for null.
    /// </summary>
    public void GetAIBridgeTableElectricalVals( string channel, out double[] data )
    {
      Attributes.Channel.GetAIBridgeTableElectricalVals( channel, out data );
    }

    /// <summary>
    /// The caller's array reference is passed on without a copy at this level, and a null or empty
    /// array is not rejected here.
    /// </summary>
    public void SetAIBridgeTableElectricalVals( string channel, double[] data )
    {
      Attributes.Channel.SetAIBridgeTableElectricalVals( channel, data );
    }

    public void ResetAIBridgeTableElectricalVals( string channel )
    {
      Attributes.Channel.ResetAIBridgeTableElectricalVals( channel );
    }
    #endregion

    #region  ai.Bridge.Table.PhysicalVals specifics
    public void GetAIBridgeTablePhysicalVals( string channel, out double[] data )
    {
      Attributes.Channel.GetAIBridgeTablePhysicalVals( channel, out data );
    }

    /// <summary>
    /// The electrical and physical tables are set in separate calls and this class never compares
    /// their lengths, so 5 electrical values followed by 4 physical values are both forwarded
    /// without complaint.
    /// </summary>
    public void SetAIBridgeTablePhysicalVals( string channel, double[] data )
    {
      Attributes.Channel.SetAIBridgeTablePhysicalVals( channel, data );
    }

    public void ResetAIBridgeTablePhysicalVals( string channel )
    {
      Attributes.Channel.ResetAIBridgeTablePhysicalVals( channel );
    }
    #endregion

    #region  ai.Bridge.Poly.ForwardCoeff specifics
    /// <summary>
    /// Forward and reverse coefficient arrays are independent calls; nothing here derives one from
    /// the other.
    /// </summary>
    public void GetAIBridgePolyForwardCoeff( string channel, out double[] data )
    {
      Attributes.Channel.GetAIBridgePolyForwardCoeff( channel, out data );
    }

    public void SetAIBridgePolyForwardCoeff( string channel, double[] data )
    {
      Attributes.Channel.SetAIBridgePolyForwardCoeff( channel, data );
    }

    public void ResetAIBridgePolyForwardCoeff( string channel )
    {
      Attributes.Channel.ResetAIBridgePolyForwardCoeff( channel );
    }
    #endregion

    #region  ai.Bridge.Poly.ReverseCoeff specifics
    public void GetAIBridgePolyReverseCoeff( string channel, out double[] data )
    {
      Attributes.Channel.GetAIBridgePolyReverseCoeff( channel, out data );
    }

    public void SetAIBridgePolyReverseCoeff( string channel, double[] data )
    {
      Attributes.Channel.SetAIBridgePolyReverseCoeff( channel, data );
    }

    public void ResetAIBridgePolyReverseCoeff( string channel )
    {
      Attributes.Channel.ResetAIBridgePolyReverseCoeff( channel );
    }
    #endregion

    #region  ai.ChargeUnits specifics
    public void GetAIChargeUnits( string channel, out ChargeUnits data )
    {
      Attributes.Channel.GetAIChargeUnits( channel, out data );
    }

    public void SetAIChargeUnits( string channel, ChargeUnits data )
    {
      Attributes.Channel.SetAIChargeUnits( channel, data );
    }

    public void ResetAIChargeUnits( string channel )
    {
      Attributes.Channel.ResetAIChargeUnits( channel );
    }
    #endregion

    #region  ai.IsTEDS specifics
    /// <summary>
    /// The TEDS flag comes back as an int rather than a bool, and only a Get is exposed, so this
    /// attribute is read-only through the proxy.
    /// </summary>
    public void GetAIIsTEDS( string channel, out int data )
    {
      Attributes.Channel.GetAIIsTEDS( channel, out data );
    }

    #endregion

    #region  ai.TEDS.Units specifics
    /// <summary>
    /// The TEDS units arrive as a string assigned by the callee; this method does not trim, parse
    /// or test it for null or empty.
    /// </summary>
    public void GetAITEDSUnits( string channel, out string data )
    {
      Attributes.Channel.GetAITEDSUnits( channel, out data );
    }

    #endregion

    #region  ai.Coupling specifics
    /// <summary>
    /// Coupling is relayed as its enum value with no cast or validation in either direction.
    /// </summary>
    public void GetAICoupling( string channel, out Coupling1 data )
    {
      Attributes.Channel.GetAICoupling( channel, out data );
    }

    public void SetAICoupling( string channel, Coupling1 data )
    {
      Attributes.Channel.SetAICoupling( channel, data );
    }

    public void ResetAICoupling( string channel )
    {
      Attributes.Channel.ResetAICoupling( channel );
    }
    #endregion

    #region  ai.Impedance specifics
    /// <summary>
    /// The impedance value passes without unit conversion; whatever number the caller supplies, for
    /// example 1000000, is the number the callee receives.
    /// </summary>
    public void GetAIImpedance( string channel, out double data )
    {
      Attributes.Channel.GetAIImpedance( channel, out data );
    }

    public void SetAIImpedance( string channel, double data )
    {
      Attributes.Channel.SetAIImpedance( channel, data );
    }

    public void ResetAIImpedance( string channel )
    {
      Attributes.Channel.ResetAIImpedance( channel );
    }
    #endregion

    #region  ai.TermCfg specifics
    /// <summary>
    /// A terminal configuration the hardware cannot use is not filtered here; since there is no
    /// try/catch, any error the callee raises escapes this method unchanged.
    /// </summary>
    public void GetAITermCfg( string channel, out InputTermCfg data )
    {
      Attributes.Channel.GetAITermCfg( channel, out data );
    }

    public void SetAITermCfg( string channel, InputTermCfg data )
    {
      Attributes.Channel.SetAITermCfg( channel, data );
    }

    public void ResetAITermCfg( string channel )
    {
      Attributes.Channel.ResetAITermCfg( channel );
    }
    #endregion

    #region  ai.InputSrc specifics
    /// <summary>
    /// The input source is a free-form string both ways; no name or path format is checked here.
    /// </summary>
    public void GetAIInputSrc( string channel, out string data )
    {
      Attributes.Channel.GetAIInputSrc( channel, out data );
    }

    public void SetAIInputSrc( string channel, string data )
    {
      Attributes.Channel.SetAIInputSrc( channel, data );
    }

    public void ResetAIInputSrc( string channel )
    {
      Attributes.Channel.ResetAIInputSrc( channel );
    }
    #endregion

    #region  ai.Resistance.Cfg specifics
    /// <summary>
    /// The resistance configuration is an enum setting; changing it does not touch the lead-wire
    /// resistance below, which is set by its own call.
    /// </summary>
    public void GetAIResistanceCfg( string channel, out ResistanceConfiguration data )
    {
      Attributes.Channel.GetAIResistanceCfg( channel, out data );
    }

    public void SetAIResistanceCfg( string channel, ResistanceConfiguration data )
    {
      Attributes.Channel.SetAIResistanceCfg( channel, data );
    }

    public void ResetAIResistanceCfg( string channel )
    {
      Attributes.Channel.ResetAIResistanceCfg( channel );
    }
    #endregion

    #region  ai.Resistance.LeadWireResistance specifics
    /// <summary>
    /// Lead-wire resistance is a double relayed as is; this class does not derive it from the
    /// resistance configuration or any other setting.
    /// </summary>
    public void GetAILeadWireResistance( string channel, out double data )
    {
      Attributes.Channel.GetAILeadWireResistance( channel, out data );
    }

    public void SetAILeadWireResistance( string channel, double data )
    {
      Attributes.Channel.SetAILeadWireResistance( channel, data );
    }

    public void ResetAILeadWireResistance( string channel )
    {
      Attributes.Channel.ResetAILeadWireResistance( channel );
    }
    #endregion

    #region  ai.Bridge.Cfg specifics
    /// <summary>
    /// The bridge configuration is relayed unchanged; the nominal resistance, initial voltage and
    /// initial ratio below are separate attributes that this call does not adjust.
    /// </summary>
    public void GetAIBridgeCfg( string channel, out BridgeConfiguration1 data )
    {
      Attributes.Channel.GetAIBridgeCfg( channel, out data );
    }

    public void SetAIBridgeCfg( string channel, BridgeConfiguration1 data )
    {
      Attributes.Channel.SetAIBridgeCfg( channel, data );
    }

    public void ResetAIBridgeCfg( string channel )
    {
      Attributes.Channel.ResetAIBridgeCfg( channel );
    }
    #endregion

    #region  ai.Bridge.NomResistance specifics
    /// <summary>
    /// Nominal resistance is not checked for zero or negative values here, so 0 reaches the callee
    /// unchanged.
    /// </summary>
    public void GetAIBridgeNomResistance( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeNomResistance( channel, out data );
    }

    public void SetAIBridgeNomResistance( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeNomResistance( channel, data );
    }

    public void ResetAIBridgeNomResistance( string channel )
    {
      Attributes.Channel.ResetAIBridgeNomResistance( channel );
    }
    #endregion

    #region  ai.Bridge.InitialVoltage specifics
    public void GetAIBridgeInitialVoltage( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeInitialVoltage( channel, out data );
    }

    public void SetAIBridgeInitialVoltage( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeInitialVoltage( channel, data );
    }

    public void ResetAIBridgeInitialVoltage( string channel )
    {
      Attributes.Channel.ResetAIBridgeInitialVoltage( channel );
    }
    #endregion

    #region  ai.Bridge.InitialRatio specifics
    /// <summary>
    /// Initial voltage and initial ratio go to different callee methods; setting one does not
    /// compute or update the other in this class.
    /// </summary>
    public void GetAIBridgeInitialRatio( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeInitialRatio( channel, out data );
    }

    public void SetAIBridgeInitialRatio( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeInitialRatio( channel, data );
    }

    public void ResetAIBridgeInitialRatio( string channel )
    {
      Attributes.Channel.ResetAIBridgeInitialRatio( channel );
    }
    #endregion

    #region  ai.Bridge.ShuntCal.Enable specifics
    /// <summary>
    /// The enable flag is an int, so any integer, not only 0 or 1, is forwarded by Set; what other
    /// values mean is decided by the callee.
    /// </summary>
    public void GetAIBridgeShuntCalEnable( string channel, out int data )
    {
      Attributes.Channel.GetAIBridgeShuntCalEnable( channel, out data );
    }

    public void SetAIBridgeShuntCalEnable( string channel, int data )
    {
      Attributes.Channel.SetAIBridgeShuntCalEnable( channel, data );
    }

    public void ResetAIBridgeShuntCalEnable( string channel )
    {
      Attributes.Channel.ResetAIBridgeShuntCalEnable( channel );
    }
    #endregion

    #region  ai.Bridge.ShuntCal.Select specifics
    /// <summary>
    /// The shunt selection is relayed as a ShuntCalSelect value; this proxy does not check that the
    /// A or B resistance attributes below were set first.
    /// </summary>
    public void GetAIBridgeShuntCalSelect(string channel, out ShuntCalSelect data )
    {
      Attributes.Channel.GetAIBridgeShuntCalSelect( channel, out data );
    }

    public void SetAIBridgeShuntCalSelect(string channel, ShuntCalSelect data )
    {
      Attributes.Channel.SetAIBridgeShuntCalSelect( channel, data );
    }

    public void ResetAIBridgeShuntCalSelect( string channel )
    {
      Attributes.Channel.ResetAIBridgeShuntCalSelect( channel );
    }
    #endregion

    #region  ai.Bridge.ShuntCal.ShuntCalASrc specifics
    public void GetAIBridgeShuntCalShuntCalASrc( string channel, out BridgeShuntCalSource data )
    {
      Attributes.Channel.GetAIBridgeShuntCalShuntCalASrc( channel, out data );
    }

    public void SetAIBridgeShuntCalShuntCalASrc( string channel, BridgeShuntCalSource data )
    {
      Attributes.Channel.SetAIBridgeShuntCalShuntCalASrc( channel, data );
    }

    public void ResetAIBridgeShuntCalShuntCalASrc( string channel )
    {
      Attributes.Channel.ResetAIBridgeShuntCalShuntCalASrc( channel );
    }
    #endregion

    #region  ai.Bridge.ShuntCal.GainAdjust specifics
    /// <summary>
    /// The proxy does not compute the gain adjustment from the shunt resistances; it only relays
    /// whatever double the caller supplies or the callee returns.
    /// </summary>
    public void GetAIBridgeShuntCalGainAdjust( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeShuntCalGainAdjust( channel, out data );
    }

    public void SetAIBridgeShuntCalGainAdjust( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeShuntCalGainAdjust( channel, data );
    }

    public void ResetAIBridgeShuntCalGainAdjust( string channel )
    {
      Attributes.Channel.ResetAIBridgeShuntCalGainAdjust( channel );
    }
    #endregion

    #region  ai.Bridge.ShuntCal.ShuntCalAResistance specifics
    public void GetAIBridgeShuntCalShuntCalAResistance( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeShuntCalShuntCalAResistance( channel, out data );
    }

    public void SetAIBridgeShuntCalShuntCalAResistance( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeShuntCalShuntCalAResistance( channel, data );
    }

    public void ResetAIBridgeShuntCalShuntCalAResistance( string channel )
    {
      Attributes.Channel.ResetAIBridgeShuntCalShuntCalAResistance( channel );
    }
    #endregion

    #region  ai.Bridge.ShuntCal.ShuntCalAActualResistance specifics
    /// <summary>
    /// Nominal and actual A-side resistances are two separate attributes; setting the actual value
    /// does not overwrite the nominal one in this class.
    /// </summary>
    public void GetAIBridgeShuntCalShuntCalAActualResistance( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeShuntCalShuntCalAActualResistance( channel, out data );
    }

    public void SetAIBridgeShuntCalShuntCalAActualResistance( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeShuntCalShuntCalAActualResistance( channel, data );
    }

    public void ResetAIBridgeShuntCalShuntCalAActualResistance( string channel )
    {
      Attributes.Channel.ResetAIBridgeShuntCalShuntCalAActualResistance( channel );
    }
    #endregion

    #region  ai.Bridge.ShuntCal.ShuntCalBResistance specifics
    /// <summary>
    /// The B-side resistances keep the same split between nominal and actual values as the A side,
    /// each with its own independent Set and Reset.
    /// </summary>
    public void GetAIBridgeShuntCalShuntCalBResistance( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeShuntCalShuntCalBResistance( channel, out data );
    }

    public void SetAIBridgeShuntCalShuntCalBResistance( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeShuntCalShuntCalBResistance( channel, data );
    }

    public void ResetAIBridgeShuntCalShuntCalBResistance( string channel )
    {
      Attributes.Channel.ResetAIBridgeShuntCalShuntCalBResistance( channel );
    }
    #endregion

    #region  ai.Bridge.ShuntCal.ShuntCalBActualResistance specifics
    public void GetAIBridgeShuntCalShuntCalBActualResistance( string channel, out double data )
    {
      Attributes.Channel.GetAIBridgeShuntCalShuntCalBActualResistance( channel, out data );
    }

    public void SetAIBridgeShuntCalShuntCalBActualResistance( string channel, double data )
    {
      Attributes.Channel.SetAIBridgeShuntCalShuntCalBActualResistance( channel, data );
    }

    public void ResetAIBridgeShuntCalShuntCalBActualResistance( string channel )
    {
      Attributes.Channel.ResetAIBridgeShuntCalShuntCalBActualResistance( channel );
    }
    #endregion

    #region  ai.Bridge.Balance.CoarsePot specifics
    /// <summary>
    /// The coarse potentiometer position is an int and is not range-checked here; negative values
    /// are forwarded.
    /// </summary>
    public void GetAIBridgeBalanceCoarsePot( string channel, out int data )
    {
      Attributes.Channel.GetAIBridgeBalanceCoarsePot( channel, out data );
    }

    public void SetAIBridgeBalanceCoarsePot( string channel, int data )
    {
      Attributes.Channel.SetAIBridgeBalanceCoarsePot( channel, data );
    }

    public void ResetAIBridgeBalanceCoarsePot( string channel )
    {
      Attributes.Channel.ResetAIBridgeBalanceCoarsePot( channel );
    }
    #endregion

    #region  ai.Bridge.Balance.FinePot specifics
    /// <summary>
    /// Fine and coarse potentiometer settings are relayed separately, so balancing with both takes
    /// two Set calls in whatever order the caller chooses.
    /// </summary>
    public void GetAIBridgeBalanceFinePot( string channel, out int data )
    {
      Attributes.Channel.GetAIBridgeBalanceFinePot( channel, out data );
    }

    public void SetAIBridgeBalanceFinePot( string channel, int data )
    {
      Attributes.Channel.SetAIBridgeBalanceFinePot( channel, data );
    }

    public void ResetAIBridgeBalanceFinePot( string channel )
    {
      Attributes.Channel.ResetAIBridgeBalanceFinePot( channel );
    }
    #endregion

    #region  ai.CurrentShunt.Loc specifics
    /// <summary>
    /// Choosing a shunt location does not set the shunt resistance below, which needs its own call.
    /// </summary>
    public void GetAICurrentShuntLoc( string channel, out CurrentShuntResistorLocation1 data )
    {
      Attributes.Channel.GetAICurrentShuntLoc( channel, out data );
    }

    public void SetAICurrentShuntLoc( string channel, CurrentShuntResistorLocation1 data )
    {
      Attributes.Channel.SetAICurrentShuntLoc( channel, data );
    }

    public void ResetAICurrentShuntLoc( string channel )
    {
      Attributes.Channel.ResetAICurrentShuntLoc( channel );
    }
    #endregion

    #region  ai.CurrentShunt.Resistance specifics
    public void GetAICurrentShuntResistance( string channel, out double data )
    {
      Attributes.Channel.GetAICurrentShuntResistance( channel, out data );
    }

    public void SetAICurrentShuntResistance( string channel, double data )
    {
      Attributes.Channel.SetAICurrentShuntResistance( channel, data );
    }

    public void ResetAICurrentShuntResistance( string channel )
    {
      Attributes.Channel.ResetAICurrentShuntResistance( channel );
    }
    #endregion

    #region  ai.Excit.Sense specifics
    /// <summary>
    /// Excitation sense shares nothing with the source, value and mode settings that follow; each
    /// is forwarded in isolation.
    /// </summary>
    public void GetAIExcitSense( string channel, out Sense data )
    {
      Attributes.Channel.GetAIExcitSense( channel, out data );
    }

    public void SetAIExcitSense( string channel, Sense data )
    {
      Attributes.Channel.SetAIExcitSense( channel, data );
    }

    public void ResetAIExcitSense( string channel )
    {
      Attributes.Channel.ResetAIExcitSense( channel );
    }
    #endregion

    #region  ai.Excit.Src specifics
    /// <summary>
    /// Setting the excitation source does not set the excitation value; the proxy leaves any
    /// relation between them to the callee.
    /// </summary>
    public void GetAIExcitSrc( string channel, out ExcitationSource data )
    {
      Attributes.Channel.GetAIExcitSrc( channel, out data );
    }

    public void SetAIExcitSrc( string channel, ExcitationSource data )
    {
      Attributes.Channel.SetAIExcitSrc( channel, data );
    }

    public void ResetAIExcitSrc( string channel )
    {
      Attributes.Channel.ResetAIExcitSrc( channel );
    }
    #endregion

    #region  ai.Excit.Val specifics
    /// <summary>
    /// The requested excitation value is a double with no range check, kept apart from ActualVal
    /// below, which has its own Get, Set and Reset.
    /// </summary>
    public void GetAIExcitVal( string channel, out double data )
    {
      Attributes.Channel.GetAIExcitVal( channel, out data );
    }

    public void SetAIExcitVal( string channel, double data )
    {
      Attributes.Channel.SetAIExcitVal( channel, data );
    }

    public void ResetAIExcitVal( string channel )
    {
      Attributes.Channel.ResetAIExcitVal( channel );
    }
    #endregion

    #region  ai.Excit.UseForScaling specifics
    public void GetAIExcitUseForScaling( string channel, out int data )
    {
      Attributes.Channel.GetAIExcitUseForScaling( channel, out data );
    }

    public void SetAIExcitUseForScaling( string channel, int data )
    {
      Attributes.Channel.SetAIExcitUseForScaling( channel, data );
    }

    public void ResetAIExcitUseForScaling( string channel )
    {
      Attributes.Channel.ResetAIExcitUseForScaling( channel );
    }
    #endregion

    #region  ai.Excit.UseMultiplexed specifics
    public void GetAIExcitUseMultiplexed( string channel, out int data )
    {
      Attributes.Channel.GetAIExcitUseMultiplexed( channel, out data );
    }

    public void SetAIExcitUseMultiplexed( string channel, int data )
    {
      Attributes.Channel.SetAIExcitUseMultiplexed( channel, data );
    }

    public void ResetAIExcitUseMultiplexed( string channel )
    {
      Attributes.Channel.ResetAIExcitUseMultiplexed( channel );
    }
    #endregion

    #region  ai.Excit.ActualVal specifics
    /// <summary>
    /// ActualVal is writable through this proxy as well as readable; setting it does not alter the
    /// requested value above, since the two go to different callee methods.
    /// </summary>
    public void GetAIExcitActualVal( string channel, out double data )
    {
      Attributes.Channel.GetAIExcitActualVal( channel, out data );
    }

    public void SetAIExcitActualVal( string channel, double data )
    {
      Attributes.Channel.SetAIExcitActualVal( channel, data );
    }

    public void ResetAIExcitActualVal( string channel )
    {
      Attributes.Channel.ResetAIExcitActualVal( channel );
    }
    #endregion

    #region  ai.Excit.DCorAC specifics
    /// <summary>
    /// The DC-or-AC choice and the voltage-or-current choice below are separate enum attributes;
    /// this class never checks that a combination is valid.
    /// </summary>
    public void GetAIExcitDCorAC( string channel, out ExcitationDCorAC data )
    {
      Attributes.Channel.GetAIExcitDCorAC( channel, out data );
    }

    public void SetAIExcitDCorAC( string channel, ExcitationDCorAC data )
    {
      Attributes.Channel.SetAIExcitDCorAC( channel, data );
    }

    public void ResetAIExcitDCorAC( string channel )
    {
      Attributes.Channel.ResetAIExcitDCorAC( channel );
    }
    #endregion

    #region  ai.Excit.VoltageOrCurrent specifics
    public void GetAIExcitVoltageOrCurrent( string channel, out ExcitationVoltageOrCurrent data )
    {
      Attributes.Channel.GetAIExcitVoltageOrCurrent( channel, out data );
    }

    public void SetAIExcitVoltageOrCurrent( string channel, ExcitationVoltageOrCurrent data )
    {
      Attributes.Channel.SetAIExcitVoltageOrCurrent( channel, data );
    }

    public void ResetAIExcitVoltageOrCurrent( string channel )
    {
      Attributes.Channel.ResetAIExcitVoltageOrCurrent( channel );
    }
    #endregion

    #region  ai.Excit.IdleOutputBehavior specifics
    /// <summary>
    /// Idle output behavior is relayed without validation; nothing here tracks whether the task is
    /// running.
    /// </summary>
    public void GetAIExcitIdleOutputBehavior( string channel, out ExcitationIdleOutputBehavior data )
    {
      Attributes.Channel.GetAIExcitIdleOutputBehavior( channel, out data );
    }

    public void SetAIExcitIdleOutputBehavior( string channel, ExcitationIdleOutputBehavior data )
    {
      Attributes.Channel.SetAIExcitIdleOutputBehavior( channel, data );
    }

    public void ResetAIExcitIdleOutputBehavior( string channel )
    {
      Attributes.Channel.ResetAIExcitIdleOutputBehavior( channel );
    }
    #endregion

    #region  ai.ACExcit.Freq specifics
    /// <summary>
    /// AC excitation frequency is a double in whatever units the callee expects; the proxy applies
    /// no conversion, so 2500 goes out as 2500.
    /// </summary>
    public void GetAIACExcitFreq( string channel, out double data )
    {
      Attributes.Channel.GetAIACExcitFreq( channel, out data );
    }

    public void SetAIACExcitFreq( string channel, double data )
    {
      Attributes.Channel.SetAIACExcitFreq( channel, data );
    }

    public void ResetAIACExcitFreq( string channel )
    {
      Attributes.Channel.ResetAIACExcitFreq( channel );
    }
    #endregion

    #region  ai.ACExcit.SyncEnable specifics
    /// <summary>
    /// The synchronization enable is an int flag; the proxy does not make it depend on the DC-or-AC
    /// setting above.
    /// </summary>
    public void GetAIACExcitSyncEnable( string channel, out int data )
    {
      Attributes.Channel.GetAIACExcitSyncEnable( channel, out data );
    }

    public void SetAIACExcitSyncEnable( string channel, int data )
    {
      Attributes.Channel.SetAIACExcitSyncEnable( channel, data );
    }

    public void ResetAIACExcitSyncEnable( string channel )
    {
      Attributes.Channel.ResetAIACExcitSyncEnable( channel );
    }
    #endregion

    #region  ai.ACExcit.WireMode specifics
    public void GetAIACExcitWireMode( string channel, out ACExcitWireMode data )
    {
      Attributes.Channel.GetAIACExcitWireMode( channel, out data );
    }

    public void SetAIACExcitWireMode( string channel, ACExcitWireMode data )
    {
      Attributes.Channel.SetAIACExcitWireMode( channel, data );
    }

    public void ResetAIACExcitWireMode( string channel )
    {
      Attributes.Channel.ResetAIACExcitWireMode( channel );
    }
    #endregion

    #region  ai.SensorPower.Voltage specifics
    /// <summary>
    /// Sensor power voltage, configuration and type are three independent attributes; setting the
    /// voltage here does not enable power or select a type.
    /// </summary>
    public void GetAISensorPowerVoltage( string channel, out double data )
    {
      Attributes.Channel.GetAISensorPowerVoltage( channel, out data );
    }

    public void SetAISensorPowerVoltage( string channel, double data )
    {
      Attributes.Channel.SetAISensorPowerVoltage( channel, data );
    }

    public void ResetAISensorPowerVoltage( string channel )
    {
      Attributes.Channel.ResetAISensorPowerVoltage( channel );
    }
    #endregion

    #region  ai.SensorPower.Cfg specifics
    public void GetAISensorPowerCfg( string channel, out SensorPowerCfg data )
    {
      Attributes.Channel.GetAISensorPowerCfg( channel, out data );
    }

    public void SetAISensorPowerCfg( string channel, SensorPowerCfg data )
    {
      Attributes.Channel.SetAISensorPowerCfg( channel, data );
    }

    public void ResetAISensorPowerCfg( string channel )
    {
      Attributes.Channel.ResetAISensorPowerCfg( channel );
    }
    #endregion

    #region  ai.SensorPower.Type specifics
    /// <summary>
    /// The power type is relayed as a SensorPowerType value; no consistency with the configuration
    /// above is checked here.
    /// </summary>
    public void GetAISensorPowerType( string channel, out SensorPowerType data )
    {
      Attributes.Channel.GetAISensorPowerType( channel, out data );
    }

    public void SetAISensorPowerType( string channel, SensorPowerType data )
    {
      Attributes.Channel.SetAISensorPowerType( channel, data );
    }

    public void ResetAISensorPowerType( string channel )
    {
      Attributes.Channel.ResetAISensorPowerType( channel );
    }
    #endregion

    #region  ai.OpenThrmcplDetect.Enable specifics
    /// <summary>
    /// Open-thermocouple detection enable is an int flag, forwarded without regard to the channel's
    /// measurement type, which this class does not track.
    /// </summary>
    public void GetAIOpenThrmcplDetectEnable( string channel, out int data )
    {
      Attributes.Channel.GetAIOpenThrmcplDetectEnable( channel, out data );
    }

    public void SetAIOpenThrmcplDetectEnable( string channel, int data )
    {
      Attributes.Channel.SetAIOpenThrmcplDetectEnable( channel, data );
    }

    public void ResetAIOpenThrmcplDetectEnable( string channel )
    {
      Attributes.Channel.ResetAIOpenThrmcplDetectEnable( channel );
    }
    #endregion

    #region  ai.Thrmcpl.LeadOffsetVoltage specifics
    /// <summary>
    /// The lead offset voltage is relayed as a double, so a negative offset set by a caller reaches
    /// the callee unchanged.
    /// </summary>
    public void GetAIThrmcplLeadOffsetVoltage( string channel, out double data )
    {
      Attributes.Channel.GetAIThrmcplLeadOffsetVoltage( channel, out data );
    }

    public void SetAIThrmcplLeadOffsetVoltage( string channel, double data )
    {
      Attributes.Channel.SetAIThrmcplLeadOffsetVoltage( channel, data );
    }

    public void ResetAIThrmcplLeadOffsetVoltage( string channel )
    {
      Attributes.Channel.ResetAIThrmcplLeadOffsetVoltage( channel );
    }
    #endregion

    #region  ai.Atten specifics
    public void GetAIAtten( string channel, out double data )
    {
      Attributes.Channel.GetAIAtten( channel, out data );
    }

    public void SetAIAtten( string channel, double data )
    {
      Attributes.Channel.SetAIAtten( channel, data );
    }

    public void ResetAIAtten( string channel )
    {
      Attributes.Channel.ResetAIAtten( channel );
    }
    #endregion

    #region  ai.ProbeAtten specifics
    /// <summary>
    /// Attenuation and probe attenuation are distinct attributes sent to different callee methods;
    /// the proxy does not multiply or combine them.
    /// </summary>
    public void GetAIProbeAtten( string channel, out double data )
    {
      Attributes.Channel.GetAIProbeAtten( channel, out data );
    }

    public void SetAIProbeAtten( string channel, double data )
    {
      Attributes.Channel.SetAIProbeAtten( channel, data );
    }

    public void ResetAIProbeAtten( string channel )
    {
      Attributes.Channel.ResetAIProbeAtten( channel );
    }
    #endregion

    #region  ai.Lowpass.Enable specifics
    /// <summary>
    /// Enabling the lowpass filter and setting its cutoff below are separate calls; enabling alone
    /// sends no cutoff value.
    /// </summary>
    public void GetAILowpassEnable( string channel, out int data )
    {
      Attributes.Channel.GetAILowpassEnable( channel, out data );
    }

    public void SetAILowpassEnable( string channel, int data )
    {
      Attributes.Channel.SetAILowpassEnable( channel, data );
    }

    public void ResetAILowpassEnable( string channel )
    {
      Attributes.Channel.ResetAILowpassEnable( channel );
    }
    #endregion

    #region  ai.Lowpass.CutoffFreq specifics
    public void GetAILowpassCutoffFreq( string channel, out double data )
    {
      Attributes.Channel.GetAILowpassCutoffFreq( channel, out data );
    }

    public void SetAILowpassCutoffFreq( string channel, double data )
    {
      Attributes.Channel.SetAILowpassCutoffFreq( channel, data );
    }

    public void ResetAILowpassCutoffFreq( string channel )
    {
      Attributes.Channel.ResetAILowpassCutoffFreq( channel );
    }
    #endregion

    #region  ai.Lowpass.SwitchCap.ClkSrc specifics
    /// <summary>
    /// Selecting a switched-capacitor clock source here does not set the external clock frequency
    /// or the dividers that follow.
    /// </summary>
    public void GetAILowpassSwitchCapClkSrc( string channel, out SourceSelection data )
    {
      Attributes.Channel.GetAILowpassSwitchCapClkSrc( channel, out data );
    }

    public void SetAILowpassSwitchCapClkSrc( string channel, SourceSelection data )
    {
      Attributes.Channel.SetAILowpassSwitchCapClkSrc( channel, data );
    }

    public void ResetAILowpassSwitchCapClkSrc( string channel )
    {
      Attributes.Channel.ResetAILowpassSwitchCapClkSrc( channel );
    }
    #endregion

    #region  ai.Lowpass.SwitchCap.ExtClkFreq specifics
    public void GetAILowpassSwitchCapExtClkFreq( string channel, out double data )
    {
      Attributes.Channel.GetAILowpassSwitchCapExtClkFreq( channel, out data );
    }

    public void SetAILowpassSwitchCapExtClkFreq( string channel, double data )
    {
      Attributes.Channel.SetAILowpassSwitchCapExtClkFreq( channel, data );
    }

    public void ResetAILowpassSwitchCapExtClkFreq( string channel )
    {
      Attributes.Channel.ResetAILowpassSwitchCapExtClkFreq( channel );
    }
    #endregion

    #region  ai.Lowpass.SwitchCap.ExtClkDiv specifics
    /// <summary>
    /// The external clock divider is a uint, so negative values cannot be expressed, but 0 is still
    /// forwarded; this method does not reject it.
    /// </summary>
    public void GetAILowpassSwitchCapExtClkDiv( string channel, out uint data )
    {
      Attributes.Channel.GetAILowpassSwitchCapExtClkDiv( channel, out data );
    }

    public void SetAILowpassSwitchCapExtClkDiv( string channel, uint data )
    {
      Attributes.Channel.SetAILowpassSwitchCapExtClkDiv( channel, data );
    }

    public void ResetAILowpassSwitchCapExtClkDiv( string channel )
    {
      Attributes.Channel.ResetAILowpassSwitchCapExtClkDiv( channel );
    }
    #endregion

    #region  ai.Lowpass.SwitchCap.OutClkDiv specifics
    /// <summary>
    /// The output clock divider is independent of the external divider above; the proxy does not
    /// compute one from the other or from the external clock frequency.
    /// </summary>
    public void GetAILowpassSwitchCapOutClkDiv( string channel, out uint data )
    {
      Attributes.Channel.GetAILowpassSwitchCapOutClkDiv( channel, out data );
    }

    public void SetAILowpassSwitchCapOutClkDiv( string channel, uint data )
    {
      Attributes.Channel.SetAILowpassSwitchCapOutClkDiv( channel, data );
    }

    public void ResetAILowpassSwitchCapOutClkDiv( string channel )
    {
      Attributes.Channel.ResetAILowpassSwitchCapOutClkDiv( channel );
    }
    #endregion

    #region  ai.DigFltr.Enable specifics
    /// <summary>
    /// Digital filter enable is an int flag; the filter type and response below are sent by their
    /// own calls, not implied by enabling.
    /// </summary>
    public void GetAIDigFltrEnable( string channel, out int data )
    {
      Attributes.Channel.GetAIDigFltrEnable( channel, out data );
    }

    public void SetAIDigFltrEnable( string channel, int data )
    {
      Attributes.Channel.SetAIDigFltrEnable( channel, data );
    }

    public void ResetAIDigFltrEnable( string channel )
    {
      Attributes.Channel.ResetAIDigFltrEnable( channel );
    }
    #endregion

    #region  ai.DigFltr.Type specifics
    /// <summary>
    /// The filter type value is passed on as is; nothing here ties it to the response setting
    /// below.
    /// </summary>
    public void GetAIDigFltrType( string channel, out FilterType2 data )
    {
      Attributes.Channel.GetAIDigFltrType( channel, out data );
    }

    public void SetAIDigFltrType( string channel, FilterType2 data )
    {
      Attributes.Channel.SetAIDigFltrType( channel, data );
    }

    public void ResetAIDigFltrType( string channel )
    {
      Attributes.Channel.ResetAIDigFltrType( channel );
    }
    #endregion

    #region  ai.DigFltr.Response specifics
    public void GetAIDigFltrResponse( string channel, out FilterResponse data )
    {
      Attributes.Channel.GetAIDigFltrResponse( channel, out data );
    }

    public void SetAIDigFltrResponse( string channel, FilterResponse data )
    {
      Attributes.Channel.SetAIDigFltrResponse( channel, data );
    }

    public void ResetAIDigFltrResponse( string channel )
    {
      Attributes.Channel.ResetAIDigFltrResponse( channel );
    }
    #endregion

    #region  ai.DigFltr.Order specifics
    /// <summary>
    /// The digital filter order is read-only through this proxy: it comes back as a uint through
    /// the out parameter, and only a Get is exposed, so callers cannot change it here.
    /// </summary>
    public void GetAIDigFltrOrder( string channel, out uint data )
    {
      Attributes.Channel.GetAIDigFltrOrder( channel, out data );
    }

    #endregion

    #endregion // Channel Attributes
    #endregion // IDaqTask Attributes
  }
}
