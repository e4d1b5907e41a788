/*
 * Lazily creates one ResourceManager over this class's own assembly and serves string lookups
 * through it. Nested sealed classes with private constructors only group static accessors by area.
 * Each accessor passes an encoded key through StringDecoder.Decode and hands the result to the
 * private GetString, which creates the manager on first use. GetString throws MStudioException
 * when the key has no value. The Preferences accessors supply the category, friendly names and
 * descriptions that the Localizable attributes on Preferences.Display refer to, and the group text
 * that Display.ToString returns.
 */
using System.Resources;
using NationalInstruments.VSDesigner.ErrorHandling;

/// <summary>
/// Holds only static members; the private constructor blocks outside instantiation, though
/// EnsureResourceManager builds one instance internally to reach the assembly.
/// </summary>
internal sealed class LocalizedResources
{
   private LocalizedResources() { }

   static public bool IsResourceManagerCreated()
   {
      return (resMan != null);
   }
   /// <summary>
   /// Creates the manager only while the field is still null, so later calls reuse it. The base
   /// name comes from the type's ToString, which for this type, declared outside any namespace, is
   /// its plain class name; resources are looked up in the assembly that defines the class.
   /// </summary>
   static public void EnsureResourceManager()
   {
      if (!IsResourceManagerCreated())
      {
         resMan = new ResourceManager(typeof(LocalizedResources).ToString(), new LocalizedResources().GetType().Assembly);
      }
   }
   /// <summary>
   /// Every accessor below funnels through here. ResourceManager.GetString returns null when no
   /// resource has the name for the current UI culture or its fallbacks, and that case becomes an
   /// MStudioException carrying the requested name rather than a null handed to callers; if the
   /// resource set itself cannot be found, the ResourceManager's own exception propagates instead.
   /// </summary>
   static private string GetString(string name)
   {
      // Guarantees resMan is non-null before it is dereferenced on the next line.
      EnsureResourceManager();
      string resVal = resMan.GetString(name);
      if (resVal == null)
      {
         throw new MStudioException(StringDecoder.Decode(""), name);
      }
      return resVal;
   }
   /// <summary>
   /// Shared by all accessors; stays null until the first lookup and is never reset afterwards.
   /// </summary>
   static ResourceManager resMan = null;

   internal sealed class Strings
   {
      private Strings() { }

      internal sealed class Messages
      {
         private Messages() { }

         internal sealed class Placeholders
         {
            private Placeholders() { }
         }

         internal sealed class Captions
         {
            private Captions() { }

            internal sealed class Headings
            {
               private Headings() { }

               /// <summary>
               /// Each call decodes its key and looks it up again; nothing is cached at this level
               /// beyond what ResourceManager keeps internally.
               /// </summary>
               public static string GetMessageText()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("\u001F\"9?*.354)\u0005\u001E?.;36)\u0005\u001B>>\u0013.?7\r3 ;(>\u0005\u001B))?786#\u00145.\u001C5/4>"));
               }
            }
         }
      }

      internal sealed class Labels
      {
         private Labels() { }

         internal sealed class Tooltips
         {
            private Tooltips() { }

            public static string GetLabelText()
            {
               return LocalizedResources.GetString(StringDecoder.Decode("CreateStreamButtonDisplayText"));
            }
         }

         internal sealed class Menus
         {
            private Menus() { }

            internal sealed class MenuItems
            {
               private MenuItems() { }

               /// <summary>
               /// Each getter decodes its key on every call, so the texts follow the current UI
               /// culture at the time of the call.
               /// </summary>
               public static string GetTitleText()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("ZagOgr"));
               }

               public static string GetSubtitleText()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("UajT"));
               }

               public static string GetHintText()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("VhdO"));
               }

               public static string GetFooterText()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("IXTdhnZ"));
               }
            }

            internal sealed class MenuActions
            {
               private MenuActions() { }

               /// <summary>
               /// The MenuActions getters reuse the four encoded keys of MenuItems in a different
               /// pairing: GetMenuLabel matches GetHintText, GetMenuTooltip matches GetTitleText,
               /// GetMenuShortcut matches GetSubtitleText and GetMenuIcon matches GetFooterText, so
               /// changing one of those resources changes both members of its pair.
               /// </summary>
               public static string GetMenuLabel()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("VhdO"));
               }

               public static string GetMenuTooltip()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("ZagOgr"));
               }

               public static string GetMenuShortcut()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("UajT"));
               }

               public static string GetMenuIcon()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("IXTdhnZ"));
               }
            }

            internal sealed class MenuHints
            {
               private MenuHints() { }

               public static string GetMenuItemName()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("\u000F\u0013\u0005\r;(434=)\u0005\u001E5.\u0014\u001F\u000E\u001957*54?4.\r3 ;(>\u0005\n(50?9.\u0008?;>\u001546#"));
               }
            }
         }

         internal sealed class Prompts
         {
            private Prompts() { }

            internal sealed class PromptTexts
            {
               private PromptTexts() { }

               public static string GetPromptMessage()
               {
                  return LocalizedResources.GetString(StringDecoder.Decode("\u000F\u0013\u0005\u001E5.\u0014\u001F\u000E\u001957*54?4.\r3 ;(>\u0005\t.?*\r34>5-\u0005\u001E?)9(3*.354"));
               }
            }
         }
      }

      /// <summary>
      /// These are properties rather than methods. The Localizable attributes on
      /// Preferences.Display pass these exact property names as strings together with this type, so
      /// renaming a property here must be mirrored in those attribute arguments.
      /// </summary>
      internal sealed class Preferences
      {
         private Preferences() { }
         /// <summary>
         /// The text Preferences.Display.ToString returns as the object's display name.
         /// </summary>
         public static string Group
         {
            get { return LocalizedResources.GetString(StringDecoder.Decode("\n(?<?(?49?)\u0005\u001D(5/*")); }
         }
         public static string Category
         {
            get { return LocalizedResources.GetString(StringDecoder.Decode("\n(?<?(?49?)\u0005\u0019;.?=5(#")); }
         }
         public static string ShowCodeGenerationTipDialogFriendlyName
         {
            get { return LocalizedResources.GetString(StringDecoder.Decode("\n(?<?(?49?)\u0005\t25-\u00195>?\u001D?4?(;.354\u000E3*\u001E3;65=\u001C(3?4>6#\u0014;7?")); }
         }
         public static string ShowCodeGenerationTipDialogDescription
         {
            get { return LocalizedResources.GetString(StringDecoder.Decode("\n(?<?(?49?)\u0005\t25-\u00195>?\u001D?4?(;.354\u000E3*\u001E3;65=\u001E?)9(3*.354")); }
         }
         public static string AutomaticallyUpdateProjectsFriendlyName
         {
            get { return LocalizedResources.GetString(StringDecoder.Decode("\n(?<?(?49?)\u0005\u001B/.57;.39;66#\u000F*>;.?\n(50?9.)\u001C(3?4>6#\u0014;7?")); }
         }
         public static string AutomaticallyUpdateProjectsDescription
         {
            get { return LocalizedResources.GetString(StringDecoder.Decode("\n(?<?(?49?)\u0005\u001B/.57;.39;66#\u000F*>;.?\n(50?9.)\u001E?)9(3*.354")); }
         }
         public static string AddDependentReferencesFriendlyName
         {
            get { return LocalizedResources.GetString(StringDecoder.Decode("\n(?<?(?49?)\u0005\u001B>>\u001E?*?4>?4.\u0008?<?(?49?)\u001C(3?4>6#\u0014;7?")); }
         }
         public static string AddDependentReferencesDescription
         {
            get { return LocalizedResources.GetString(StringDecoder.Decode("\n(?<?(?49?)\u0005\u001B>>\u001E?*?4>?4.\u0008?<?(?49?)\u001E?)9(3*.354")); }
         }
      }
   }
}
