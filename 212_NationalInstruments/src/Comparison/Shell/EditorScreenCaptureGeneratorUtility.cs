using System;
using System.Windows;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// A utility class for the EditorScreenCaptureGenerator interface.
    /// </summary>
    public static class EditorScreenCaptureGeneratorUtility
    {
        /// <summary>
        /// Given a DocumentEditControl, will return the screen capture generator that best supports the editor. 
        /// Use this to find overriding editors that support specific ScreenCaptureGeneration. 
        /// </summary>
        /// <param name="documentEditControl">base editor to craft</param>
        /// <param name="host">needed to access exports</param>
        /// <returns>better suited screen capture generator</returns>
        public static IEditorScreenCaptureGenerator GetBestEditorScreenCaptureGenerator(DocumentEditControl documentEditControl, NationalInstruments.Composition.ICompositionHost host)
        {
            // Picks the export whose supported editor type is the nearest ancestor of the editor's
            // runtime type. For example, if the editor is C : B : A, a generator for B scores 1
            // and one for A scores 2, so B wins.
            IEditorScreenCaptureGenerator screenCaptureGenerator = null;
            int minDistanceFromBaseEditor = Int32.MaxValue;
            foreach (var generatorLazy in host.GetExports<IEditorScreenCaptureGenerator, IScreenCaptureGeneratorSupportedEditorType>())
            {
                foreach (var supportedType in generatorLazy.Metadata.SupportedEditorTypes)
                {
                    int distanceFromBaseEditor = 0;
                    var baseEditor = documentEditControl.GetType();
                    // Each step up the BaseType chain adds 1. Reaching null means the supported
                    // type is not an ancestor, and that candidate is ignored.
                    while (baseEditor != supportedType && baseEditor != null)
                    {
                        distanceFromBaseEditor++;
                        baseEditor = baseEditor.BaseType;
                    }
                    // The strict comparison means that on equal distance the first export
                    // enumerated is kept. The Lazy value is only created for an improving match.
                    if (distanceFromBaseEditor < minDistanceFromBaseEditor && baseEditor != null)
                    {
                        screenCaptureGenerator = generatorLazy.Value;
                        minDistanceFromBaseEditor = distanceFromBaseEditor;
                    }
                    // A distance of 0 is an exact type match that nothing can beat, so both loops
                    // stop.
                    if (minDistanceFromBaseEditor == 0) 
                        break;
                }
                if (minDistanceFromBaseEditor == 0)
                    break;
            }
            // This is null when no export supports any type in the editor's inheritance chain.
            return screenCaptureGenerator;
        }  
    }
}
