namespace NationalInstruments.Cpp.IIOAssistantWizards
{
    using System;
    using System.ComponentModel;
    using System.Resources;

    using NationalInstruments.VSDesigner;
    using NationalInstruments.VSDesigner.ErrorHandling;
    using NationalInstruments.VSDesigner.DLLs;

    using stdole;

    /// <summary>
    /// This resources class provides access to string and bitmap resources.
    /// </summary>
    internal sealed class Resources
    {
        private Resources()
        { }

        /// <summary>
        /// Gets whether the <see cref="Resources.LoadResourceManager"/> has been called yet.
        /// </summary>
        public static bool IsLoaded
        {
            get { return !(rm == null); }
        }

        /// <summary>
        /// This stays null until LoadResourceManager runs, and IsLoaded tests exactly this field.
        /// </summary>
        private static ResourceManager rm = null;

        /// <summary>
        /// Loads the <see cref="ResourceManager"/> if <see cref="Resources.IsLoaded"/> is 
        /// <see langword="false"/>.
        /// </summary>
        public static void LoadResourceManager()
        {
            // Load them if they haven't been loaded yet.
            if (!IsLoaded)
                rm = new ResourceManager(typeof(Resources).ToString(),
                    new Resources().GetType().Assembly);
        }

        private const string GetStringErrorMessage = "String resource not found!";

        private static string GetString(string resource)
        {
            // This loads the manager on first use, so callers never have to call
            // LoadResourceManager first.
            LoadResourceManager();

            // Pull the string out of the resource file.
            string str = rm.GetString(resource);
            // ResourceManager returns null for a missing key instead of throwing, so a missing key
            // becomes an MStudioException that carries the resource name.
            if (str == null)
                // Let us know that the string wasn't there, which means its a runtime development error.
                throw new MStudioException(GetStringErrorMessage, resource);

            // Return the string
            return str;
        }

        private const int StructSize = 20;

        private const string GetBitmapErrorMessage = "Bitmap resource not found!";

        private static IPictureDisp GetBitmap(string resource)
        {
            LoadResourceManager();

            // Pull out the bitmap as an object.
            object obj = rm.GetObject(resource);
            // As with strings, a missing key comes back as null and is reported with its name.
            if (obj == null)
                // Let us know that the bitmap wasn't there, which means its a runtime development error.
                throw new MStudioException(GetBitmapErrorMessage, resource);

            // From here we have to transform the bitmap into a legacy type.

            // The resource manager gives us a .NET type, so get a GDI+ type.
            System.Drawing.Bitmap bmp = obj as System.Drawing.Bitmap;

            // Get a GDI bitmap handle out of the GDI+ bitmap.
            IntPtr bitmapHandle = bmp.GetHbitmap();
            bmp.Dispose();
            // GetHbitmap returns a GDI handle, and a zero handle means it failed.
            if (bitmapHandle == IntPtr.Zero)
                throw new Win32Exception();

            // Build the PICTDESC structure.
            Win32Dll.PICTDESC pictureDescriptor = new Win32Dll.PICTDESC();
            // The size field must be set before the PICTDESC is passed to
            // OleCreatePictureIndirect.
            pictureDescriptor.cbSizeofStruct = StructSize;
            pictureDescriptor.picType = Win32Dll.PICTYPE_BITMAP;
            pictureDescriptor.hImage = bitmapHandle;

            IPictureDisp newPictureDisp = null;
            // Passing true gives the picture object ownership of the bitmap handle, so the handle
            // is not released here.
            int result = Win32Dll.OleCreatePictureIndirect(
                ref pictureDescriptor,
                ref Win32Dll.IID_IPictureDisp,
                true,
                ref newPictureDisp);
            // A negative HRESULT means failure, and it is raised with that HRESULT as the error
            // code.
            if (result < 0)
                throw new Win32Exception(result);

            // Return the new COM interface pointer.
            return newPictureDisp;
        }

        internal sealed class Strings
        {
            private Strings()
            { }

            /// <summary>
            /// Gets the "Unknown Error" string.
            /// </summary>
            public static string UnknownError
            {
                // Each property looks up its key on every access, so a missing key throws at the
                // point of use.
                get { return Resources.GetString("UnknownError"); }
            }

            /// <summary>
            /// Gets the "Measurement Studio" string.
            /// </summary>
            public static string MeasurementStudio
            {
                get { return Resources.GetString("MeasurementStudio"); }
            }

            /// <summary>
            /// This nested class only groups keys whose names begin with "CodeGenerator_".
            /// </summary>
            internal sealed class CodeGeneration
            {
                private CodeGeneration()
                { }

                /// <summary>
                /// Gets the "CodeGenerator_EvaluationLicensingMessage" string.
                /// </summary>
                public static string EvaluationLicensingMessage
                {
                    get { return Resources.GetString("CodeGenerator_EvaluationLicensingMessage"); }
                }
            }
        }
    }
}
