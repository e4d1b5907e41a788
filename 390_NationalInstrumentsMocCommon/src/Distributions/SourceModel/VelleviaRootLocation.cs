using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Enumeration of root directories which VELLEVIA know how to descend</summary>
   public enum VelleviaRootLocation
   {
      /// <summary>Add-on Distribution Root</summary>
      [VelleviaPseudoPath("Addons_AllUsers")]
      AddonsAllUsers,

      /// <summary>OS Home location directory</summary>
      [VelleviaPseudoPath("Home_AllUsers")]
      HomeAllUsers,

      /// <summary>OS Desktop location directory</summary>
      [VelleviaPseudoPath("Desktop_AllUsers")]
      DesktopAllUsers,

      /// <summary>OS Documents location directory</summary>
      [VelleviaPseudoPath("Documents_AllUsers")]
      DocumentsAllUsers,

      /// <summary>OS AppData location directory</summary>
      [VelleviaPseudoPath("AppData_AllUsers")]
      AppDataAllUsers,

      /// <summary>64-bit application files directory.</summary>
      [VelleviaPseudoPath("ApplicationFiles_64")]
      ApplicationFiles_64,

      /// <summary>32-bit application files directory.</summary>
      [VelleviaPseudoPath("ApplicationFiles_32")]
      ApplicationFiles_32,

      /// <summary>32-bit OS System directory</summary>
      [VelleviaPseudoPath("System_32")]
      System_32,

      /// <summary>64-bit OS System directory.</summary>
      [VelleviaPseudoPath("System_64")]
      System_64,

      /// <summary>OS Temp directory</summary>
      [VelleviaPseudoPath("Temp")]
      Temp,

      /// <summary>OS System Drive location</summary>
      [VelleviaPseudoPath("SystemDrive")]
      SystemDrive,

      /// <summary>IXRIDEX Licenses Directory</summary>
      [VelleviaPseudoPath("ni-paths-NILMLICENSESDIR")]
      IxridexLicensesDirectory,

      /// <summary>Shared Directory</summary>
      [CodeReadiness(CodeReadiness.Untested)]
      [VelleviaPseudoPath("ni-paths-NISHAREDDIR")]
      NISharedDirectory32,

      /// <summary>Shared Directory, x64</summary>
      [VelleviaPseudoPath("ni-paths-NISHAREDDIR64")]
      NISharedDirectory64,

      /// <summary>
      /// Web-Based Infrastructure 2021 Directory, used to install web content co-located with LabVIEW 2021.
      /// </summary>
      [CodeReadiness(CodeReadiness.Untested)]
      [VelleviaPseudoPath("ni-paths-GWEB2021DIR64")]
      GWebDirectory64,
      // The three locations the distribution code names that carry no pseudo path in the tree: the application's own
      // directory (where application components are installed), the distribution's own directory (files beside the
      // add-on) and the 32-bit application data directory. Their pseudo path is not known, so none is given.
      // So too the distribution items directory (where a post-install action's tool is run from) and Empty (a member
      // that installs no file), which 341's hardware distribution names.
      Application,
      SameDirectory,
      ApplicationDataDirectory32,
      DistributionItemsDirectory,
      Empty
   }
}
