/*
 * Registers a package references tool window with the shell through export metadata, including its
 * identity, icon, lazy creation on focus and default placement at the right bottom. When the shell
 * creates the window, CreateToolWindow builds a PackageReferencesViewModel over the package
 * references definition of the project active at that moment.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Linking;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>
	/// The UniqueID metadata and the WindowId field share WindowIdValue, so both identify the same
	/// window.
	/// </summary>
	[Export(typeof(IToolWindowType))]
	[ExportMetadata("UniqueID", WindowIdValue)]
	[Name(typeof(PackageReferencesControl))]
    [ExportMetadata("SmallImagePath", "pack://application:,,,/NationalInstruments.ComponentEditor;component/Resources/ProjectReferences_16x16.png")]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.WhenFocused)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.LazyLoad)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.RightBottom)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("Weight", .22)]
    [ExportMetadata("ForceOpenPinned", true)]
    [ExportMetadata("VisibleInApplicationMenu", VisibilityOption.VisibleInPreferredContainer)]

	[SuppressMessage("Microsoft.StyleCop.CSharp.SpacingRules", "SA1025:CodeMustNotContainMultipleWhitespaceInARow", Justification = "Reviewed")]
	public class PackageReferencesControlType : ToolWindowType
	{
		/// <summary>
		/// The id of the window.
		/// </summary>
		public static readonly Guid WindowId = new Guid(WindowIdValue);
        /// <summary>
        /// A const can appear in attribute arguments, which a Guid cannot. WindowId parses this
        /// same string once.
        /// </summary>
        public const string WindowIdValue = "{9AF82915-EBBC-4DAA-BBB5-C83432FFABA4}";

        /// <summary>
        /// Creates the view model that can run this type of tool window.
        /// </summary>
        /// <param name="editSite">The EditSite for the tool window.</param>
        /// <returns>The new tool window.</returns>
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            // EditSite is set by the object initializer, which runs after the constructor, so the
            // constructor cannot use the edit site.
            return new PackageReferencesViewModel(editSite.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject.GetPackageReferencesDefinitionUnderNullTarget())
            {
                EditSite = editSite,
            };
        }
	}
}
