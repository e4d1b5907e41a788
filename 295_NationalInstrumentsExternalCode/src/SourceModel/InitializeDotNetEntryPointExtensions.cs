/*
 * Exposes the initialized and marked-for-delete state of an IDotNetEntryPointModelInitialization,
 * and the calls that change it, as extension methods. Each method only forwards to the matching
 * member of the model, so any rules about these states live in the model's implementation.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    internal static class InitializeDotNetEntryPointExtensions
    {
        public static bool IsInitialized(this IDotNetEntryPointModelInitialization model)
        {
            return model.IsInitialized;
        }

        public static bool IsMarkedForDelete(this IDotNetEntryPointModelInitialization model)
        {
            return model.IsMarkedForDelete;
        }

        public static void Initialize(
            this IDotNetEntryPointModelInitialization model)
        {
            model.Initialize();
        }

        public static void SetIsMarkedForDelete(
            this IDotNetEntryPointModelInitialization model, bool markForDelete)
        {
            model.IsMarkedForDelete = markForDelete;
        }
    }
}
