using NationalInstruments.VI.Server;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace NationalInstruments.HtmlVI.SourceModel
{
	/// <summary>
	/// Represents the internal HTML and JavaScript resources needed to support panels for the HtmlVI panel.
	/// This class is a singleton. There shall only be one instance of this class in ExecutionFramework.
	/// Registration of resources is handled in this class internally.
	/// </summary>
	public class HtmlVIHtmlResources : VIHtmlResources
	{
		#region Constructor and instance methods
		/// <summary>
		/// These are embedded-resource manifest names. The namespace prefix is part of the name, so
		/// renaming the json files or the default namespace requires changing these too.
		/// </summary>
		private const string _resourcesFileName = "NationalInstruments.LabVIEW.HtmlVI.Resources.LVjsResources.json";
		private const string _minifiedResourcesFileName = "NationalInstruments.LabVIEW.HtmlVI.Resources.LVjsResources.min.json";

		// Private constructor to avoid any initializaiton other than what is in this class.
		private HtmlVIHtmlResources()
		{
		}

		// Returns the instance of this class. All other classes should call HtmlVIHtmlResource.Instance to get instance of this class.
		private static VIHtmlResources ResourcesInstance()
		{
			// This runs from the static Instance initializer, so Initialize runs on first use of
			// the type. If it throws, the exception surfaces as TypeInitializationException, and
			// the type stays unusable for the rest of the AppDomain.
			var resources = new HtmlVIHtmlResources();
			resources.Initialize();
			return resources;
		}
		#endregion

		/// <summary>
		/// Gets the single Instance for this class. Use this property to access anything in this class.
		/// </summary>
		public static readonly VIHtmlResources Instance = ResourcesInstance();

		/// <summary>
		/// Returns a string containing the qualified file name including the namespace
		/// that contains the resource file. This must be an embedded resource.
		/// This file is expected to contain a collection with a single json object with
		/// keys representing the directories leading to a single resource and then a key for that resource
		/// with a value of an array of dependencies for that loaded resource.
		/// </summary>
		protected override string ResourcesFileName
		{
			get
			{
				return _resourcesFileName;
			}
		}

		/// <summary>
		/// Returns a string containing the qualified file name including the namespace
		/// that contains the minified resource file. This must be an embedded resource.
		/// This file is expected to contain a collection with a single json object with
		/// keys representing the directories leading to a single resource and then a key for that resource
		/// with a value of an array of dependencies for that loaded resource.
		/// </summary>
		protected override string MinifiedResourcesFileName
		{
			get
			{
				return _minifiedResourcesFileName;
			}
		}

		/// <summary>
		/// Returns the assembly to be used for loading the file used in ResourcesFileName.
		/// </summary>
		protected override Assembly ResourceAssembly
		{
			get
			{
				// The resources are read from the assembly holding this class, so both json files
				// must be embedded there.
				return typeof(HtmlVIHtmlResources).Assembly;
			}
		}

		/// <summary>
		/// Returns the default execution engine name to use when registering resources.
		/// Returns vireo for html vi.
		/// </summary>
		protected override string DefaultExecutionEngineName
		{
			get { return "Vireo"; }
		}

		/// <summary>
		/// Creates an instance of this class for testing.
		/// </summary>
		internal static HtmlVIHtmlResources CreateForTests(Stream resourcesStream, Stream minifiedResourcesStream, Func<string, string, bool, IReadOnlyList<string>> getFilesInDirectory)
		{
			// Test instances bypass Instance and load from the given streams and file-lister, so
			// tests neither share nor touch the singleton.
			HtmlVIHtmlResources resources = new HtmlVIHtmlResources();
			resources.Initialize(resourcesStream, minifiedResourcesStream, getFilesInDirectory);
			return resources;
		}
	}
}
