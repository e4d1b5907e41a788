/*
 * Exposes a web socket endpoint at "/remotepanel" that connects clients to the shared
 * RemotePanelManager. The factory creates one handler per socket and hands it the
 * composition-imported Host. A client registers by sending VERSION_MESSAGE, which gets a fixed
 * version reply and adds the handler to the manager. Later "controlEventOccurred" messages are
 * forwarded to the manager, and other message types are ignored. Disposing the handler removes it
 * from the manager, and SendRemoteMessage pushes outbound text or binary data over the same
 * socket.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Web.Script.Serialization;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.PanelRuntime;
using NationalInstruments.WebServer;

namespace NationalInstruments.VI.WebServer
{
   [ExportWebSocketServiceHandler("/remotepanel")]
   public class RemotePanelWebSocketServiceFactory : IWebSocketServiceHandlerFactory
   {
      public IWebSocketServiceHandler CreateHandler(IWebSocketService service)
      {
         return new RemotePanelWebSocketService(service, Host);
      }

      /// <summary>
      /// Must be set by composition before CreateHandler runs, since each handler keeps the value
      /// it is given.
      /// </summary>
      [Import]
      public ICompositionHost Host { get; set; }

      private class RemotePanelWebSocketService : IRemotePanelConnection, IWebSocketServiceHandler, IDisposable
      {
         private readonly IWebSocketService _service;

         private ICompositionHost Host { get; }
         /// <summary>
         /// Resolved from the host on every access rather than stored.
         /// </summary>
         private RemotePanelManager RemotePanelManager => Host.GetSharedExportedValue<RemotePanelManager>();

         public RemotePanelWebSocketService(IWebSocketService service, ICompositionHost host)
         {
            Host = host;
            _service = service;
         }

         /// <summary>
         /// Opening does not register the connection; that waits for the version message.
         /// </summary>
         public void OnOpen()
         {
         }

         public void Dispose()
         {
            RemotePanelManager.RemoveConnection(this);
         }

         /// <summary>
         /// Binary messages from the client are dropped.
         /// </summary>
         public void OnBinaryMessage(byte[] messageData)
         {
         }

         public void OnTextMessage(string message)
         {
            try
            {
               var javaScriptSerializer = new JavaScriptSerializer();
               // The message must be a JSON object with a string "messageType". Other shapes throw
               // cast or missing-key exceptions, which the filter below may catch and log.
               var eventData = (Dictionary<string, object>) javaScriptSerializer.DeserializeObject(message);
               var messageType = (string) eventData["messageType"];

               switch (messageType)
               {
                  case "VERSION_MESSAGE":
                     HandleVersionMessage(eventData);
                     break;
                  case "controlEventOccurred":
                     HandleControlEventOccurred(eventData);
                     break;
               }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
               Log.ReportErrorInternal(1778624651, "Error processing web socket request", exception);
            }
         }

         private void HandleVersionMessage(IDictionary<string, object> eventData)
         {
            var versionMessage =
               "{\"messageType\":\"VERSION_MESSAGE\", \"version\":{\"majorVersion\":0,\"minorVersion\":1,\"patchVersion\":0}}";
            _service.SendMessage(versionMessage);

            // Registration follows the version reply, so the manager only sends to clients that
            // have completed this exchange.
            RemotePanelManager.AddConnection(this);
         }

         private void HandleControlEventOccurred(IDictionary<string, object> eventData)
         {
            RemotePanelManager.ControlEventOccurred(eventData);
         }

         public void SendRemoteMessage(byte[] data)
         {
            _service.SendMessage(data);
         }

         public void SendRemoteMessage(string data)
         {
            _service.SendMessage(data);
         }
      }
   }
}
