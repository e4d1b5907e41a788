using System.Runtime.CompilerServices;

// The tests feed a capture into the buffer's sink and read a playback source through their internal members.
[assembly: InternalsVisibleTo("197_NationalInstrumentsX3PluginsSoun.Tests")]
