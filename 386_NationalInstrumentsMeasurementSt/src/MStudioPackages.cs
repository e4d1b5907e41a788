using System.Security.Permissions;

namespace NationalInstruments.MeasurementStudio
{
	/// <summary>
	/// Defines the GUIDs for Measurement Studio package types.
	/// </summary>
	public static class MStudioPackages
	{
		/// <summary>
		/// Defines a GUID referring to the .NET Measurement Studio
		/// Enterprise edition service pack.
		/// </summary>
		public const string Enterprise = "{C61B6253-8810-49F5-AFEC-39B20FE9912C}";
		/// <summary>
		/// Defines a GUID referring to the .NET Measurement Studio
		/// Professional edition service pack.
		/// </summary>
		public const string Professional = "{122139A4-B578-403E-92F6-FD74915C20F3}";
		/// <summary>
		/// Defines a GUID referring to the .NET Measurement Studio
		/// Standard edition service pack.
		/// </summary>
		public const string Standard = "{30516900-2DE7-48AC-A021-4DA17C7C2F7D}";
		/// <summary>
		/// Defines a GUID referring to the .NET Measurement Studio
		/// Debug build service pack.
		/// </summary>
		public const string Debug = "{F71DE89E-29E3-4041-B890-165ABA077763}";
		/// <summary>
		/// Defines a GUID referring to the .NET Measurement Studio
		/// Compile only service pack.
		/// </summary>
		public const string Compile = "{DF285564-A6FB-4F4C-8E56-6D3CB92469FF}";
		/// <summary>
		/// Defines a GUID referring to the .NET Measurement Studio
		/// Evaluation edition service pack.
		/// </summary>
		public const string Evaluation = "{714F7501-0755-4723-8436-0C7A80B4E235}";
		/// <summary>
		/// Defines a GUID referring to the .NET Measurement Studio
		/// Case Construction Controls edition service pack.
		/// </summary>
		public const string MCC = "{6D6C7686-9319-4824-A5B6-EDC8CFFFAAEC}";
		/// <summary>
		/// Defines a GUID referring to the .NET Measurement Studio
		/// Case Construction Controls Evaluation edition service pack.
		/// </summary>
		public const string MCCEvaluation = "{3258C990-7FA5-4369-9B08-26F133DCC4E5}";
	}
}
