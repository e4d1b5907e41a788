/*
 * Loads strings and bitmaps from the assembly's embedded resources through one lazily created
 * ResourceManager, and turns a bitmap into an OLE IPictureDisp by calling
 * OleCreatePictureIndirect. Each lookup first calls EnsureResourceManager. A missing resource
 * raises an Exception whose message is formatted with the resource name.
 */
using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;

using stdole;

internal sealed class ResourceLoader
{
    /// <summary>
    /// Interface identifier passed to OleCreatePictureIndirect for the picture object it returns.
    /// </summary>
    public static Guid PictureIid = new Guid(0x7bf80980, 0xbf32, 0x101a, 0x8b, 0xbb, 0x00, 0xaa, 0x00, 0x30, 0x0c, 0xab);
    
    private static ResourceManager resourceManager;
    
    /// <summary>
    /// Descriptor handed to OleCreatePictureIndirect; the fields keep their declared order because
    /// C# structs default to sequential layout.
    /// </summary>
    public struct PictureDesc
    {
        public uint Size, PictureType;
        public IntPtr Handle;
        public Int32 Reserved1, Reserved2;
    }
    
    [DllImport("olepro32.dll", EntryPoint = "OleCreatePictureIndirect")]
    public static extern int OleCreatePictureIndirect(ref PictureDesc pictureDesc, ref Guid iid, [MarshalAs(UnmanagedType.Bool)]bool ownHandle, ref IPictureDisp picture);
    
    private ResourceLoader()
    {
    }
    
    /// <summary>
    /// Named accessors for resource strings; each read goes through GetString, so a missing entry
    /// throws there.
    /// </summary>
    internal sealed class Keys
    {
        private Keys() 
        {
        }
        
        public static string PictureKey
        {
            get
            {
                return GetString(LiteralStrings.a("\u000F4145-4\u001F((5("));
            }
        }

        public static string ErrorKey
        {
            get
            {
                return GetString(LiteralStrings.a("\u0017?;)/(?7?4.\t./>35"));
            }
        }

        public static string NameKey
        {
            get
            {
                return GetString(LiteralStrings.a("\u0014;.354;6\u00134).(/7?4.)"));
            }
        }
    }

    public static bool IsResourceManagerCreated
    {
        get
        {
            return (resourceManager != null);
        }
    }
    
    public static void EnsureResourceManager() 
    {
        // The base name is the full name of ResourceLoader and the resources are looked up in its
        // own assembly; the manager is built only on the first call.
        if (!IsResourceManagerCreated) resourceManager = new global::System.Resources.ResourceManager(typeof(ResourceLoader).ToString(), new ResourceLoader().GetType().Assembly);
    }
    
    private static string GetString(string name) 
    {
        EnsureResourceManager();
        object value;
        value = resourceManager.GetString(name);
        if (value == null) throw new Exception(string.Format(LiteralStrings.a("0^~w2fxn`dGV\'"), name));
        return ((string)value);
    }
    
    private static IPictureDisp GetPicture(string name) 
    {
        EnsureResourceManager();
        object value;
        value = resourceManager.GetObject(name);
        if (value == null) throw new Exception(string.Format(LiteralStrings.a("0^~w2fxn`dGV\'"), name));
        Bitmap bitmap = (value as Bitmap);
        // GetHbitmap creates a separate GDI bitmap, so the managed Bitmap can be disposed right
        // away while the handle stays valid.
        IntPtr hbitmap = bitmap.GetHbitmap();
        bitmap.Dispose();
        if (hbitmap == IntPtr.Zero) throw new Win32Exception();
        // The descriptor gets fixed size and type values plus the handle, and passing true for
        // ownHandle hands the handle over to the created picture.
        PictureDesc desc = new PictureDesc();
        desc.Size = 0x00000014;
        desc.PictureType = 0x00000001;
        desc.Handle = hbitmap;
        IPictureDisp pd = null;
        int rv = OleCreatePictureIndirect(ref desc, ref PictureIid, true, ref pd);
        // A negative return is a failing HRESULT and is raised with that code.
        if (rv < 0) throw new Win32Exception(rv);
        return pd;
    }
}
