/*
 * Holds one shared datasheet factory, created by the static Instance initializer. It reads
 * DAQmxDeviceCaps.json from the directory that holds this assembly and is wrapped in
 * DatasheetFactoryWithCache.
 */
using NationalInstruments.Core.IO;
using System.Reflection;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
	internal sealed class DatasheetFactoryManager
	{
		private const string JsonFileName = "DAQmxDeviceCaps.json";

		public static DatasheetFactoryManager Instance { get; } = new DatasheetFactoryManager();

		private DatasheetFactoryManager()
		{
			// Location is the assembly's file path, so the JSON file must sit next to the DLL.
			var assemblyLocation = Assembly.GetAssembly(typeof(DatasheetFactoryManager)).Location;
			var assemblyDirectory = LongPath.GetDirectoryName(assemblyLocation);
			var jsonFilePath = LongPath.Combine(assemblyDirectory, JsonFileName);

			var rawDatasheetFactory = new DatasheetFactory(jsonFilePath);
			DatasheetFactory = new DatasheetFactoryWithCache(rawDatasheetFactory);
		}

		public IDatasheetFactory DatasheetFactory { get; }
	}
}
