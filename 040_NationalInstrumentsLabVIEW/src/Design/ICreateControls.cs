using System;
using System.Collections.Generic;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.Design
{
	/// <summary>
	/// Interface used by the <see cref="ControlCreationCommandHandler"/> to create controls.
	/// </summary>
	public interface ICreateControls
	{
		/// <summary>
		/// Gets a list of palette elements that this creator can make for the specified type.
		/// </summary>
		/// <param name="type">Type of the element to create.</param>
		/// <param name="indicator">True if you want an indicator.</param>
		/// <returns>List of <see cref="PaletteElementLeaf"/> that can create this type.</returns>
		IEnumerable<PaletteElementLeaf> GetControlsForType(IDataType type, bool indicator);
		/// <summary>
		/// Gets a list of palette elements that this creator can make for the specified terminal information.
		/// </summary>
		/// <param name="terminal">Terminal attributes of the element to create.</param>
		/// <param name="indicator">True if you want an indicator.</param>
		/// <returns>List of <see cref="PaletteElementLeaf"/> that can create this terminal.</returns>
		IEnumerable<PaletteElementLeaf> GetControlsForTerminal(Terminal terminal, bool indicator);
		/// <summary>
		/// Creates an XamlElement for the type and location
		/// specified.
		/// </summary>
		/// <param name="element">Palette element that is specifying the creation of the element.</param>
		/// <param name="type">Type of the element to create.</param>
		/// <param name="indicator">True if you want an indicator.</param>
		/// <param name="mergeLocation">Location where to place new element.</param>
		/// <returns>The newly created xaml element.</returns>
		XamlElement CreateXamlElement(PaletteElementLeaf element, IDataType type, bool indicator, Element mergeLocation);
	}
}
