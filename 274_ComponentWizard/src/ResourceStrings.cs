/*
 * Gives typed access to this assembly's resources. Each nested accessor names one entry and passes
 * it to GetString, which creates the shared ResourceManager on first use. GetPicture turns a
 * bitmap resource into an OLE picture through its GDI handle. The nested classes only group these
 * accessors, and their private constructors stop them being created from outside.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;

using NationalInstruments.VSDesigner.DLLs;
using NationalInstruments.VSDesigner.ErrorHandling;

/// <summary>
/// Access to the localized resources of this assembly.
/// </summary>
internal sealed class ResourceStrings
{
    private ResourceStrings()
    {
    }

    #region Methods

    /// <summary>True once the resource manager has been created.</summary>
    public static bool IsInitialized
    {
        get
        {
            return !(m_resourceManager == null);
        }
    }

    /// <summary>Create the resource manager if it does not exist yet.</summary>
    public static void EnsureInitialized()
    {
        if (!IsInitialized)
        {
            // The base name is the full name of ResourceStrings and the lookup assembly is the one
            // that defines it, so embedded resources must be named after this type.
            m_resourceManager = new ResourceManager(typeof(ResourceStrings).ToString(), new ResourceStrings().GetType().Assembly);
        }
    }

    private static string GetString(string name)
    {
        EnsureInitialized();
        string value = m_resourceManager.GetString(name);
        // ResourceManager returns null for a name it does not hold, so a missing key becomes an
        // MStudioException carrying that name instead of null text.
        if (value == null)
        {
            throw new MStudioException(StringCodec.DecodeString(""), name);
        }
        return value;
    }

    private static stdole.IPictureDisp GetPicture(string name)
    {
        EnsureInitialized();
        object resource = m_resourceManager.GetObject(name);
        if (resource == null)
        {
            throw new MStudioException(StringCodec.DecodeString(""), name);
        }

        Bitmap bitmap = resource as Bitmap;
        // GetHbitmap creates a separate GDI bitmap, so the managed Bitmap can be disposed at once
        // while the handle stays usable below.
        IntPtr hBitmap = bitmap.GetHbitmap();
        bitmap.Dispose();
        if (hBitmap == IntPtr.Zero)
        {
            // The parameterless Win32Exception reports the last Win32 error set by the failed
            // call.
            throw new Win32Exception();
        }

        Win32Dll.PICTDESC pictureDescription = new Win32Dll.PICTDESC();
        pictureDescription.cbSizeofStruct = 20;
        // picType 1 is the OLE PICTYPE_BITMAP type, so hImage is read as a bitmap handle.
        pictureDescription.picType = 1;
        pictureDescription.hImage = hBitmap;

        stdole.IPictureDisp picture = null;
        // Passing true gives the picture ownership of hBitmap, and it frees the handle when
        // released. A negative HRESULT becomes a Win32Exception carrying that code.
        int result = Win32Dll.OleCreatePictureIndirect(ref pictureDescription, ref Win32Dll.IID_IPictureDisp, true, ref picture);
        if (result < 0)
        {
            throw new Win32Exception(result);
        }
        return picture;
    }

    #endregion

    #region Member Data

    /// <summary>
    /// Stays null until the first EnsureInitialized call, and IsInitialized tests exactly that.
    /// </summary>
    private static ResourceManager m_resourceManager = null;

    #endregion

    internal sealed class EmptyResourceGroup
    {
        private EmptyResourceGroup()
        {
        }
    }

    internal sealed class Text2
    {
        private Text2()
        {
        }

        internal sealed class Labels
        {
            private Labels()
            {
            }

            internal sealed class HelpLabels
            {
                private HelpLabels()
                {
                }
            }

            internal sealed class ButtonLabels
            {
                private ButtonLabels()
                {
                }
            }
        }

        internal sealed class Messages
        {
            private Messages()
            {
            }

            internal sealed class PromptMessages
            {
                private PromptMessages()
                {
                }

                public static string GetTitle()
                {
                    return ResourceStrings.GetString(StringCodec.DecodeString(""));
                }

                public static string GetMessage()
                {
                    // Text for the Yes/No question asked before a removed reference's licx entry
                    // is deleted.
                    return ResourceStrings.GetString("RemoveProjectWarning");
                }
            }

            internal sealed class WarningMessages
            {
                private WarningMessages()
                {
                }

                public static string GetWarning()
                {
                    // Shown when the licx updater reports a read-only file, after which the add-in
                    // skips the update.
                    return ResourceStrings.GetString("ProjectReadOnly");
                }
            }

            internal sealed class WizardMessages
            {
                private WizardMessages()
                {
                }

                public static string GetWizardText()
                {
                    return ResourceStrings.GetString("AddNIComponentsWizard");
                }

                internal sealed class WizardStepMessages
                {
                    private WizardStepMessages()
                    {
                    }

                    public static string GetStepText()
                    {
                        return ResourceStrings.GetString("SelectComponentsToAdd");
                    }
                }
            }
        }
    }
}
