/*
 * Chooses how each VISA primitive from a classic diagram is converted. A static table maps a
 * PrimitiveId to the transformer that places the matching routine call, and ShouldTransformOfT
 * accepts only primitives found in that table. TransformOfTAsync hands the primitive to its
 * transformer, and ObjectDependencies turns that transformer's routine name into a file dependency
 * on the VISA package matching this assembly's version. The table and the package string are
 * static, so every instance, including the single shared export, uses the same ones. Primitives
 * whose ID is absent from the table are not transformed here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Visa.Conversion;

namespace NationalInstruments.Visa.Conversion
{
    /// <summary>
    /// Converts primitives to source model.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VisaConversionDelegator : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Read once from this assembly's metadata; it drives the package version below, so a new
        /// assembly version changes which package version the converted code depends on.
        /// </summary>
        private static readonly Version AssemblyVersion = typeof(VisaConversionDelegator).Assembly.GetName().Version;
        // The end consumed primitive version is the first 3 fields of the convert assembly version
        private static readonly Version PackageVersion = new Version(AssemblyVersion.Major, AssemblyVersion.Minor, AssemblyVersion.Build);
        private static readonly string PackageReferenceString = "ref://NI/VISA/Base-src/" + PackageVersion;

        /// <summary>
        /// Each value carries the routine file name and the terminal names in the order the mapper
        /// receives them, with null entries kept in their slots. Allocate and Allocate64 name the
        /// same routine, so they give the same dependency while using different transformer
        /// classes. The collection initializer calls Add, so a repeated PrimitiveId would throw
        /// while the type initialises and make the whole converter unusable; each key may appear
        /// only once.
        /// </summary>
        private static readonly Dictionary<PrimitiveId, IPrimitiveTransformer> PrimitiveToTransformer = new Dictionary
            <PrimitiveId, IPrimitiveTransformer>
        {
            {PrimitiveId.OpenAlriren, new DirectPrimitiveTransformer("Open (Alriren).gvi", "R1", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.CloseAlriren, new DirectPrimitiveTransformer("Close (Alriren).gvi", "R1", "L1", "L0")},
            {PrimitiveId.Read, new VisaReadTransformer("Read (Alriren, String).gvi","Synchronous Read (Alriren, Compatibility).gvi", "R1", null, "R2", "R0", "L1", "L2", "L0")},
            {PrimitiveId.Write, new VisaWriteTransformer("Write (Alriren, String).gvi", "Synchronous Write (Alriren, Compatibility).gvi", "R1", "R2", "R0", "L1", "L2", "L0")},
            {PrimitiveId.ClearAlriren, new DirectPrimitiveTransformer("Clear (Alriren).gvi", "R1", "R0", "L1", "L0")},
            {PrimitiveId.ReadSTB, new DirectPrimitiveTransformer("Read STB (Alriren).gvi", "R1", "R2", "R0", "L1", "L0")},
            {PrimitiveId.AssertTrigger, new DirectPrimitiveTransformer("Assert Trigger (Alriren).gvi", "R1", "R0", "L1", "L2", "L0")},
            {PrimitiveId.FindResource, new DirectPrimitiveTransformer("Find Resource (Input).gvi", "R1", "R2", "R0", "L1", "L2", "L0")},
            {PrimitiveId.ReadFile, new DirectPrimitiveTransformer("Read to File (Alriren).gvi", "R1", "R2", "R0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.WriteFile, new DirectPrimitiveTransformer("Write from File (Alriren).gvi", "R1", "R2", "R0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.LockAlriren, new DirectPrimitiveTransformer("Lock (Alriren).gvi", "R1", "R2", "R0", "L2", "L1", "L3", "T0", "L0")},
            {PrimitiveId.UnlockAlriren, new DirectPrimitiveTransformer("Unlock (Alriren).gvi", "R1", "R0", "L1", "L0")},
            {PrimitiveId.FlushBuffer, new DirectPrimitiveTransformer("Flush Buffer (Alriren).gvi", "R1", "R0", "L1", "L2", "L0")},
            {PrimitiveId.SetBufferSize, new DirectPrimitiveTransformer("Set Buffer Size (Alriren).gvi", "R1", "R0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.EnableEvent, new DirectPrimitiveTransformer("Enable Event (Alriren).gvi", "R1", "R0", "L1", null, "L2", "L0")},
            {PrimitiveId.WaitOnEvent, new DirectPrimitiveTransformer("Wait on Event (Alriren, Input).gvi", "R1", "R3", "R2", "R0", "T0", "L1", null, "L2", "L0")},
            {PrimitiveId.DisableEvent, new DirectPrimitiveTransformer("Disable Event (Alriren).gvi", "R1", "R0", "L1", null, "L2", "L0")},
            {PrimitiveId.DiscardEvent, new DirectPrimitiveTransformer("Discard Events (Alriren).gvi", "R1", "R0", "L1", null, "L2", "L0")},
            {PrimitiveId.In8, new DirectPrimitiveTransformer("In (Alriren, U8).gvi", "R1", "R3", "R0", "T0", "L1", "L2", "L0")},
            {PrimitiveId.In16, new DirectPrimitiveTransformer("In (Alriren, U16).gvi", "R1", "R3", "R0", "T0", "L1", "L2", "L0")},
            {PrimitiveId.In32, new DirectPrimitiveTransformer("In (Alriren, U32).gvi", "R1", "R3", "R0", "T0", "L1", "L2", "L0")},
            {PrimitiveId.In64, new DirectPrimitiveTransformer("In (Alriren, U64).gvi", "R1", "R3", "R0", "T0", "L1", "L2", "L0")},
            {PrimitiveId.Move8, new DirectPrimitiveTransformer("Out (Alriren, U8).gvi", "R1", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.Move16, new DirectPrimitiveTransformer("Out (Alriren, U16).gvi", "R1", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.Move32, new DirectPrimitiveTransformer("Out (Alriren, U32).gvi", "R1", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.Move64, new DirectPrimitiveTransformer("Out (Alriren, U64).gvi", "R1", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.MoveFast8, new DirectPrimitiveTransformer("Move In (Alriren, U8).gvi", "R1", "R2", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.MoveFast16, new DirectPrimitiveTransformer("Move In (Alriren, U16).gvi", "R1", "R2", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.MoveFast32, new DirectPrimitiveTransformer("Move In (Alriren, U32).gvi", "R1", "R2", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.MoveFast64, new DirectPrimitiveTransformer("Move In (Alriren, U64).gvi", "R1", "R2", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.MoveFastOut8, new DirectPrimitiveTransformer("Move Out (Alriren, U8).gvi", "R1", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.MoveFastOut16, new DirectPrimitiveTransformer("Move Out (Alriren, U16).gvi", "R1", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.MoveFastOut32, new DirectPrimitiveTransformer("Move Out (Alriren, U32).gvi", "R1", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.MoveFastOut64, new DirectPrimitiveTransformer("Move Out (Alriren, U64).gvi", "R1", "R0", "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.Allocate, new VisaMemoryAllocationTransformer("Memory Allocation (Alriren).gvi", "R1", "R2", "R0", "L1", "L2", "L0")},
            {PrimitiveId.Allocate64, new DirectPrimitiveTransformer("Memory Allocation (Alriren).gvi", "R1", "R2", "R0", "L1", "L2", "L0")},
            {PrimitiveId.Free, new DirectPrimitiveTransformer("Memory Free (Alriren).gvi", "R1", "R0", "L1", "L2", "L0")},
            {PrimitiveId.Move, new VisaMoveTransformer("VXI Move (VXI MemAcc).gvi", "L0", "T0", "T1", "R0", "L2", "L3", "L4", "L1", "B0", "B1", "R1")},
            {PrimitiveId.Map, new DirectPrimitiveTransformer("Map Address (Alriren).gvi", "R1", "R0", null, "T0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.Unmap, new DirectPrimitiveTransformer("Unmap Address (Alriren).gvi", "R1", "R0", "L1", "L0")},
            {PrimitiveId.PeekSynchronous, new DirectPrimitiveTransformer("Peek (Alriren, U8).gvi", "R1", "R3", "R0", "L1", "L2", "L0")},
            {PrimitiveId.PeekSynchronousU16, new DirectPrimitiveTransformer("Peek (Alriren, U16).gvi", "R1", "R3", "R0", "L1", "L2", "L0")},
            {PrimitiveId.PeekSynchronousU32, new DirectPrimitiveTransformer("Peek (Alriren, U32).gvi", "R1", "R3", "R0", "L1", "L2", "L0")},
            {PrimitiveId.PeekSynchronousU64, new DirectPrimitiveTransformer("Peek (Alriren, U64).gvi", "R1", "R3", "R0", "L1", "L2", "L0")},
            {PrimitiveId.PokeSynchronous8, new DirectPrimitiveTransformer("Poke (Alriren, U8).gvi", "R1", "R0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.PokeSynchronous16, new DirectPrimitiveTransformer("Poke (Alriren, U16).gvi", "R1", "R0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.PokeSynchronous32, new DirectPrimitiveTransformer("Poke (Alriren, U32).gvi", "R1", "R0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.PokeSynchronous64, new DirectPrimitiveTransformer("Poke (Alriren, U64).gvi", "R1", "R0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.Control8, new DirectPrimitiveTransformer("USB Control In (Alriren).gvi", "L0", "T0", "T1", "R0", "L2", "R2", "L3", "L4", "L1", "R1")},
            {PrimitiveId.Control8Out, new DirectPrimitiveTransformer("USB Control Out (Alriren).gvi", "L0", "T0", "T1", "R0", "L2", "L3", "L4", "L1", "R1")},
            {PrimitiveId.Control, new DirectPrimitiveTransformer("GPIB Control ATN (GPIB Interface).gvi", "R1", "R0", "L1", "L2", "L0")},
            {PrimitiveId.PassControllerInChargeGPIB, new DirectPrimitiveTransformer("GPIB Pass Control (GPIB Interface).gvi", "R1", "R0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.CommandGPIB, new VisaGpibCommandTransformer("GPIB Send Command (GPIB Interface).gvi", "R1", "R2", "R0", "L1", "L2", "L0")},
            {PrimitiveId.ClearGPIB, new DirectPrimitiveTransformer("GPIB Send Interface Clear (GPIB Interface).gvi", "R1", "R0", "L1", "L0")},
            {PrimitiveId.AssertInterrupt, new VisaAssertInterruptSignalTransformer("VXI Assert Interrupt Signal (VXI Backplane).gvi", "R1", "R0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.AssertUtilitySignal, new DirectPrimitiveTransformer("VXI Assert Utility Signal (VXI Backplane).gvi", "R1", "R0", "L1", "L2", "L0")},
            {PrimitiveId.SendVXICommand, new DirectPrimitiveTransformer("VXI Command or Query (Alriren).gvi", "R1", "R2", "R0", "L1", "L3", "L2", "L0")},
            {PrimitiveId.SendRemoteLocalCommand, new DirectPrimitiveTransformer("Send Remote Local Command (Alriren).gvi", "R1", "R0", "L1", "L2", "L0")},
            {PrimitiveId.Map2, new DirectPrimitiveTransformer("Map Trigger (PXI Backplane).gvi", "R1", "R0", null, "L1", "L3", "L2", "L0")},
            {PrimitiveId.Unmap2, new DirectPrimitiveTransformer("Unmap Trigger (PXI Backplane).gvi", "R1", "R0", "L1", "L3", "L2", "L0")},
        };

        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Both methods below use the dictionary indexer, which throws KeyNotFoundException for
            // an ID that is not in the table, so they depend on this check having returned true
            // first.
            return PrimitiveToTransformer.ContainsKey(obj.PrimitiveId);
        }

        /// <inheritdoc />
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The task is returned without awaiting it, so the caller observes the per-primitive
            // transformer's own completion. For example, a CloseAlriren primitive goes to the
            // DirectPrimitiveTransformer built with Close (Alriren).gvi.
            return PrimitiveToTransformer[obj.PrimitiveId].TransformAsync(obj, context);
        }

        /// <inheritdoc />
        public override IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            // obj must be a Primitive whose ID is in the table. Because this method is an
            // iterator, the cast and the lookup run only when enumeration starts, not when the
            // method is called.
            foreach (var path in PrimitiveToTransformer[((Primitive)obj).PrimitiveId].ObjectDependencies(obj))
            {
                // Pairs each routine name with the versioned package reference, so a CloseAlriren
                // primitive yields one dependency on NI, VISA, Close (Alriren).gvi in the package
                // for this assembly's version.
                yield return new NextGenFileDependency(PackageReferenceString, path);
            }
        }
    }
}
