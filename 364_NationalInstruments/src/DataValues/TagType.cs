namespace NationalInstruments.DataValues
{
	/// <summary>
	/// Define all the TagTypes accepted by the tagging system.
	/// </summary>
	public enum TagType
	{
		/// <summary>TagType is unknown. The data value might have a TAG type not used in our tools.</summary>
		kNoTagType = 0,
		/// <summary>TagType is DSC. Also called Logos</summary>
		kDSCTagType = 1,
		/// <summary>TagType is kOldDAQTagType.</summary>
		kOldDAQTagType = 2,
		/// <summary>TagType is kIVITagType.</summary>
		kIVITagType = 3,
		/// <summary>TagType is kVISATagType.</summary>
		kVISATagType = 4,
		/// <summary>TagType is kGenClassTagType.</summary>
		kGenClassTagType = 5,
		/// <summary>TagType is unused anymore and left here for compatibility with previous releases.</summary>
		kUnusedTagType1 = 6,
		/// <summary>TagType is used by the type dynamic_type.</summary>
		kFPTagType = 7,
		/// <summary>TagType is used by the type motion_driver.</summary>
		kMotionTagType = 8,
		/// <summary>TagType is reserved for the Tag For NewDAQ Task.</summary>
		kDAQmxTaskTagType = 9,
		/// <summary>TagType is reserved for the Tag For NewDAQ AIAOChannel.</summary>
		kDAQmxChannelTagType = 10,
		/// <summary>TagType is reserved for the Tag For NewDAQ Scale.</summary>
		kDAQmxScaleTagType = 11,
		/// <summary>TagType is reserved for the Tag For the NewDAQ Device.</summary>
		kDAQmxDeviceTagType = 12,
		/// <summary>TagType is reserved for the Tag For the NewDAQ Terminal.</summary>
		kDAQmxTerminalTagType = 13,
		/// <summary>TagType is reserved for the Tag For NewDAQ PhysChan.</summary>
		kDAQmxPhysChanTagType = 14,
		/// <summary>TagType is reserved for the Tag For NewDAQ Trigger.</summary>
		kDAQmxTriggerTagType = 15,
		/// <summary>TagType is reserved for the Tag For NewDAQ Switch.</summary>
		kDAQmxSwitchTagType = 16,
		/// <summary>TagType is reserved for the Tag For NewDAQ Signal.</summary>
		kDAQmxSignalTagType = 17,
		/// <summary>TagType is reserved for things that are no longer used, but included for compatibility.</summary>
		kUnusedTagType2 = 18,
		/// <summary>TagType is reserved for the Tag for CAN Tasks.</summary>
		kCANTaskTagType = 19,
		/// <summary>TagType is reserved for the Tag for Interfaces within CAN Tasks.</summary>
		kCANInterfaceTagType = 20,
		/// <summary>TagType is reserved for the Tag for Channels within CAN Tasks.</summary>
		kCANChannelTagType = 21,
		/// <summary>TagType is reserved for the Tag For VISA SESSION OPEN.</summary>
		kVISAOpenSessionTagType = 22,
		/// <summary>TagType is reserved for the Tag For IVI SESSION OPEN.</summary>
		kIVIOpenSessionTagType = 23,
		/// <summary>Reserved for the number of TagTypes defined within the RTE.  Note: this should be last in the list.</summary>
		kNumTagTypes
	}
}
