using System;
using System.Linq;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// A transform that inlines custom DFIR in control access locations.  RemoveUnwiredOutputDataAccessors should be run after this transform.
    /// </summary>
    /// <example>
    /// Frame
    ///   Terminal T1
    ///   Node N1
    ///   DataAccessor D1 -> Terminal T2
    /// becomes:
    /// Frame
    ///   Decomp Frame
    ///     DfirRoot custom Dfir
    ///   Terminal T1
    ///   Node N1
    ///   DataAccessor D1 ->* Terminal T2
    /// and later
    /// Frame
    ///   Decomp Frame
    ///     DfirRoot custom Dfir
    ///     Terminal T2
    /// where ->* implies that T2 may be transparently connected to multiple consumers
    /// </example>
    public class CustomDataAccessorDfirTransform : IDfirTransform
    {
        /// <summary>
        /// Finds custom data accessors and inlines the custom dfir they generate
        /// </summary>
        /// <param name="dfirRoot">The root containing the VI.</param>
        /// <param name="cancellationToken">The <see cref="CompileCancellationToken"/> that can be used to cancel the execution of the transform.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Both loops work on copies because inlining changes the data items and their
            // accessors.
            foreach (var dataItem in dfirRoot.DataItems.ToList())
            {
                foreach (var dataAccessor in dataItem.DataAccessors.ToList())
                {
                    var customDataAccessorDfirGenerator = dataAccessor.GetCustomDataAccessorDfirGenerator();
                    var inputTerminal = dataAccessor.Terminal;
                    if (customDataAccessorDfirGenerator != null)
                    {
                        var dataAccessorInformation = new DataAccessorInformation(inputTerminal.Direction, dataItem.DataType, dataItem.Name, dataItem.CompiledName, inputTerminal.IsConnected);
                        var location = customDataAccessorDfirGenerator.GetDfirGenerationLocation(dataAccessorInformation);
                        // Accessors whose generator asks for any other location are left in place
                        // for other transforms.
                        if (location == CustomDataAccessorDfirGenerationLocation.BeforeDataAccessor)
                        {
                            var decompFrameRoot = CompoundDecomposition.CreatePlaceholderDfirRoot(dfirRoot);
                            var blockDiagram = decompFrameRoot.BlockDiagram;
                            var customDataAccessorDfirOutput = customDataAccessorDfirGenerator.GenerateCustomDfir(blockDiagram, dataAccessorInformation);
                            // A generated terminal is only allowed on a wired accessor that is not
                            // a control; otherwise the build fails.
                            if (customDataAccessorDfirOutput != null)
                            {
                                if (dataAccessor.IsControl() || !inputTerminal.IsConnected)
                                {
                                    throw new InvalidOperationException("ICustomDataAccessorDfirGenerators may not return a terminal for controls or unwired DataAccessors");
                                }
                            }

                            // This runs even when the generator returned null, so the placeholder
                            // root's diagram is inlined in front of the accessor's terminal either
                            // way.
                            InliningHelper.PrependNodeWithInlinedDfir(decompFrameRoot, inputTerminal, customDataAccessorDfirOutput);
                        }
                    }
                }
            }
        }
    }
}
