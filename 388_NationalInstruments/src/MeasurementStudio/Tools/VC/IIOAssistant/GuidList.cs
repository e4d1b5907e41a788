/*
 * Holds fixed Guid values as static read-only fields, so other code can refer to each identifier
 * by name instead of repeating the literal.
 */
using System;

namespace NationalInstruments.MeasurementStudio.Tools.VC.IIOAssistant
{
	/// <summary>
	/// Creates guid references.
	/// </summary>
	static class GuidList
	{
		public static readonly Guid MeasurementStudioAssistant = new Guid("{F35B61A2-430C-4db4-B6F1-D94825665EC2}");

		public static readonly Guid VisaTask = new Guid("{542EE984-39AF-4e9a-89EA-57048D5EEF6E}");

		public static readonly Guid VCVisaComponent = new Guid("{E78026A6-F166-48f7-9DFA-985076B6346B}");
	}
}
