using System;
using System.Security.Permissions;

namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
	#region Task Style declarations

	/// <summary>
	/// Defines the task style GUIDs used to create task style objects.
	/// </summary>
	[StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = Config.PublicKey)]
	public static class TaskStyle
	{
		/// <summary>
		/// Defines the GUIDs to use to create task style objects that are going to be
		/// used in Measurement Studio.
		/// </summary>
		public static class MeasurementStudio
		{
			/// <summary>
			/// The task style GUID used to create a DAQmx MAX mxb task object in the DAQmx Task Style Assistant.
			/// </summary>
			public static readonly Guid DaqmxAssistantMax = new Guid("{4F4910A5-76B4-46AA-96E2-7741F5C54D92}");

			/// <summary>
			/// The task style GUID used to create a DAQmx LabVIEW Blob task object in the DAQmx Task Style Assistant.
			/// </summary>
			public static readonly Guid DaqmxAssistantBlob = new Guid("{E9277224-B449-4337-8892-754E81487C71}");
		}
	}
	#endregion

	#region Code Style declarations

	/// <summary>
	/// Defines the guids to use to examine the code styles as specified in a template's values.
	/// </summary>
	[StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = Config.PublicKey)]
	public static class CodeStyle
	{
		/// <summary>
		/// Defines the GUIDs to use to examine the code styles specified in a template's values
		/// that are going to be used in Measurement Studio.
		/// </summary>
		public static class MeasurementStudio
		{
			/// <summary>
			/// The code style GUID representing C# code.
			/// </summary>
			public static readonly Guid MStudioCSharpCodeStyle = new Guid("{458495D5-4BA4-4c28-B46B-67F3DADB18C8}");
			/// <summary>
			/// The code style GUID representing Visual Basic code.
			/// </summary>
			public static readonly Guid MStudioVBCodeStyle = new Guid("{2FDF78F5-E914-4a75-9570-B04EDF5BC237}");
			/// <summary>
			/// The code style GUID representing C++ (or CLI) code.
			/// </summary>
			public static readonly Guid MStudioCppCodeStyle = new Guid("{BD40CF13-1FA0-4c8b-9606-8871F09831EA}");
			/// <summary>
			/// The code style GUID representing example code only without a real reference added.
			/// </summary>
			public static readonly Guid MStudioExampleCodeStyle = new Guid(0x0dbb3403u, 0xbbd7, 0x446f, 0xbd, 0xdc, 0x80, 0x3a, 0x9e, 0x80, 0x49, 0x31);
		}
	}
	#endregion

	/// <summary>
	/// Defines the MxbType enumeration.
	/// </summary>
	public enum MxbType
	{
		/// <summary>
		/// Specifies a max mxb file.
		/// </summary>
		Max,
		/// <summary>
		/// Specifies a project mxb file.
		/// </summary>
		Project
	};
}
