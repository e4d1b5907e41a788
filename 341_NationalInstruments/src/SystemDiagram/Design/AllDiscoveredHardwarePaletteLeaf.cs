using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Restricted;
using System.Runtime.Serialization;

namespace NationalInstruments.SystemDiagram.Design
{
	/// <summary>
	/// Palette element that can be used to display all the elements contained in a discovered hardware palette.
	/// </summary>
	/// <remarks>
	/// This element is distinct from the <see cref="DiscoveredHardwarePaletteLeaf"/> in that it actually has no
	/// corresponding component (since it refers to every device connected to the system) and all of its visual
	/// elements are passed to it upon creation (because it does not otherwise have access to a <see cref="PaletteTopLevelSystem"/>).
	/// </remarks>
	[DataContract]
	internal sealed class AllDiscoveredHardwarePaletteLeaf : NationalInstruments.SourceModel.PaletteElementLeaf
	{
		public const string AllCategoryIcon = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CategoryAll_40x40.xml";
		public const string AllLeafHelpId = "AllLeaf";

		/// <summary>
		/// The base constructor receives a fresh Guid, so each "all" leaf gets a new unique id that
		/// is not tied to any component.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public AllDiscoveredHardwarePaletteLeaf(string hardwareAlias, string target, int numberOfElements, double weight) :
			base(FormatDisplayName(hardwareAlias), AllCategoryIcon, target, Guid.NewGuid().ToString(), weight)
		{
			// ShortName always stays the plain localized text, even after UpdateDisplayName gives
			// Display the alias.
			ShortName = LocalizedStrings.DiscoveredHardwareAllLeafShortName;
			ElementId = ContextHelpHelper.CategoryHelpId(AllLeafHelpId);
			// Stores the field directly rather than calling SetNumberOfElementsToDisplay, so no
			// change notification fires during construction.
			_numberOfElementsToDisplay = numberOfElements;
		}

		public void UpdateDisplayName(string hardwareAlias)
		{
			Display = FormatDisplayName(hardwareAlias);
		}

		private static string FormatDisplayName(string hardwareAlias)
		{
			// Without an alias the short name is used alone, rather than formatting the template
			// with an empty alias.
			if (string.IsNullOrEmpty(hardwareAlias))
			{
				return LocalizedStrings.DiscoveredHardwareAllLeafShortName;
			}

			return LocalizedStrings.DiscoveredHardwareAllLeafDisplayNameFormat.FormatWithCurrentCulture(hardwareAlias);
		}

		#region TopLevelSystem palette overlay

		private int _numberOfElementsToDisplay;

		/// <inheritdoc/>
		/// <remarks> This property is used to set the number displayed on the overlay.</remarks>
		public override int NumberOfElementsToDisplay => _numberOfElementsToDisplay;

		/// <summary>
		/// Sets the number of elements to display.
		/// </summary>
		/// <param name="numberOfElementsToDisplay">The number to display as an overlay.</param>
		public void SetNumberOfElementsToDisplay(int numberOfElementsToDisplay)
		{
			// Notifies only on a real change; it raises DisplayNumberOfElements because that value
			// is derived from the count.
			if (_numberOfElementsToDisplay != numberOfElementsToDisplay)
			{
				_numberOfElementsToDisplay = numberOfElementsToDisplay;
				Notify(nameof(NumberOfElementsToDisplay));
				Notify(nameof(DisplayNumberOfElements));
			}
		}

		/// <inheritdoc/>
		/// <remarks> TopLevelSystem overlay does not support setting <see cref="DisplayNumberOfElements"/>
		/// through this mechanism. Instead, <see cref="SetNumberOfElementsToDisplay"/> should be used to set
		/// the number to display and enable the overlay. To remove the overlay, set the number to display
		/// to 0 using <see cref="SetNumberOfElementsToDisplay"/>. </remarks>
		/// <exception cref="NotSupportedException">The setter is thrown when called.</exception>
		public override bool DisplayNumberOfElements
		{
			// The badge shows only for a positive count, so setting 0 or a negative number hides
			// it.
			get { return NumberOfElementsToDisplay > 0; }

			// Visibility follows the count alone, so any attempt to set this property throws.
			set { throw new NotSupportedException(); }
		}

		#endregion TopLevelSystem palette overlay

		#region MultiSelection

		/// <inheritdoc/>
		/// <remarks>The AllDiscoveredHardwarePaletteLeaf cannot participate in a MultiSelection.
		/// It needs its parent DiscoveredHardwarePaletteCategory to expand and generate MultiSelection.</remarks>
		public override bool ParticipatesInMultiSelection => false;

		#endregion MultiSelection
	}
}
