/*
 * A static class exposes GetRootStub, which takes no arguments, keeps no state and returns the
 * same fixed string, "0", on every call.
 */
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;

using System.Windows;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Composition;

public static class EntryPoint
{
    public static string GetRootStub() { return "0"; }
}
