using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Runtime.Serialization.Json;
using NationalInstruments.Licensing;

namespace NationalInstruments.Composition
{
	/// <summary>
	/// A delegate for code that can filter component directories.
	/// </summary>
	/// <param name="directory">The component directory.</param>
	/// <param name="manifest">The manifest from the component.</param>
	public delegate FilterResult FilterComponentDirectory(string directory, NIManifest manifest);
}
