/*
 * Holds palette identifier strings as constants. Because they are const, each referencing assembly
 * compiles the value in, so changing one requires rebuilding its callers.
 */
using System;
using System.Xml.Serialization;

namespace NationalInstruments.VI.SourceModel
{
    public static class UdrPaletteIdentifiers
    {
        public const String FieldControlsIdentifier = "UdrFieldControlsPaletteIdentifier";
        public const String FieldConstantsIdentifier = "UdrFieldConstantsPaletteIdentifier";
    }
}
