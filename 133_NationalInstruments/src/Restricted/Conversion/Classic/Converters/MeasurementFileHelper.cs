/*
 * Creates a constant holding a file path and wires it, or docks it, to a file-name terminal of the
 * instrument call. A relative path is first made absolute under a data folder inside the user's
 * personal documents folder. An absolute path is used unchanged.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using Path = NationalInstruments.Core.IO.LongPath;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    internal static class MeasurementFileHelper
    {
        public static async Task CreateAndWireFileNameConstantAsync(BasicObjectConversionContext context, InstrumentUse instanceVICall,
            WireableTerminal fileNameTerminal, NIPath staticFilePath)
        {
            var path = staticFilePath;
            if (staticFilePath.PathType == NIPathType.Relative)
            {
                // For example, a relative path "a\b.dat" becomes the documents folder, then the
                // data subfolder, then "a\b.dat".
                path = NIPath.FromWindowsPath(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\LabVIEW Data\", staticFilePath.ToWindowsPath()));
            }
            // The constant is positioned using the call's bounds.
            await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(
                context, SolvaNia.Path, instanceVICall.Bounds, fileNameTerminal, false, path);
        }
    }
}
