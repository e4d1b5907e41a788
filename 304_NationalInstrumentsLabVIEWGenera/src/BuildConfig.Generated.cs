namespace NationalInstruments.LabVIEW.Generator
{
    internal static class BuildConfig
    {
        // This is a reference to the object that will facilitate documentation
        // generation.
        static NationalInstruments.LabVIEW.Generator.Documentation.DocumentationGenerator docGenerator = null;
        public static NationalInstruments.LabVIEW.Generator.Documentation.DocumentationGenerator DocGenerator
        {
            get { return docGenerator; }
            set { docGenerator = value; }
        }

        static bool useVIException = false;
        public static bool UseVIException
        {
            get { return useVIException; }
            set { useVIException = value; }
        }

        /// <summary>
        /// This property will determine whether the generation of the .NET wrapper
        /// assembly should be compatible with CLFN usages. If this property is set to true, the
        /// .NET Native Type of an input parameter will always be the type annotated in the
        /// corresponding LVPosXInfo attribute of the method. Otherwise, the .NET Native type
        /// will most likely be a type that is more stricter e.g. value "5" to an input parameter might results
        /// in type being ushort instead of the annotated type i32
        /// </summary>
        static bool useLV2011Compatibility = false;

        /// <summary>
        /// Global setting read throughout parsing and generation; changing it between parse and
        /// generation mixes the two naming and type models.
        /// </summary>
        public static bool UseLV2011Compatibility
        {
            get { return useLV2011Compatibility; }
            set { useLV2011Compatibility = value; }
        }
    }
}
