/*
 * Translates each scope setting enum of this driver to its counterpart in Ivi.Scope and back, with
 * one overload pair per enum. Every method matches named members by name in a switch, so the
 * pairing of those members does not depend on the two enums sharing numbers. A value with no named
 * case is cast through its integer value, so it crosses over with its number unchanged and without
 * any range check. The forward methods all share the name ConvertSpecificDriverEnumToIviEnum and
 * the reverse ones ConvertIviEnumToSpecificDriverEnum, and the argument type picks the overload.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    internal static class ScopeEnumConverter
    {
        /// <summary>
        /// Maps Realtime and EquivalentTime by name. The cast inside the switch does nothing,
        /// because source already has that type.
        /// </summary>
        internal static Ivi.Scope.SampleMode ConvertSpecificDriverEnumToIviEnum(ScopeSampleMode source)
        {
            switch (((ScopeSampleMode)source))
            {
                case ScopeSampleMode.Realtime:
                    {
                        return Ivi.Scope.SampleMode.RealTime;
                    }
                case ScopeSampleMode.EquivalentTime:
                    {
                        return Ivi.Scope.SampleMode.EquivalentTime;
                    }
                default:
                    {
                        // An unnamed value keeps its number: a ScopeSampleMode holding 7 comes
                        // back as an Ivi.Scope.SampleMode holding 7, whether or not that enum
                        // names a member 7.
                        return ((Ivi.Scope.SampleMode)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Only Normal is named here, so every other acquisition type goes through the integer cast
        /// below.
        /// </summary>
        internal static Ivi.Scope.AcquisitionType ConvertSpecificDriverEnumToIviEnum(ScopeAcquisitionType source)
        {
            switch (((ScopeAcquisitionType)source))
            {
                case ScopeAcquisitionType.Normal:
                    {
                        return Ivi.Scope.AcquisitionType.Normal;
                    }
                default:
                    {
                        // For example, a ScopeAcquisitionType with integer value 5 yields the
                        // Ivi.Scope.AcquisitionType with value 5, and nothing checks that this is
                        // a defined member.
                        return ((Ivi.Scope.AcquisitionType)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Complete, InProgress and Unknown map by name. Unknown is an ordinary named case here,
        /// not the fallback for unmatched values.
        /// </summary>
        internal static Ivi.Scope.AcquisitionStatus ConvertSpecificDriverEnumToIviEnum(ScopeAcquisitionStatus source)
        {
            switch (((ScopeAcquisitionStatus)source))
            {
                case ScopeAcquisitionStatus.Complete:
                    {
                        return Ivi.Scope.AcquisitionStatus.Complete;
                    }
                case ScopeAcquisitionStatus.InProgress:
                    {
                        return Ivi.Scope.AcquisitionStatus.InProgress;
                    }
                case ScopeAcquisitionStatus.Unknown:
                    {
                        return Ivi.Scope.AcquisitionStatus.Unknown;
                    }
                default:
                    {
                        // An unmatched status is not turned into Unknown; its integer value is
                        // carried over as is.
                        return ((Ivi.Scope.AcquisitionStatus)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Four coupling members map by name: AC, DC, HighFrequencyReject and LowFrequencyReject.
        /// </summary>
        internal static Ivi.Scope.TriggerCoupling ConvertSpecificDriverEnumToIviEnum(ScopeTriggerCoupling source)
        {
            switch (((ScopeTriggerCoupling)source))
            {
                case ScopeTriggerCoupling.AC:
                    {
                        return Ivi.Scope.TriggerCoupling.AC;
                    }
                case ScopeTriggerCoupling.DC:
                    {
                        return Ivi.Scope.TriggerCoupling.DC;
                    }
                case ScopeTriggerCoupling.HighFrequencyReject:
                    {
                        return Ivi.Scope.TriggerCoupling.HighFrequencyReject;
                    }
                case ScopeTriggerCoupling.LowFrequencyReject:
                    {
                        return Ivi.Scope.TriggerCoupling.LowFrequencyReject;
                    }
                default:
                    {
                        // Any other coupling value is cast by number into the Ivi enum.
                        return ((Ivi.Scope.TriggerCoupling)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Maps None and Auto by name; any other modifier value is cast by number.
        /// </summary>
        internal static Ivi.Scope.TriggerModifier ConvertSpecificDriverEnumToIviEnum(ScopeTriggerModifier source)
        {
            switch (((ScopeTriggerModifier)source))
            {
                case ScopeTriggerModifier.None:
                    {
                        return Ivi.Scope.TriggerModifier.None;
                    }
                case ScopeTriggerModifier.Auto:
                    {
                        return Ivi.Scope.TriggerModifier.Auto;
                    }
                default:
                    {
                        return ((Ivi.Scope.TriggerModifier)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Six trigger types map by name: Edge, Immediate, TV, Glitch, Runt and Width.
        /// </summary>
        internal static Ivi.Scope.TriggerType ConvertSpecificDriverEnumToIviEnum(ScopeTriggerType source)
        {
            switch (((ScopeTriggerType)source))
            {
                case ScopeTriggerType.Edge:
                    {
                        return Ivi.Scope.TriggerType.Edge;
                    }
                case ScopeTriggerType.Immediate:
                    {
                        return Ivi.Scope.TriggerType.Immediate;
                    }
                case ScopeTriggerType.TV:
                    {
                        return Ivi.Scope.TriggerType.TV;
                    }
                case ScopeTriggerType.Glitch:
                    {
                        return Ivi.Scope.TriggerType.Glitch;
                    }
                case ScopeTriggerType.Runt:
                    {
                        return Ivi.Scope.TriggerType.Runt;
                    }
                case ScopeTriggerType.Width:
                    {
                        return Ivi.Scope.TriggerType.Width;
                    }
                default:
                    {
                        // A trigger type with no case, such as one holding 42, reaches
                        // Ivi.Scope.TriggerType as 42. Code that switches on the result must
                        // therefore be ready for numbers outside those six.
                        return ((Ivi.Scope.TriggerType)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// TV trigger polarity names only Positive and Negative. It is a separate enum from the
        /// general trigger polarity converted further down, which also names Either.
        /// </summary>
        internal static Ivi.Scope.TVTriggerPolarity ConvertSpecificDriverEnumToIviEnum(ScopeTVTriggerPolarity source)
        {
            switch (((ScopeTVTriggerPolarity)source))
            {
                case ScopeTVTriggerPolarity.Positive:
                    {
                        return Ivi.Scope.TVTriggerPolarity.Positive;
                    }
                case ScopeTVTriggerPolarity.Negative:
                    {
                        return Ivi.Scope.TVTriggerPolarity.Negative;
                    }
                default:
                    {
                        return ((Ivi.Scope.TVTriggerPolarity)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// The type names differ here: ScopeTVTriggerSignalFormat maps to Ivi.Scope.TVSignalFormat,
        /// with Ntsc, Pal and Secam named.
        /// </summary>
        internal static Ivi.Scope.TVSignalFormat ConvertSpecificDriverEnumToIviEnum(ScopeTVTriggerSignalFormat source)
        {
            switch (((ScopeTVTriggerSignalFormat)source))
            {
                case ScopeTVTriggerSignalFormat.Ntsc:
                    {
                        return Ivi.Scope.TVSignalFormat.Ntsc;
                    }
                case ScopeTVTriggerSignalFormat.Pal:
                    {
                        return Ivi.Scope.TVSignalFormat.Pal;
                    }
                case ScopeTVTriggerSignalFormat.Secam:
                    {
                        return Ivi.Scope.TVSignalFormat.Secam;
                    }
                default:
                    {
                        return ((Ivi.Scope.TVSignalFormat)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Five TV trigger events map by name: Field1, Field2, AnyField, AnyLine and LineNumber.
        /// </summary>
        internal static Ivi.Scope.TVTriggerEvent ConvertSpecificDriverEnumToIviEnum(ScopeTVTriggerEvent source)
        {
            switch (((ScopeTVTriggerEvent)source))
            {
                case ScopeTVTriggerEvent.Field1:
                    {
                        return Ivi.Scope.TVTriggerEvent.Field1;
                    }
                case ScopeTVTriggerEvent.Field2:
                    {
                        return Ivi.Scope.TVTriggerEvent.Field2;
                    }
                case ScopeTVTriggerEvent.AnyField:
                    {
                        return Ivi.Scope.TVTriggerEvent.AnyField;
                    }
                case ScopeTVTriggerEvent.AnyLine:
                    {
                        return Ivi.Scope.TVTriggerEvent.AnyLine;
                    }
                case ScopeTVTriggerEvent.LineNumber:
                    {
                        return Ivi.Scope.TVTriggerEvent.LineNumber;
                    }
                default:
                    {
                        return ((Ivi.Scope.TVTriggerEvent)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Vertical coupling names AC, DC and Ground. It is distinct from ScopeTriggerCoupling,
        /// even though both enums name AC and DC.
        /// </summary>
        internal static Ivi.Scope.VerticalCoupling ConvertSpecificDriverEnumToIviEnum(ScopeVerticalCoupling source)
        {
            switch (((ScopeVerticalCoupling)source))
            {
                case ScopeVerticalCoupling.AC:
                    {
                        return Ivi.Scope.VerticalCoupling.AC;
                    }
                case ScopeVerticalCoupling.DC:
                    {
                        return Ivi.Scope.VerticalCoupling.DC;
                    }
                case ScopeVerticalCoupling.Ground:
                    {
                        return Ivi.Scope.VerticalCoupling.Ground;
                    }
                default:
                    {
                        return ((Ivi.Scope.VerticalCoupling)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// ScopeTriggerSlope maps to the Ivi.Scope.Slope type, with Positive and Negative named.
        /// </summary>
        internal static Ivi.Scope.Slope ConvertSpecificDriverEnumToIviEnum(ScopeTriggerSlope source)
        {
            switch (((ScopeTriggerSlope)source))
            {
                case ScopeTriggerSlope.Positive:
                    {
                        return Ivi.Scope.Slope.Positive;
                    }
                case ScopeTriggerSlope.Negative:
                    {
                        return Ivi.Scope.Slope.Negative;
                    }
                default:
                    {
                        return ((Ivi.Scope.Slope)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// ScopeTriggerPolarity maps to Ivi.Scope.Polarity. Either is named here, unlike in the TV
        /// polarity pair.
        /// </summary>
        internal static Ivi.Scope.Polarity ConvertSpecificDriverEnumToIviEnum(ScopeTriggerPolarity source)
        {
            switch (((ScopeTriggerPolarity)source))
            {
                case ScopeTriggerPolarity.Positive:
                    {
                        return Ivi.Scope.Polarity.Positive;
                    }
                case ScopeTriggerPolarity.Negative:
                    {
                        return Ivi.Scope.Polarity.Negative;
                    }
                case ScopeTriggerPolarity.Either:
                    {
                        return Ivi.Scope.Polarity.Either;
                    }
                default:
                    {
                        return ((Ivi.Scope.Polarity)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Glitch condition names LessThan and GreaterThan; any other value is cast by number.
        /// </summary>
        internal static Ivi.Scope.GlitchCondition ConvertSpecificDriverEnumToIviEnum(ScopeGlitchTriggerCondition source)
        {
            switch (((ScopeGlitchTriggerCondition)source))
            {
                case ScopeGlitchTriggerCondition.LessThan:
                    {
                        return Ivi.Scope.GlitchCondition.LessThan;
                    }
                case ScopeGlitchTriggerCondition.GreaterThan:
                    {
                        return Ivi.Scope.GlitchCondition.GreaterThan;
                    }
                default:
                    {
                        return ((Ivi.Scope.GlitchCondition)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Width condition names Within and Outside; any other value is cast by number.
        /// </summary>
        internal static Ivi.Scope.WidthCondition ConvertSpecificDriverEnumToIviEnum(ScopeWidthTriggerCondition source)
        {
            switch (((ScopeWidthTriggerCondition)source))
            {
                case ScopeWidthTriggerCondition.Within:
                    {
                        return Ivi.Scope.WidthCondition.Within;
                    }
                case ScopeWidthTriggerCondition.Outside:
                    {
                        return Ivi.Scope.WidthCondition.Outside;
                    }
                default:
                    {
                        return ((Ivi.Scope.WidthCondition)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// This reverses the sample mode mapping. The Ivi member is spelled RealTime and the driver
        /// member Realtime, and the switch pairs them explicitly despite the different
        /// capitalization.
        /// </summary>
        internal static ScopeSampleMode ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.SampleMode source)
        {
            switch (((Ivi.Scope.SampleMode)source))
            {
                case Ivi.Scope.SampleMode.RealTime:
                    {
                        return ScopeSampleMode.Realtime;
                    }
                case Ivi.Scope.SampleMode.EquivalentTime:
                    {
                        return ScopeSampleMode.EquivalentTime;
                    }
                default:
                    {
                        // An Ivi value that this switch does not name keeps its number: an
                        // Ivi.Scope.SampleMode holding 9 becomes a ScopeSampleMode holding 9.
                        return ((ScopeSampleMode)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Only Normal is named in the reverse direction as well; all other values are cast by
        /// number.
        /// </summary>
        internal static ScopeAcquisitionType ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.AcquisitionType source)
        {
            switch (((Ivi.Scope.AcquisitionType)source))
            {
                case Ivi.Scope.AcquisitionType.Normal:
                    {
                        return ScopeAcquisitionType.Normal;
                    }
                default:
                    {
                        return ((ScopeAcquisitionType)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Reverses the status mapping, with the same three named members. An unmatched value again
        /// keeps its number rather than becoming Unknown.
        /// </summary>
        internal static ScopeAcquisitionStatus ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.AcquisitionStatus source)
        {
            switch (((Ivi.Scope.AcquisitionStatus)source))
            {
                case Ivi.Scope.AcquisitionStatus.Complete:
                    {
                        return ScopeAcquisitionStatus.Complete;
                    }
                case Ivi.Scope.AcquisitionStatus.InProgress:
                    {
                        return ScopeAcquisitionStatus.InProgress;
                    }
                case Ivi.Scope.AcquisitionStatus.Unknown:
                    {
                        return ScopeAcquisitionStatus.Unknown;
                    }
                default:
                    {
                        return ((ScopeAcquisitionStatus)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Reverses the trigger coupling mapping, with the same four named members as the forward
        /// method.
        /// </summary>
        internal static ScopeTriggerCoupling ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.TriggerCoupling source)
        {
            switch (((Ivi.Scope.TriggerCoupling)source))
            {
                case Ivi.Scope.TriggerCoupling.AC:
                    {
                        return ScopeTriggerCoupling.AC;
                    }
                case Ivi.Scope.TriggerCoupling.DC:
                    {
                        return ScopeTriggerCoupling.DC;
                    }
                case Ivi.Scope.TriggerCoupling.HighFrequencyReject:
                    {
                        return ScopeTriggerCoupling.HighFrequencyReject;
                    }
                case Ivi.Scope.TriggerCoupling.LowFrequencyReject:
                    {
                        return ScopeTriggerCoupling.LowFrequencyReject;
                    }
                default:
                    {
                        return ((ScopeTriggerCoupling)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Reverses the modifier mapping, with None and Auto named.
        /// </summary>
        internal static ScopeTriggerModifier ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.TriggerModifier source)
        {
            switch (((Ivi.Scope.TriggerModifier)source))
            {
                case Ivi.Scope.TriggerModifier.None:
                    {
                        return ScopeTriggerModifier.None;
                    }
                case Ivi.Scope.TriggerModifier.Auto:
                    {
                        return ScopeTriggerModifier.Auto;
                    }
                default:
                    {
                        return ((ScopeTriggerModifier)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Reverses the trigger type mapping, with the same six names as the forward method.
        /// </summary>
        internal static ScopeTriggerType ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.TriggerType source)
        {
            switch (((Ivi.Scope.TriggerType)source))
            {
                case Ivi.Scope.TriggerType.Edge:
                    {
                        return ScopeTriggerType.Edge;
                    }
                case Ivi.Scope.TriggerType.Immediate:
                    {
                        return ScopeTriggerType.Immediate;
                    }
                case Ivi.Scope.TriggerType.TV:
                    {
                        return ScopeTriggerType.TV;
                    }
                case Ivi.Scope.TriggerType.Glitch:
                    {
                        return ScopeTriggerType.Glitch;
                    }
                case Ivi.Scope.TriggerType.Runt:
                    {
                        return ScopeTriggerType.Runt;
                    }
                case Ivi.Scope.TriggerType.Width:
                    {
                        return ScopeTriggerType.Width;
                    }
                default:
                    {
                        // For example, an Ivi.Scope.TriggerType holding 42 becomes
                        // ScopeTriggerType 42, with no check against the driver enum's members.
                        return ((ScopeTriggerType)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Reverses the TV polarity mapping, with Positive and Negative named.
        /// </summary>
        internal static ScopeTVTriggerPolarity ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.TVTriggerPolarity source)
        {
            switch (((Ivi.Scope.TVTriggerPolarity)source))
            {
                case Ivi.Scope.TVTriggerPolarity.Positive:
                    {
                        return ScopeTVTriggerPolarity.Positive;
                    }
                case Ivi.Scope.TVTriggerPolarity.Negative:
                    {
                        return ScopeTVTriggerPolarity.Negative;
                    }
                default:
                    {
                        return ((ScopeTVTriggerPolarity)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Ivi.Scope.TVSignalFormat converts back to ScopeTVTriggerSignalFormat, with Ntsc, Pal and
        /// Secam named.
        /// </summary>
        internal static ScopeTVTriggerSignalFormat ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.TVSignalFormat source)
        {
            switch (((Ivi.Scope.TVSignalFormat)source))
            {
                case Ivi.Scope.TVSignalFormat.Ntsc:
                    {
                        return ScopeTVTriggerSignalFormat.Ntsc;
                    }
                case Ivi.Scope.TVSignalFormat.Pal:
                    {
                        return ScopeTVTriggerSignalFormat.Pal;
                    }
                case Ivi.Scope.TVSignalFormat.Secam:
                    {
                        return ScopeTVTriggerSignalFormat.Secam;
                    }
                default:
                    {
                        return ((ScopeTVTriggerSignalFormat)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Reverses the TV event mapping, with the same five named events.
        /// </summary>
        internal static ScopeTVTriggerEvent ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.TVTriggerEvent source)
        {
            switch (((Ivi.Scope.TVTriggerEvent)source))
            {
                case Ivi.Scope.TVTriggerEvent.Field1:
                    {
                        return ScopeTVTriggerEvent.Field1;
                    }
                case Ivi.Scope.TVTriggerEvent.Field2:
                    {
                        return ScopeTVTriggerEvent.Field2;
                    }
                case Ivi.Scope.TVTriggerEvent.AnyField:
                    {
                        return ScopeTVTriggerEvent.AnyField;
                    }
                case Ivi.Scope.TVTriggerEvent.AnyLine:
                    {
                        return ScopeTVTriggerEvent.AnyLine;
                    }
                case Ivi.Scope.TVTriggerEvent.LineNumber:
                    {
                        return ScopeTVTriggerEvent.LineNumber;
                    }
                default:
                    {
                        return ((ScopeTVTriggerEvent)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Reverses the vertical coupling mapping, with AC, DC and Ground named.
        /// </summary>
        internal static ScopeVerticalCoupling ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.VerticalCoupling source)
        {
            switch (((Ivi.Scope.VerticalCoupling)source))
            {
                case Ivi.Scope.VerticalCoupling.AC:
                    {
                        return ScopeVerticalCoupling.AC;
                    }
                case Ivi.Scope.VerticalCoupling.DC:
                    {
                        return ScopeVerticalCoupling.DC;
                    }
                case Ivi.Scope.VerticalCoupling.Ground:
                    {
                        return ScopeVerticalCoupling.Ground;
                    }
                default:
                    {
                        return ((ScopeVerticalCoupling)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Ivi.Scope.Slope converts back to ScopeTriggerSlope, with Positive and Negative named.
        /// </summary>
        internal static ScopeTriggerSlope ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.Slope source)
        {
            switch (((Ivi.Scope.Slope)source))
            {
                case Ivi.Scope.Slope.Positive:
                    {
                        return ScopeTriggerSlope.Positive;
                    }
                case Ivi.Scope.Slope.Negative:
                    {
                        return ScopeTriggerSlope.Negative;
                    }
                default:
                    {
                        return ((ScopeTriggerSlope)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Ivi.Scope.Polarity converts back to ScopeTriggerPolarity, with Either included.
        /// </summary>
        internal static ScopeTriggerPolarity ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.Polarity source)
        {
            switch (((Ivi.Scope.Polarity)source))
            {
                case Ivi.Scope.Polarity.Positive:
                    {
                        return ScopeTriggerPolarity.Positive;
                    }
                case Ivi.Scope.Polarity.Negative:
                    {
                        return ScopeTriggerPolarity.Negative;
                    }
                case Ivi.Scope.Polarity.Either:
                    {
                        return ScopeTriggerPolarity.Either;
                    }
                default:
                    {
                        return ((ScopeTriggerPolarity)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Reverses the glitch condition mapping, with LessThan and GreaterThan named.
        /// </summary>
        internal static ScopeGlitchTriggerCondition ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.GlitchCondition source)
        {
            switch (((Ivi.Scope.GlitchCondition)source))
            {
                case Ivi.Scope.GlitchCondition.LessThan:
                    {
                        return ScopeGlitchTriggerCondition.LessThan;
                    }
                case Ivi.Scope.GlitchCondition.GreaterThan:
                    {
                        return ScopeGlitchTriggerCondition.GreaterThan;
                    }
                default:
                    {
                        return ((ScopeGlitchTriggerCondition)(((int)source)));
                    }
            }
        }

        /// <summary>
        /// Reverses the width condition mapping, with Within and Outside named; any other value is
        /// cast by number.
        /// </summary>
        internal static ScopeWidthTriggerCondition ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.WidthCondition source)
        {
            switch (((Ivi.Scope.WidthCondition)source))
            {
                case Ivi.Scope.WidthCondition.Within:
                    {
                        return ScopeWidthTriggerCondition.Within;
                    }
                case Ivi.Scope.WidthCondition.Outside:
                    {
                        return ScopeWidthTriggerCondition.Outside;
                    }
                default:
                    {
                        return ((ScopeWidthTriggerCondition)(((int)source)));
                    }
            }
        }
    }
}
