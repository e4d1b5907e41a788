// TEMPORARY SCRATCH (work in progress, not part of the part): placeholders that let the compiler get past
// declaration errors to the method bodies. Each line stands for a namespace that 364's usings name and that no
// file declares yet (their types are still to be written, or the using is stale and must go), for the missing
// desktop CompositionHost/CompositionSet, and for a few classes still to be written. Delete this file, and the two
// <!--SCRATCH--> lines of 364_NationalInstruments.csproj, once those are done.
namespace NationalInstruments.Collections { internal class ZzScratch1 { } }
namespace NationalInstruments.Common { internal class ZzScratch2 { } }
namespace NationalInstruments.Composition.Security { internal class ZzScratch3 { } }
namespace NationalInstruments.Configuration { internal class ZzScratch4 { } }
namespace NationalInstruments.Core.CompilerServices { internal class ZzScratch6 { } }
namespace NationalInstruments.Core.Diagnostics { internal class ZzScratch7 { } }
namespace NationalInstruments.Core.FlatBuffers { internal class ZzScratch8 { } }
namespace NationalInstruments.Core.Internal { internal class ZzScratch9 { } }
namespace NationalInstruments.Core.Support { internal class ZzScratch12 { } }
namespace NationalInstruments.DataInfrastructure.ElementDescriptors { internal class ZzScratch13 { } }
namespace NationalInstruments.DataInfrastructure.WaveformHistory { internal class ZzScratch14 { } }
namespace NationalInstruments.DataTypes.Native { internal class ZzScratch15 { } }
namespace NationalInstruments.DataValues.DataConversion { internal class ZzScratch16 { } }
namespace NationalInstruments.DataValues.Descriptors { internal class ZzScratch17 { } }
namespace NationalInstruments.DataValues.Restricted { internal class ZzScratch18 { } }
namespace NationalInstruments.Internal.EventTrace { internal class ZzScratch19 { } }
namespace NationalInstruments.Interop { internal class ZzScratch20 { } }
namespace NationalInstruments.Presentation { internal class ZzScratch21 { } }
namespace NationalInstruments.Reflection { internal class ZzScratch22 { } }
namespace NationalInstruments.ResourceManagement { internal class ZzScratch23 { } }
namespace NationalInstruments.Resources { internal class ZzScratch24 { } }
namespace NationalInstruments.Restricted.DataTypes.Support { internal class ZzScratch26 { } }
namespace NationalInstruments.Restricted.Errors { internal class ZzScratch27 { } }
namespace NationalInstruments.SourceModel.Authoring { internal class ZzScratch28 { } }
namespace NationalInstruments.SystemServices { internal class ZzScratch29 { } }
namespace NationalInstruments.Threading { internal class ZzScratch30 { } }
namespace NationalInstruments.Utilities { internal class ZzScratch31 { } }
namespace NationalInstruments.VI { internal class ZzScratch32 { } }
namespace NationalInstruments.Core.IO { public class OpenFileName {} public abstract class LongPathFileDialog { protected abstract bool ShowDialogInternal(OpenFileName o); } }
namespace NationalInstruments.Core { public class SharedMemoryAllocator {} }
namespace NationalInstruments.DynamicProperties { public class BasicPropertyLocalStorage {} }
namespace NationalInstruments.DataValues { public class ArrayElementIndexConverter : System.ComponentModel.TypeConverter {} public struct HistoryBuffer2DDescriptor<T> {} }
namespace NationalInstruments.Resources.Globalization { internal class ZzScratchG { } }
namespace NationalInstruments.Common.Utilities { internal class ZzA {} }
namespace NationalInstruments.Common.Internal.ExceptionHandling { internal class ZzB {} }
namespace NationalInstruments.VI.Design { internal class ZzC {} }
namespace NationalInstruments.SystemServices.PackageManagement { internal class ZzD {} }
namespace NationalInstruments.Controls { public class SpinningImageControl : System.Windows.Controls.Control {} }
namespace NationalInstruments.Composition { public class CompositionHost : CompositionHostProxy { public CompositionHost():base(null){} public static readonly NationalInstruments.DynamicProperties.PropertySymbol PartMetadataProperty = null; public static readonly NationalInstruments.DynamicProperties.PropertySymbol NIManifestProperty = null; internal HostedCompositionContainer HostedCompositionContainer => null; internal void Initialize(System.ComponentModel.Composition.Hosting.CompositionContainer c){} internal new ICompositionHost AggregateOuter {get;set;} } public class CompositionSet { public static bool IsCoreCached; internal void Lock(){} internal void Unlock(){} } }
