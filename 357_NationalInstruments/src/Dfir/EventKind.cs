using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The different LabVIEW event kind types
    /// </summary>
	public enum EventKind : int
	{
        /// <summary>
        /// App event 
        /// </summary>
		Application = 0,

        /// <summary>
        /// UI Event
        /// </summary>
		UI = 1,

        /// <summary>
        /// UDR Refnum
        /// </summary>
		UdrRefnum = 2,

        /// <summary>
        /// UDR TagRefnum
        /// </summary>
		UdrTagRefnum = 3,

        /// <summary>
        /// User event
        /// </summary>
		User = 4,

        /// <summary>
        /// Static, registered endpoint
        /// </summary>
		RegisteredStatic = 5,

        /// <summary>
        /// Dynamic, non UDR non FP;
        /// </summary>
		NonUdrDynamic = 6,
		// Named by the native target's serializer.
		Notifier = 7,
		// Named by the web target's allocator: the event structure's timeout case.
		Timeout = 8,
    }

    /// <summary>
    /// The different LabVIEW event source kind types
    /// </summary>
    public enum EventSourceKind : int
    {
        /// <summary>
        /// the blank global event source is undefined.
        /// </summary>
        None = 0,

        /// <summary>
        /// dynamic reg - you can specify it with a string or refnum
        /// </summary>
        Dynamic = 1,

        /// <summary>
        /// A DialogControlGroup 
        /// </summary>
        DialogControlsGroup = 2,

        /// <summary>
        /// A Control on the FP
        /// </summary>
        Control = 3,

        /// <summary>
        /// The application
        /// </summary>
        Application = 4,

        /// <summary>
        /// This VI
        /// </summary>
        VI = 5,

        /// <summary>
        /// A DialogActiveX Group
        /// </summary>
        DialogActiveXGroup = 6,

        /// <summary>
        /// A DialogSplitters Group 
        /// </summary>
        DialogSplittersGroup = 7
    }
}
