using System;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Internal
{
	/// <summary>
	/// Contains constants that describe the current assembly.
	/// </summary>
	class LansaRel
	{
		/// <summary>
		/// The version of the assembly.
		/// </summary>
		public const string Version = "9.0.0.0";

		/// <summary>
		/// The readable version of the assembly (&lt;major&gt;.&lt;minor&gt;&lt;patch&gt;f&lt;build&gt;[b&lt;beta&gt;]).
		/// </summary>
		public const string ReadableFileVersion = "9.10.0f685";

		/// <summary>
		/// A version number of the form (&lt;major&gt;.&lt;minor&gt;.&lt;build&gt;.&lt;revision&gt;) for this
		/// assembly.
		/// </summary>
		public const string FileVersion = "9.10.0.49837";

		/// <summary>
		/// User consumable product version.
		/// </summary>
		public const string ProductVersion = "2023 Q4";

		/// <summary>
		/// The year in which the file was built as a four-digit number.
		/// </summary>
		public const int FileBuildYear = 2023;
	}
}
