public static class EntryPoint
    {
        /// <summary>
        /// Returns the same identifier as CachingStub0.GetCatalogIdentifier, so the two values must
        /// change together.
        /// </summary>
        public static string GetRootStub()
        {
            return "0";
        }
    }
