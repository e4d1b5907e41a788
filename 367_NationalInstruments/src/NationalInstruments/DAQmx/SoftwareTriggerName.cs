namespace NationalInstruments.DAQmx
{
	/// <summary>
	/// Represents the named software triggers on a system.
	/// </summary>
	enum SoftwareTriggerName
	{
		/// <summary>
		///<include file='SoftwareTriggerNameDoc.xml' path='declaration/AdvanceTrigger'/>
		/// </summary>
		AdvanceTrigger = 12488,
	}
}
