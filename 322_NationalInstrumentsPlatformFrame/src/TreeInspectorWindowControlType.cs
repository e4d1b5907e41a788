/*
 * Registers the tree inspector control as a tool window type through MEF composition. The class
 * exports itself as IToolWindowType, and all of its behavior comes from the generic ToolWindowType
 * base bound to TreeInspectorWindowControl.
 */
using System.ComponentModel.Composition;

using System.Windows;
using System.Windows.Controls;

using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Client;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Dockview;

using Divelements.SandRibbon;

using NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow;
using NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow.ContentSets;
using NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow.ContentPresenters;
using NationalInstruments.PlatformFramework.Diagnostics;
using NationalInstruments.Controls;


namespace NationalInstruments.PlatformFramework.Diagnostics
{
	/// <summary>
	/// The class body is empty, so these export metadata entries are the only configuration it
	/// adds: weight, creation mode and timing, pinning, default right-hand location, empty image
	/// paths and an empty associated document type.
	/// </summary>
	[Name(typeof(TreeInspectorWindowControl))]
	[ExportMetadata("Weight", 0.5)]
	[ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.SingleButton)]
	[ExportMetadata("ForceOpenPinned", false)]
	[ExportMetadata("UniqueID", "{904b435c-a447-4a94-a5f8-d9317b9eaa83}")]
	[ExportMetadata("SmallImagePath", "")]
	[ExportMetadata("LargeImagePath", "")]
	[ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.OnWindowCreationVisible)]
	[Export(typeof(IToolWindowType))]
	[ExportMetadata("DefaultLocation", ToolWindowLocation.Right)]
	[ExportMetadata("AssociatedDocumentType", "")]
	public class TreeInspectorWindowControlType : ToolWindowType<TreeInspectorWindowControl>
	{
	}
}
