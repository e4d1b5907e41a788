/*
 * Reads sensor parameters out of a TedsInformation's named string properties and packs them into
 * parameter objects for the channel configuration strategies. Each public TryGet...Parameters
 * method calls a fixed sequence of private getters and returns the first failing
 * TedsConfigurationStatus, leaving its out value null. Only when every getter succeeds does it
 * build the parameter object and return ForSuccess. Numeric getters go through
 * TryGetDoubleValueAndUnitsForPropertyName, which splits text like "2.5 mV/V" into a number and a
 * unit string. Enum getters map text through shared static TedsValueConverter tables, and every
 * lookup goes through GetStringValueForPropertyName by exact property name.
 */
using System;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds {
  /// <summary>
  /// This class contains all the parsing information in English. 
  /// </summary>
  public static class TedsInformationExtensions {
    /// <summary>
    /// Each identifier is compared with a TEDS property Name by exact, case-sensitive equality in
    /// GetStringValueForPropertyName, so the leading percent sign and the capitalization must match
    /// the property names exactly.
    /// </summary>
    internal const string MinimumPhysicalValueIdentifier = "%MinPhysVal";
    internal const string MaximumPhysicalValueIdentifier = "%MaxPhysVal";
    internal const string MinimumElectricalValueIdentifier = "%MinElecVal";
    internal const string MaximumElectricalValueIdentifier = "%MaxElecVal";
    internal const string SensitivityAtReferenceConditionIdentifier = "%Sens@Ref";

    /// <summary>
    /// Excitation amplitude identifiers are shared by the bridge, differential transformer and RTD
    /// readers; %ExciteAmplMin is read only by the bridge reader, and only when isForStrainGage is
    /// false.
    /// </summary>
    internal const string NominalExcitationAmplitudeIdentifier = "%ExciteAmplNom";
    internal const string MaximumExcitationAmplitudeIdentifier = "%ExciteAmplMax";
    internal const string MinimumExcitationAmplitudeIdentifier = "%ExciteAmplMin";
    internal const string BridgeTypeIdentifier = "%BridgeType";
    internal const string SensorImpedanceIdentifier = "%SensorImped";
    internal const string NominalExcitationFrequencyIdentifier = "%ExciteFreqNom";

    internal const string GageTypeIdentifier = "%GageType";
    internal const string GageFactorIdentifier = "%GageFactor";
    internal const string PoissonCoefficientIdentifier = "%PoissonCoef";

    /// <summary>
    /// Thermocouple and RTD identifiers; the four RTD values are read as plain numbers and their
    /// units are discarded.
    /// </summary>
    internal const string ThermocoupleTypeIdentifier = "%TCType";
    internal const string CjcSourceIdentifier = "%CJSource";
    internal const string RtdR0Identifier = "%RTDCoef_R0";
    internal const string RtdCoefficientAIdentifier = "%RTDCoef_A";
    internal const string RtdCoefficientBIdentifier = "%RTDCoef_B";
    internal const string RtdCoefficientCIdentifier = "%RTDCoef_C";

    /// <summary>
    /// Maps %BridgeType text to BridgeConfiguration. The converter copies these entries into a
    /// dictionary that compares with OrdinalIgnoreCase, so "Quarter" or "FULL" also match. These
    /// tables are static readonly, built once when the class is first used and shared by every
    /// call.
    /// </summary>
    private static readonly TedsValueConverter<BridgeConfiguration> _bridgeConfigurationTedsValueConverter =
      new TedsValueConverter<BridgeConfiguration>(
          new System.Collections.Generic.Dictionary<string, BridgeConfiguration>
          {
            {"quarter", BridgeConfiguration.QuarterBridge},
            {"half", BridgeConfiguration.HalfBridge},
            {"full", BridgeConfiguration.FullBridge}
          });

    /// <summary>
    /// Maps %GageType text to TedsGageType; the dictionary itself ignores only case, so digits,
    /// parentheses and the deg suffix in these keys must appear in the TEDS text for a match.
    /// </summary>
    private static readonly TedsValueConverter<TedsGageType> _gageTypeTedsValueConverter =
      new TedsValueConverter<TedsGageType>(
          new System.Collections.Generic.Dictionary<string, TedsGageType>
          {
            {"singleelement", TedsGageType.SingleElement},
            {"twopoissonelements", TedsGageType.TwoPoissonElements},
            {"twooppositesignedelements", TedsGageType.TwoElementsOppositeSign},
            {"twosamesignedelements", TedsGageType.TwoElementsSameSign},
            {"twoelementchevron", TedsGageType.TwoElementChevron},
            {"foursamesignelementspoisson", TedsGageType.FourElementPoissonSameSign},
            {"fouroppositesignedelementspoisson", TedsGageType.FourElementPoissonOppositeSign},
            {"fouruniaxialelements", TedsGageType.FourUniaxialElements},
            {"fourelementdualchevron", TedsGageType.FourElementDualChevron},
            {"teerosettegrid1(0deg)", TedsGageType.TeeRosetteGrid1Degree0},
            {"teerosettegrid2(90deg)", TedsGageType.TeeRosetteGrid2Degree90},
            {"deltarosettegrid1(0deg)", TedsGageType.DeltaRosetteGrid1Degree0},
            {"deltarosettegrid2(60deg)", TedsGageType.DeltaRosetteGrid2Degree60},
            {"deltarosettegrid3(120deg)", TedsGageType.DeltaRosetteGrid3Degree120},
            {"rectangularrosettegrid1(0deg)", TedsGageType.RectangularRosetteGrid1Degree0},
            {"rectangularrosettegrid2(45deg)", TedsGageType.RectangularRosetteGrid2Degree45},
            {"rectangularrosettegrid3(90deg)", TedsGageType.RectangularRosetteGrid3Degree90}
          });

    /// <summary>
    /// Maps single-letter %TCType values to ThermocoupleType; because lookup ignores case, "K" and
    /// "k" both give ThermocoupleType.K, and letters not listed fail the conversion with an
    /// unexpected-value status.
    /// </summary>
    private static readonly TedsValueConverter<ThermocoupleType> _thermocoupleTypeTedsValueConverter =
      new TedsValueConverter<ThermocoupleType>(
          new System.Collections.Generic.Dictionary<string, ThermocoupleType>
          {
            {"b", ThermocoupleType.B},
            {"e", ThermocoupleType.E},
            {"j", ThermocoupleType.J},
            {"k", ThermocoupleType.K},
            {"n", ThermocoupleType.N},
            {"r", ThermocoupleType.R},
            {"s", ThermocoupleType.S},
            {"t", ThermocoupleType.T}
          });

    /// <summary>
    /// Only two %CJSource texts are recognized: the not-provided-by-sensor text maps to
    /// CjcSource.Constant and the sensor-compensated text maps to CjcSource.BuiltIn; any other text
    /// makes TryGetCjcSource fail.
    /// </summary>
    private static readonly TedsValueConverter<CjcSource> _cjcSourceTedsValueConverter =
      new TedsValueConverter<CjcSource>(
          new System.Collections.Generic.Dictionary<string, CjcSource>
          {
            {"cjcnotprovidedbysensor", CjcSource.Constant},
            {"sensorcompensatedfor0degccoldjunction", CjcSource.BuiltIn}
          });

    /// <summary>
    /// Gets the physical range and range units from the supplied tedsInformation.
    /// </summary>
    /// <returns>Returns tedsConfigurationStatus, contains TEDS exception information when TryGetMinimumPhysicalValueAndUnits or TryGetMaximumPhysicalValueAndUnits fails.</returns>
    public static TedsConfigurationStatus TryGetPhysicalRangeAndUnits(this TedsInformation tedsInformation, out TedsRangeAndUnits physicalRangeAndUnits) {
      // The out value is cleared first so that every early return below hands back null alongside
      // the failing status.
      physicalRangeAndUnits = null;

      TedsConfigurationStatus tryResult;

      double minimumPhysicalValue;
      string physicalMinimumUnits;
      // The minimum is read before the maximum, so when both are missing the returned status names
      // %MinPhysVal.
      tryResult = tedsInformation.TryGetMinimumPhysicalValueAndUnits(out minimumPhysicalValue, out physicalMinimumUnits);

      if (!tryResult.Success) {
        return tryResult;
      }

      double maximumPhysicalValue;
      string physicalMaximumUnits;
      tryResult = tedsInformation.TryGetMaximumPhysicalValueAndUnits(out maximumPhysicalValue, out physicalMaximumUnits);

      if (!tryResult.Success) {
        return tryResult;
      }

      // The range carries the minimum's units, so "0 degC" and "200 degC" give a range of 0 to 200
      // with units "degC".
      physicalRangeAndUnits = new TedsRangeAndUnits(minimumPhysicalValue, maximumPhysicalValue, physicalMinimumUnits);

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    /// <summary>
    /// Gets the electrical range and range units from the supplied tedsInformation.
    /// </summary>
    /// <returns>Returns tedsConfigurationStatus, contains TEDS exception information when TryGetMinimumElectricalValueAndUnits or TryGetMaximumElectricalValueAndUnits fails.</returns>
    public static TedsConfigurationStatus TryGetElectricalRangeAndUnits(this TedsInformation tedsInformation, out TedsRangeAndUnits electricalRangeAndUnits) {
      // Same shape as TryGetPhysicalRangeAndUnits, reading %MinElecVal and then %MaxElecVal; for
      // example, "-10 V" and "10 V" give -10 to 10 with units "V".
      electricalRangeAndUnits = null;

      TedsConfigurationStatus tryResult;

      double minimumElectricalValue;
      string electricalMinimumUnits;
      tryResult = tedsInformation.TryGetMinimumElectricalValueAndUnits(out minimumElectricalValue, out electricalMinimumUnits);

      if (!tryResult.Success) {
        return tryResult;
      }

      double maximumElectricalValue;
      string electricalMaximumUnits;
      tryResult = tedsInformation.TryGetMaximumElectricalValueAndUnits(out maximumElectricalValue, out electricalMaximumUnits);

      if (!tryResult.Success) {
        return tryResult;
      }
      
      electricalRangeAndUnits = new TedsRangeAndUnits(minimumElectricalValue, maximumElectricalValue, electricalMinimumUnits);

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    /// <summary>
    /// Gets the IEPE sensitivity parameters from the supplied tedsInformation.
    /// </summary>
    /// <returns>Returns tedsConfigurationStatus, contains TEDS exception information when TryGetSensitivityAtReferenceCondition fails.</returns>
    public static TedsConfigurationStatus TryGetIepeSensitivityParameters(this TedsInformation tedsInformation, out TedsIepeSensitivityParameters iepeSensitivityParameters) {
      iepeSensitivityParameters = null;

      TedsConfigurationStatus tryResult;

      double defaultSensitivityValue;
      string defaultSensitivityUnits;
      // Sensitivity keeps both the number and the units, so "100 mV/g" gives 100 and "mV/g", and
      // both go into TedsIepeSensitivityParameters.
      tryResult = tedsInformation.TryGetSensitivityAtReferenceCondition(out defaultSensitivityValue, out defaultSensitivityUnits);

      if (!tryResult.Success) {
        return tryResult;
      }

      iepeSensitivityParameters = new TedsIepeSensitivityParameters(defaultSensitivityValue, defaultSensitivityUnits);

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    /// <summary>
    /// Gets the bridge configuration parameters from the supplied tedsInformation.
    /// </summary>
    /// <returns>Returns tedsConfigurationStatus, contains TEDS exception information when TryGetBridgeConfiguration or TryGetSensorImpedance or TryGetNominalExcitationValue or TryGetMinimumExcitationValue or TryGetMaximumExcitationValue fails.</returns>
    public static TedsConfigurationStatus TryGetBridgeConfigurationParameters(this TedsInformation tedsInformation, bool isForStrainGage, out TedsBridgeConfigurationParameters tedsBridgeConfigurationParameters) {
      // Reads, in order, the bridge type, sensor impedance, nominal excitation, minimum excitation
      // (only when isForStrainGage is false) and maximum excitation; the first failure is returned
      // and the out value stays null.
      tedsBridgeConfigurationParameters = null;

      TedsConfigurationStatus tryResult;

      BridgeConfiguration bridgeConfiguration;
      // The bridge type is checked first, so text other than quarter, half or full fails before
      // any numeric property is examined.
      tryResult = tedsInformation.TryGetBridgeConfiguration(out bridgeConfiguration);

      if (!tryResult.Success) {
        return tryResult;
      }

      double sensorImpedance;
      // Impedance units are dropped by the getter and only the number is kept, so "350 Ohm" yields
      // 350.
      tryResult = tedsInformation.TryGetSensorImpedance(out sensorImpedance);

      if (!tryResult.Success) {
        return tryResult;
      }

      // TEDS Template 31: Table B-28 Bridge Excitation
      // Excitation %ExciteAmplNom Cycled-Sine 1 V 1 V 0.1vrms 2.3mA

      double nominalExcitationValue;
      tryResult = tedsInformation.TryGetNominalExcitationValue(out nominalExcitationValue);

      if (!tryResult.Success) {
        return tryResult;
      }

      // Zero is the value passed on when isForStrainGage is true, because the minimum is then
      // never read.
      double minimumExcitationValue = 0;

      // %ExciteAmplMin element is not added for strain gages, the getter should only be called for base templates.
      if (!isForStrainGage) {
        tryResult = tedsInformation.TryGetMinimumExcitationValue(out minimumExcitationValue);

        if (!tryResult.Success) {
          return tryResult;
        }
      }

      double maximumExcitationValue;
      tryResult = tedsInformation.TryGetMaximumExcitationValue(out maximumExcitationValue);

      if (!tryResult.Success) {
        return tryResult;
      }

      tedsBridgeConfigurationParameters = new TedsBridgeConfigurationParameters(bridgeConfiguration, sensorImpedance, nominalExcitationValue, minimumExcitationValue, maximumExcitationValue);

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    /// <summary>
    /// Gets the differential transformer configuration parameters from the supplied tedsInformation.
    /// </summary>
    /// <returns>Returns tedsConfigurationStatus, contains TEDS exception information when TryGetNominalExcitationValue or TryGetMaximumExcitationValue or TryGetNominalExcitationFrequency fails.</returns>
    public static TedsConfigurationStatus TryGetDifferentialTransformerConfigurationParameters(this TedsInformation tedsInformation, out TedsDifferentialTransformerConfigurationParameters tedsDifferentialTransformerConfigurationParameters) {
      // Needs the nominal and maximum excitation amplitudes and the nominal excitation frequency;
      // no minimum excitation is read, and the private getters discard the units of all three
      // values.
      tedsDifferentialTransformerConfigurationParameters = null;

      TedsConfigurationStatus tryResult;

      double nominalExcitationValue;
      tryResult = tedsInformation.TryGetNominalExcitationValue(out nominalExcitationValue);

      if (!tryResult.Success) {
        return tryResult;
      }

      double maximumExcitationValue;
      tryResult = tedsInformation.TryGetMaximumExcitationValue(out maximumExcitationValue);

      if (!tryResult.Success) {
        return tryResult;
      }

      double nominalExcitationFrequencyValue;
      // The frequency is read last, so a missing %ExciteFreqNom is reported only after both
      // amplitudes have parsed.
      tryResult = tedsInformation.TryGetNominalExcitationFrequency(out nominalExcitationFrequencyValue);

      if (!tryResult.Success) {
        return tryResult;
      }

      tedsDifferentialTransformerConfigurationParameters = new TedsDifferentialTransformerConfigurationParameters(nominalExcitationValue, maximumExcitationValue, nominalExcitationFrequencyValue);

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    /// <summary>
    /// Gets the strain gage configuration parameters from the supplied tedsInformation.
    /// </summary>
    /// <returns>Returns tedsConfigurationStatus, contains TEDS exception information when TryGetStrainGageType or TryGetGageFactor or TryGetPoissonCoefficient fails.</returns>
    public static TedsConfigurationStatus TryGetStrainGageConfigurationParameters(this TedsInformation tedsInformation, out TedsStrainGageConfigurationParameters tedsStrainGageConfigurationParameters) {
      // The gage type is read first, so an unrecognized %GageType is reported before any numeric
      // problem with the gage factor or the Poisson coefficient.
      tedsStrainGageConfigurationParameters = null;

      TedsConfigurationStatus tryResult;

      TedsGageType strainGageType;
      tryResult = tedsInformation.TryGetStrainGageType(out strainGageType);

      if (!tryResult.Success) {
        return tryResult;
      }

      double gageFactor;
      tryResult = tedsInformation.TryGetGageFactor(out gageFactor);

      if (!tryResult.Success) {
        return tryResult;
      }

      double poissonCoefficient;
      tryResult = tedsInformation.TryGetPoissonCoefficient(out poissonCoefficient);

      if (!tryResult.Success) {
        return tryResult;
      }

      tedsStrainGageConfigurationParameters = new TedsStrainGageConfigurationParameters(strainGageType, gageFactor, poissonCoefficient);

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    /// <summary>
    /// Gets the thermocouple configuration parameters from the supplied tedsInformation.
    /// </summary>
    /// <returns>Returns tedsConfigurationStatus, contains TEDS exception information when TryGetThermocoupleType or TryGetCjcSource fails.</returns>
    public static TedsConfigurationStatus TryGetThermocoupleConfigurationParameters(this TedsInformation tedsInformation, out TedsThermocoupleConfigurationParameters tedsThermocoupleConfigurationParameters) {
      // The thermocouple type is checked before the CJC source; both must map through their
      // converter tables before the parameters are built.
      tedsThermocoupleConfigurationParameters = null;

      TedsConfigurationStatus tryResult;

      ThermocoupleType thermocoupleType;
      tryResult = tedsInformation.TryGetThermocoupleType(out thermocoupleType);

      if (!tryResult.Success) {
        return tryResult;
      }

      CjcSource cjcSource;
      tryResult = tedsInformation.TryGetCjcSource(out cjcSource);

      if (!tryResult.Success) {
        return tryResult;
      }

      tedsThermocoupleConfigurationParameters = new TedsThermocoupleConfigurationParameters(thermocoupleType, cjcSource);

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    /// <summary>
    /// Gets the RTD configuration parameters from the supplied tedsInformation.
    /// </summary>
    /// <returns>Returns tedsConfigurationStatus, contains TEDS exception information when TryGetRtdR0, TryGetRtdCoefficientA, TryGetRtdCoefficientB, TryGetRtdCoefficientC, TryGetNominalExcitationValue, TryGetMaximumExcitationValue fails.</returns>
    public static TedsConfigurationStatus TryGetRtdConfigurationParameters(this TedsInformation tedsInformation, out TedsRtdConfigurationParameters tedsRtdConfigurationParameters) {
      // Reads R0, the coefficients A, B and C, and then the nominal and maximum excitation
      // amplitudes, returning at the first failure; the units of all six values are discarded.
      tedsRtdConfigurationParameters = null;

      TedsConfigurationStatus tryResult;

      double rtdR0;
      tryResult = tedsInformation.TryGetRtdR0(out rtdR0);
      if (!tryResult.Success) {
        return tryResult;
      }

      double rtdCoefficientA;
      tryResult = tedsInformation.TryGetRtdCoefficientA(out rtdCoefficientA);
      if (!tryResult.Success) {
        return tryResult;
      }

      double rtdCoefficientB;
      tryResult = tedsInformation.TryGetRtdCoefficientB(out rtdCoefficientB);
      if (!tryResult.Success) {
        return tryResult;
      }

      double rtdCoefficienC;
      tryResult = tedsInformation.TryGetRtdCoefficientC(out rtdCoefficienC);
      if (!tryResult.Success) {
        return tryResult;
      }

      double nominalExcitationValue;
      tryResult = tedsInformation.TryGetNominalExcitationValue(out nominalExcitationValue);
      if (!tryResult.Success) {
        return tryResult;
      }

      double maximumExcitationValue;
      tryResult = tedsInformation.TryGetMaximumExcitationValue(out maximumExcitationValue);
      if (!tryResult.Success) {
        return tryResult;
      }

      tedsRtdConfigurationParameters = new TedsRtdConfigurationParameters(rtdR0, rtdCoefficientA, rtdCoefficientB, rtdCoefficienC, nominalExcitationValue, maximumExcitationValue);

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    #region internal TryGet[property] methods

    /// <summary>
    /// Each private getter below binds one identifier to a shared parser; the numeric ones call
    /// TryGetDoubleValueAndUnitsForPropertyName and either pass its units out or drop them into an
    /// unused local.
    /// </summary>
    private static TedsConfigurationStatus TryGetMaximumPhysicalValueAndUnits(this TedsInformation tedsInformation, out double maximumPhysicalValue, out string physicalMaximumUnits) {
      return TryGetDoubleValueAndUnitsForPropertyName(tedsInformation, MaximumPhysicalValueIdentifier, out maximumPhysicalValue, out physicalMaximumUnits);
    }

    private static TedsConfigurationStatus TryGetMinimumPhysicalValueAndUnits(this TedsInformation tedsInformation, out double minimumPhysicalValue, out string physicalMinimumUnits) {
      return TryGetDoubleValueAndUnitsForPropertyName(tedsInformation, MinimumPhysicalValueIdentifier, out minimumPhysicalValue, out physicalMinimumUnits);
    }

    private static TedsConfigurationStatus TryGetMaximumElectricalValueAndUnits(this TedsInformation tedsInformation, out double maximumElectricalValue, out string electricalMaximumUnits) {
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(MaximumElectricalValueIdentifier, out maximumElectricalValue, out electricalMaximumUnits);
    }

    private static TedsConfigurationStatus TryGetMinimumElectricalValueAndUnits(this TedsInformation tedsInformation, out double minimumElectricalValue, out string electricalMinimumUnits) {
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(MinimumElectricalValueIdentifier, out minimumElectricalValue, out electricalMinimumUnits);
    }

    private static TedsConfigurationStatus TryGetSensitivityAtReferenceCondition(this TedsInformation tedsInformation, out double sensitivityValue, out string sensitivityUnits) {
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(SensitivityAtReferenceConditionIdentifier, out sensitivityValue, out sensitivityUnits);
    }

    private static TedsConfigurationStatus TryGetSensorImpedance(this TedsInformation tedsInformation, out double sensorImpedanceValue) {
      string sensorImpedanceUnits;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(SensorImpedanceIdentifier, out sensorImpedanceValue, out sensorImpedanceUnits);
    }

    private static TedsConfigurationStatus TryGetBridgeConfiguration(this TedsInformation tedsInformation, out BridgeConfiguration bridgeConfiguration) {
      // None is what the caller sees when %BridgeType is missing or empty; when the text is
      // present but not mapped, the converter overwrites it with the enum's default value.
      bridgeConfiguration = BridgeConfiguration.None;

      string bridgeTypeValue = tedsInformation.GetStringValueForPropertyName(BridgeTypeIdentifier);

      // A missing property and an empty value are treated alike and reported as a parse error for
      // %BridgeType. Text that is present but not in the table is reported as an unexpected value,
      // together with the raw text.
      if (string.IsNullOrEmpty(bridgeTypeValue)) {
        return TedsConfigurationStatusFactory.ForTedsPropertyParseError(BridgeTypeIdentifier);
      }

      if (!_bridgeConfigurationTedsValueConverter.TryConvertValueFromTeds(bridgeTypeValue, out bridgeConfiguration)) {
        return TedsConfigurationStatusFactory.ForUnexpectedTedsPropertyValue(BridgeTypeIdentifier, bridgeTypeValue);
      }

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    private static TedsConfigurationStatus TryGetMinimumExcitationValue(this TedsInformation tedsInformation, out double minimumExcitationValue) {
      string minimumExcitationValueUnits;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(MinimumExcitationAmplitudeIdentifier, out minimumExcitationValue, out minimumExcitationValueUnits);
    }

    private static TedsConfigurationStatus TryGetMaximumExcitationValue(this TedsInformation tedsInformation, out double maximumExcitationValue) {
      string maximumExcitationValueUnits;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(MaximumExcitationAmplitudeIdentifier, out maximumExcitationValue, out maximumExcitationValueUnits);
    }

    private static TedsConfigurationStatus TryGetNominalExcitationValue(this TedsInformation tedsInformation, out double nominalExcitationValue) {
      string nominalExcitationValueUnits;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(NominalExcitationAmplitudeIdentifier, out nominalExcitationValue, out nominalExcitationValueUnits);
    }

    private static TedsConfigurationStatus TryGetNominalExcitationFrequency(this TedsInformation tedsInformation, out double nominalExcitationFrequencyValue) {
      string nominalExcitationFrequencyUnits;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(NominalExcitationFrequencyIdentifier, out nominalExcitationFrequencyValue, out nominalExcitationFrequencyUnits);
    }

    private static TedsConfigurationStatus TryGetStrainGageType(this TedsInformation tedsInformation, out TedsGageType strainGageType) {
      // SingleElement is also the out value when %GageType is missing or empty, so a caller cannot
      // tell success from failure by the value alone; only the status decides.
      strainGageType = TedsGageType.SingleElement;

      var gageType = tedsInformation.GetStringValueForPropertyName(GageTypeIdentifier);

      if (string.IsNullOrEmpty(gageType)) {
        return TedsConfigurationStatusFactory.ForTedsPropertyParseError(GageTypeIdentifier);
      }

      if (!_gageTypeTedsValueConverter.TryConvertValueFromTeds(gageType, out strainGageType)) {
        return TedsConfigurationStatusFactory.ForUnexpectedTedsPropertyValue(GageTypeIdentifier, gageType);
      }

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    private static TedsConfigurationStatus TryGetGageFactor(this TedsInformation tedsInformation, out double gageFactor) {
      string gageFactorUnits;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(GageFactorIdentifier, out gageFactor, out gageFactorUnits);
    }

    private static TedsConfigurationStatus TryGetPoissonCoefficient(this TedsInformation tedsInformation, out double poissonCoefficient) {
      string poissonCoefficientUnits;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(PoissonCoefficientIdentifier, out poissonCoefficient, out poissonCoefficientUnits);
    }

    private static TedsConfigurationStatus TryGetThermocoupleType(this TedsInformation tedsInformation, out ThermocoupleType thermocoupleType) {
      // Likewise, B is the out value when %TCType is missing and does not mean the sensor reported
      // a type B thermocouple.
      thermocoupleType = ThermocoupleType.B;

      string tempThermocoupleType = tedsInformation.GetStringValueForPropertyName(ThermocoupleTypeIdentifier);

      if (string.IsNullOrEmpty(tempThermocoupleType)) {
        return TedsConfigurationStatusFactory.ForTedsPropertyParseError(ThermocoupleTypeIdentifier);
      }

      if (!_thermocoupleTypeTedsValueConverter.TryConvertValueFromTeds(tempThermocoupleType, out thermocoupleType)) {
        return TedsConfigurationStatusFactory.ForUnexpectedTedsPropertyValue(ThermocoupleTypeIdentifier, tempThermocoupleType);
      }

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    private static TedsConfigurationStatus TryGetCjcSource(this TedsInformation tedsInformation, out CjcSource cjcSource) {
      // BuiltIn is the out value when %CJSource is missing or empty; the status, not this value,
      // tells whether the source was actually read.
      cjcSource = CjcSource.BuiltIn;

      // Template 36: Table A-25 CJC TEDS Parameters Source 

      string tempCjcSource = tedsInformation.GetStringValueForPropertyName(CjcSourceIdentifier);

      if (string.IsNullOrEmpty(tempCjcSource)) {
        return TedsConfigurationStatusFactory.ForTedsPropertyParseError(CjcSourceIdentifier);
      }

      // Matching ignores case, so the two recognized CJC texts may appear in any capitalization.
      if (!_cjcSourceTedsValueConverter.TryConvertValueFromTeds(tempCjcSource, out cjcSource)) {
        return TedsConfigurationStatusFactory.ForUnexpectedTedsPropertyValue(CjcSourceIdentifier, tempCjcSource);
      }

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    private static TedsConfigurationStatus TryGetRtdR0(this TedsInformation tedsInformation, out double rtdR0) {
      string rtdR0Units;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(RtdR0Identifier, out rtdR0, out rtdR0Units);
    }

    private static TedsConfigurationStatus TryGetRtdCoefficientA(this TedsInformation tedsInformation, out double rtdCoefficientA) {
      string rtdCoefficientAUnits;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(RtdCoefficientAIdentifier, out rtdCoefficientA, out rtdCoefficientAUnits);
    }

    private static TedsConfigurationStatus TryGetRtdCoefficientB(this TedsInformation tedsInformation, out double rtdCoefficientB) {
      string rtdCoefficientBUnits;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(RtdCoefficientBIdentifier, out rtdCoefficientB, out rtdCoefficientBUnits);
    }

    private static TedsConfigurationStatus TryGetRtdCoefficientC(this TedsInformation tedsInformation, out double rtdCoefficientC) {
      string rtdCoefficientCUnits;
      return tedsInformation.TryGetDoubleValueAndUnitsForPropertyName(RtdCoefficientCIdentifier, out rtdCoefficientC, out rtdCoefficientCUnits);
    }

    /// <summary>
    /// Reads a property of the form "number units". Missing or empty text gives a parse error, with
    /// the value left as NaN and the units empty. Text whose first token is not a number gives an
    /// unexpected-value status; in that case the value is 0 rather than NaN, because
    /// double.TryParse always assigns its out argument.
    /// </summary>
    internal static TedsConfigurationStatus TryGetDoubleValueAndUnitsForPropertyName(this TedsInformation tedsInformation, string propertyName, out double value, out string units) {
      units = string.Empty;
      value = double.NaN;

      var propertyString = tedsInformation.GetStringValueForPropertyName(propertyName);

      if (string.IsNullOrEmpty(propertyString)) {
        return TedsConfigurationStatusFactory.ForTedsPropertyParseError(propertyName);
      }

      // Splits only on the space character, so "350 Ohm" gives ["350","Ohm"] and "1.5e-3 V / V"
      // gives ["1.5e-3","V","/","V"].
      string[] stringValues = propertyString.Split(' ');
      // The first token is parsed with the invariant culture, so a period is the decimal separator
      // whatever the machine's locale. Sign, exponent and thousands separators are allowed, so
      // "-1,000.5" parses as -1000.5 and "2.3E-3" as 0.0023.
      if (!double.TryParse(stringValues[0],
                           NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent,
                           CultureInfo.InvariantCulture, out value)) {
        return TedsConfigurationStatusFactory.ForUnexpectedTedsPropertyValue(propertyName, propertyString);
      }

      // The remaining tokens are joined with no separator, so spaces inside the unit text are
      // lost: "1.5e-3 V / V" gives units "V/V", and a bare number gives an empty unit string.
      units = string.Join(string.Empty, stringValues.Skip(1));
      return TedsConfigurationStatusFactory.ForSuccess;
    }

    private static string GetStringValueForPropertyName(this TedsInformation tedsInformation, string propertyName) {
      // SingleOrDefault returns null when no property has this exact name and throws
      // InvalidOperationException when two or more do, so duplicated TEDS entries surface as an
      // exception rather than as a status.
      var tedsProperty = tedsInformation.TedsProperties.SingleOrDefault(p => p.Name == propertyName);

      // A missing property yields null, which every caller treats the same as an empty value.
      return tedsProperty?.Value;
    }

    #endregion internal TryGet[property] methods
  }
}
