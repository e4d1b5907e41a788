/*
 * Defines a palette category type that derives from ExternalLibraryPaletteCategory and adds
 * nothing but a forwarding constructor.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.MocCommon;
using NationalInstruments.NativeTarget;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ExternalCode.Design
{ 
	/// <summary>
	/// It adds no members, so its behavior is the base class's, while a distinct runtime type can
	/// still be checked for.
	/// </summary>
	public class ExternalLibraryProjectBasedPaletteCategory : ExternalLibraryPaletteCategory
    {
		/// <summary>
		/// Hands all six arguments to the base constructor unchanged and in order, with no checks
		/// here, so null or empty values reach the base as given.
		/// </summary>
		public ExternalLibraryProjectBasedPaletteCategory(string name,
			string image,
			string uniqueId,
			string paletteIdentifier,
			double weight,
			Envoy envoy) : base(name, image, uniqueId, paletteIdentifier, weight, envoy)
		{ }
	}

}
