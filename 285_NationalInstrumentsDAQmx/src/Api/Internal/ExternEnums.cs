namespace NationalInstruments.DAQmx.Api.Internal
{
	///Defines the AOIdleOutputBehaviorMapper
	internal enum AOIdleOutputBehavior
	{   //ZeroVolts
		/// <summary>
		/// Values are driver codes passed as ints, not ordinals. HighImpedance 12527 equals
		/// AOPowerUpOutputBehavior.HighImpedance.
		/// </summary>
		ZeroVolts = 12526,
		//HighImpedance
		HighImpedance = 12527,
		//MaintainExistingValue
		MaintainExistingValue = 12528,
	}

	///Defines the ADC Timing Mode MapperGroup
	internal enum ADCTimingMode
	{   //HighResolution
		/// <summary>
		/// Members are not in numeric order (Custom 10137 is listed last), so codes cannot be
		/// inferred from position.
		/// </summary>
		HighResolution = 10195,
		//HighSpeed
		HighSpeed = 14712,
		//Best50HzRejection
		Best50HzRejection = 14713,
		//Best60HzRejection
		Best60HzRejection = 14714,
		//Automatic
		Automatic = 16097,
		//Custom
		Custom = 10137,
	}

	///Defines the Acquisition Type Grouping
	internal enum AcquisitionType
	{   //FiniteSamples
		FiniteSamples = 10178,
		//ContinuousSamples
		ContinuousSamples = 10123,
		//HardwareTimedSinglePoint
		HardwareTimedSinglePoint = 12522,
	}

	/// <summary>
	/// Unlike the enums around them, ADE and Action use plain 0-based values rather than driver
	/// codes.
	/// </summary>
	internal enum ADE
	{
		LabVIEW = 0,
		Cvi = 1,
		MStudio = 2,
	}

	///Defines the AOPowerUpOutputBehavior Value
	internal enum AOPowerUpOutputBehavior
	{   //Voltage
		/// <summary>
		/// Voltage 10322 and Current 10134 equal the AOOutputChannelType members, so converting
		/// between these enums by integer value keeps those two meanings.
		/// </summary>
		Voltage = 10322,
		//Current
		Current = 10134,
		//HighImpedance
		HighImpedance = 12527,
	}

	///Defines the AOOutputChannelType Mapper Value
	internal enum AOOutputChannelType
	{   //Voltage
		Voltage = 10322,
		//Current
		Current = 10134,
		//FunctionGeneration
		FunctionGeneration = 14750,
	}

    // Accelerometer Charge Sensitivity Units; NOT normal DAQmx mapper values
	// used to instead of string for Sensitivity Unit
    internal enum AccelChargeSensitivityUnits
    {
        PicoCoulombsPerG = 16099,
        PicoCoulombsPerMetersPerSecondSquared = 16100,
        PicoCoulombsPerInchesPerSecondSquared = 16101,
    }

    // Accelerometer Sensitivity Unit 1 Mapper Group Values
    internal enum AccelSensitivityUnits1
    {
        MillivoltsPerG = 12509,
        VoltsPerG = 12510,
    }

    // Acceleration Units Group 2 Values
    internal enum AccelUnits2
    {
        G = 10186,
        MetersPerSecondSquared = 12470,
        InchesPerSecondSquared = 12471,
        /// <summary>
        /// FromCustomScale is 10065 in every units enum here.
        /// </summary>
        FromCustomScale = 10065
    }

    // Active Level Values
    internal enum ActiveLevel
    {
        AboveLevel = 10093,
        BelowLevel = 10107
    }

    internal enum Action
    {
    	/// <summary>
    	/// Commits the given resources.
    	/// </summary>
    	Commit = 0,
    	/// <summary>
    	/// Cancels the given resources.
    	/// </summary>
    	Cancel = 1,
    }

    // Angle Units Group 1 Values
    internal enum AngleUnits1
    {
        Degrees = 10146,
        Radians = 10273,
        FromCustomScale = 10065
    }

    // Angle Units Group 2 Values
    internal enum AngleUnits2
    {
        Degrees = 10146,
        Radians = 10273,
        Ticks = 10304,
        FromCustomScale = 10065
    }

    // Angular Velocity Units Group 2 Values
    internal enum AngularVelocityUnits
    {
        RPM = 16080,
        RadiansPerSecond = 16081,
        DegreesPerSecond = 16082,
        FromCustomScale = 10065
    }

	///Defines the Wiring method for Exitation Wire Mode (AWF)
	internal enum ACExcitWireMode
	{   
		///4 wire
		FourWire = 4,
		///5 wire
		FiveWire = 5,
		///6 wire
		SixWire = 6,
	}
}
