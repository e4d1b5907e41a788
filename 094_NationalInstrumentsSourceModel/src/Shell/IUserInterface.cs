using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Provides a framework to call some services from the ApplicationServices
	/// object. This interface also manages the resources on add and remove of ApplicationActions.
	/// </summary>
	/// <remarks>
	/// This interface in no way attempts to be a complete shell.
	/// </remarks>
	public interface IUserInterface
	{
		/// <summary>
		/// Event fired when the selected objects on the application changes.
		/// </summary>
		event EventHandler<SelectedChangedArgs> SelectedChanged;

		/// <summary>
		/// Event fired when the active document changes.
		/// </summary>
		event EventHandler<ActiveDocumentChangedArgs> ActiveDocumentChanged;

		/// <summary>
		/// Event fired when the active editor changes.
		/// </summary>
		event EventHandler<ActiveEditorChangedArgs> ActiveEditorChanged;

		/// <summary>
		/// Gets the active editor for the active document.
		/// </summary>
		DocumentEditControl ActiveDocumentEditor { get; }

		/// <summary>
		/// Gets the active document.
		/// </summary>
		Document ActiveDocument { get; }

		/// <summary>
		/// Gets the current root visual in the active document.
		/// </summary>
		DependencyObject ActiveRootVisual { get; }

		/// <summary>
		/// Gets a list of the currently selected objects.
		/// </summary>
		IEnumerable<IDesignerItem> ActiveSelection { get; }

		/// <summary>
		/// Gets the note set by the main shell on the root directory so the shell service can display it.
		/// </summary>
		string RootDirectory { get; }

		#region IProvidePresentationResources support.

		/// <summary>
		/// Adds application resources to the main ApplicationResources.
		/// </summary>
		/// <param name="resourceProvider">Contains presentation resources.</param>
		/// <exception cref="System.InvalidOperationException">
		/// InvalidOperationException
		/// </exception>
		void AddApplicationResources(IProvidePresentationResources resourceProvider);

		/// <summary>
		/// Removes an application resource.
		/// </summary>
		/// <param name="resourceProvider">Contains presentation resources.</param>
		/// <exception cref="System.InvalidOperationException">
		/// InvalidOperationException
		/// </exception>
		void RemoveApplicationResources(IProvidePresentationResources resourceProvider);

		/// <summary>
		/// Adds application resources to the main ApplicationResources.
		/// </summary>
		/// <param name="resources">Resources to add.</param>
		void AddApplicationResources(ResourceDictionary resources);

		/// <summary>
		/// Removes an application resource.
		/// </summary>
		/// <param name="resources">Resources to remove.</param>
		/// <exception cref="System.InvalidOperationException">
		/// InvalidOperationException
		/// </exception>
		void RemoveApplicationResources(ResourceDictionary resources);

		#endregion
	}
}
