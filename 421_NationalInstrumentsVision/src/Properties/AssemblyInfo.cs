// Written for the build: the analysis assembly (part 075) reaches this assembly's internal members throughout
// (VisionImage._image, Roi._roi, Utilities, VisionDllCommon and the native structures).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("NationalInstruments.Vision.Analysis")]
