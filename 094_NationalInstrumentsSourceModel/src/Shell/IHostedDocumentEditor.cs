using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// This interface is implemented by any object the will host presentable content. This object
	/// is not called by the host but the host is capable of providing its services. It is expected
	/// that implementers will inherit from DocumentEditControl for hosting a source model document.
	/// </summary>
	public interface IHostedDocumentEditor : IDisposable
	{
		/// <summary>
		/// Gets the editing control for the document.
		/// </summary>
		FrameworkElement Editor { get; }

		/// <summary>
		/// Gets the document for which this object is editing.
		/// </summary>
		Document Document { get; }

		/// <summary>
		/// Indicates whether an object attempting to close this control should
		/// silently close without a save prompt.
		/// </summary>
		bool SilentClose { get; set; }

		/// <summary>
		/// Attempts to prepare the document for close. The model itself should be left in an
		/// unopened state.
		/// </summary>
		/// <param name="precloseComplete">Delegate to call when the close is complete.</param>
		/// <returns>Flag indicating whether or not the close is complete.</returns>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "preclose", Justification = "TODO")]
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Preclose", Justification = "TODO")]
		bool Preclose(SaveComplete precloseComplete);

		/// <summary>
		/// Completes the document close.
		/// </summary>
		void Close();
	}
}
