using System.Runtime.CompilerServices;

// Written new: the tests decompose the UDP nodes' DFIR (UdpWriteNode), which is internal.
[assembly: InternalsVisibleTo("258_NationalInstruments.Tests")]
