/*
 * Entry point for the ChromiumFX subprocess. It points the runtime at native libraries in the
 * executing assembly's directory, registers two custom schemes and hands out one shared
 * render-process handler. It then blocks in ExecuteProcess, releases array buffers and exits with
 * the returned code.
 */
namespace NationalInstruments.ChromiumFX.Subprocess {
    using Chromium;
    using Chromium.Event;
    using NationalInstruments.Core;
    using System;
    using System.Reflection;
    
    public static class ChromiumFxSubprocessMain {
        private static RenderProcessHandler _renderProcessHandler;
        private static CfxApp _app;
        
        public static void Main(string[] args) {
            // Both library paths are set before any Cfx object is created.
            string cefByprocessDirPath = AssemblyExtensions.GetAssemblyDirectory(Assembly.GetExecutingAssembly());
            CfxRuntime.LibCefDirPath = cefByprocessDirPath;
            CfxRuntime.LibCfxDirPath = cefByprocessDirPath;
            _app = new CfxApp();
            _app.OnRegisterCustomSchemes += delegate (object sender, CfxOnRegisterCustomSchemesEventArgs e) {
                // The two schemes differ only in the first flag.
                e.Registrar.AddCustomScheme("browsersupport", true, false, false, true, true, false);
                e.Registrar.AddCustomScheme("embeddedapp", false, false, false, true, true, false);
            };
            // This one instance is returned on every handler request.
            _renderProcessHandler = new RenderProcessHandler();
            _app.GetRenderProcessHandler += new CfxGetRenderProcessHandlerEventHandler(HandleGetRenderProcessHandler);
            int processExitCode = CfxRuntime.ExecuteProcess(_app);
            // Buffers are released after ExecuteProcess returns, because Environment.Exit ends the
            // process immediately.
            ArrayBufferSupport.DisposeBuffers();
            Environment.Exit(processExitCode);
        }
        
        private static void HandleGetRenderProcessHandler(object sender, CfxGetRenderProcessHandlerEventArgs e) {
            e.SetReturnValue(_renderProcessHandler);
        }
    }
}
