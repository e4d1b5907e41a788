/*
 * Exposes native functions to the main frame's JavaScript and relays messages between that page
 * and the browser process. When a main-frame V8 context is created, a window.browserMessaging
 * object receives sendMessage, getSharedData and getSharedDataId functions; their handlers are
 * kept per context and unsubscribed and disposed when that context is released. sendMessage turns
 * its JavaScript arguments into a browserMessage process message for the browser. Incoming
 * browserMessage and eval messages are turned back into V8 values and passed to
 * browserMessaging.receiveMessage or browserMessaging.eval. ToCfxValue and ToV8Value convert
 * between the two value models, recursing into arrays and lists, and the RecursiveDispose
 * overloads release those nested values once a transfer is done.
 */
using Chromium;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ChromiumFX.Subprocess
{
    internal sealed class RenderProcessHandler : CfxRenderProcessHandler
    {
        /// <summary>
        /// Holds the three handlers created for one context so that release can unsubscribe and
        /// dispose exactly those instances.
        /// </summary>
        struct V8Handlers
        {
            public CfxV8Handler SendMessage { get; set; }
            public CfxV8Handler GetSharedData { get; set; }
            public CfxV8Handler GetSharedDataId { get; set; }
        }

        /// <summary>
        /// Set from the first main-frame context that is created and never reset afterwards; every
        /// outgoing sendMessage goes through this browser.
        /// </summary>
        private CfxBrowser _browser;
        /// <summary>
        /// Entries are added on main-frame context creation and removed on release, where the
        /// lookup uses IsSame rather than the dictionary's own key matching.
        /// </summary>
        private readonly Dictionary<CfxV8Context, V8Handlers> _v8Handlers = new Dictionary<CfxV8Context, V8Handlers>();

        /// <summary>
        /// Property names on window.browserMessaging; sendMessage, getSharedData and
        /// getSharedDataId are installed here, while receiveMessage and eval are only read and must
        /// be defined by page script.
        /// </summary>
        static class JsObjectNames
        {
            public const string BrowserMessaging = "browserMessaging";
            public const string Evaluation = "eval";
            public const string SendMessage = "sendMessage";
            public const string ReceiveMessage = "receiveMessage";
            public const string GetSharedData = "getSharedData";
            public const string GetSharedDataId = "getSharedDataId";
        }

        /// <summary>
        /// BrowserMessage names both the messages sent by sendMessage and the incoming messages
        /// forwarded to receiveMessage.
        /// </summary>
        static class CfxMessageNames
        {
            public const string BrowserMessage = "browserMessage";
            public const string Evaluation = "eval";
        }

        public RenderProcessHandler()
        {
            OnContextCreated += HandleV8ContextCreated;
            OnContextReleased += HandleV8ContextReleased;
            OnProcessMessageReceived += HandleProcessMessageReceived;
        }

        private void HandleV8ContextCreated(object sender, Chromium.Event.CfxOnContextCreatedEventArgs e)
        {
            //only inject js to main frame
            if (e.Frame.IsMain)
            {
                // Only the first browser is kept, so later main-frame contexts reuse it for
                // sending.
                if(_browser == null)
                {
                    _browser = e.Browser;
                }
                var context = e.Context;
                // Entering makes this context current while the functions and object below are
                // created; it is paired with the Exit after the last SetValue.
                context.Enter();
                var window = context.Global;

                var sendMessageHandler = new CfxV8Handler();
                sendMessageHandler.Execute += OnMessageV8HandlerExecute;

                //sendMessage is the javascipt function that we expose to javascript, allowing it to call methods on us
                var sendMessageFunc = CfxV8Value.CreateFunction(JsObjectNames.SendMessage, sendMessageHandler);

                //This stores the messaging object on the js window
                var messagingObj = window.GetValue(JsObjectNames.BrowserMessaging);
                // An existing browserMessaging object, such as one that page script already
                // created with receiveMessage or eval, is reused and only extended, so those
                // script functions survive; an empty object is created only when the property is
                // undefined.
                if(messagingObj.IsUndefined)
                {
                    messagingObj = CfxV8Value.CreateObject(null, null);
                    window.SetValue(JsObjectNames.BrowserMessaging, messagingObj, CfxV8PropertyAttribute.None);
                }
                
                messagingObj.SetValue(JsObjectNames.SendMessage, sendMessageFunc, CfxV8PropertyAttribute.None);

                // Expose method to get the array buffer data
                var getDataHandler = new CfxV8Handler();
                // The shared-data handlers are static methods, so every context works against the
                // same ArrayBufferSupport buffer dictionary.
                getDataHandler.Execute += ArrayBufferSupport.GetArrayData;
                var getDataFunc = CfxV8Value.CreateFunction(JsObjectNames.GetSharedData, getDataHandler);
                messagingObj.SetValue(JsObjectNames.GetSharedData, getDataFunc, CfxV8PropertyAttribute.None);

                // Expose method to get the array buffer id
                var getDataIdHandler = new CfxV8Handler();
                getDataIdHandler.Execute += ArrayBufferSupport.GetArrayDataId;
                var getDataIdFunc = CfxV8Value.CreateFunction(JsObjectNames.GetSharedDataId, getDataIdHandler);
                messagingObj.SetValue(JsObjectNames.GetSharedDataId, getDataIdFunc, CfxV8PropertyAttribute.None);

                context.Exit();
                // The indexer is used instead of Add, so a repeated creation with an equal context
                // key overwrites the entry rather than throwing.
                _v8Handlers[context] = new V8Handlers()
                {
                    SendMessage = sendMessageHandler,
                    GetSharedData = getDataHandler,
                    GetSharedDataId = getDataIdHandler
                };
            }
        }

        private void HandleV8ContextReleased(object sender, Chromium.Event.CfxOnContextReleasedEventArgs e)
        {
            //only handle the main frame
            if(e.Frame.IsMain)
            {
                var context = e.Context;
                // This is a linear search comparing each stored context with IsSame; contexts that
                // are not found are ignored.
                CfxV8Context foundContext = _v8Handlers.Keys.FirstOrDefault(c => c.IsSame(context));
                if(foundContext != null)
                {
                    var handlers = _v8Handlers[foundContext];

                    // Each handler is unsubscribed before disposal so that it no longer refers
                    // back to these methods.
                    handlers.SendMessage.Execute -= OnMessageV8HandlerExecute;
                    handlers.SendMessage.Dispose();

                    handlers.GetSharedData.Execute -= ArrayBufferSupport.GetArrayData;
                    handlers.GetSharedData.Dispose();

                    handlers.GetSharedDataId.Execute -= ArrayBufferSupport.GetArrayDataId;
                    handlers.GetSharedDataId.Dispose();

                    _v8Handlers.Remove(foundContext);
                }
            }
        }

        private void OnMessageV8HandlerExecute(object sender, Chromium.Event.CfxV8HandlerExecuteEventArgs e)
        {
            //https://developers.google.com/native-client/reference/util-modules/message_listener
            using (var msg = CfxProcessMessage.Create(CfxMessageNames.BrowserMessage))
            {
                //arg 0 will be a string, but other values could be objects.
                //need to construct a cfxarray from these, and then pass the array on.
                string id = e.Arguments[0].StringValue;
                // Argument 0 is read as the string id; every later JavaScript argument i goes to
                // list slot i, so the positions match on the browser side.
                msg.ArgumentList.SetString(0, id);
                for (int i = 1; i < e.Arguments.Length; i++)
                {
                    var curV8Obj = e.Arguments[i];
                    // A value that ToCfxValue does not support throws ArgumentException, and the
                    // exception leaves this method without sending the message.
                    CfxValue cfxVal = ToCfxValue(curV8Obj);
                    msg.ArgumentList.SetValue((ulong)i, cfxVal);
                    // The converted tree is disposed as soon as it has been stored in the message
                    // list.
                    RecursiveDispose(cfxVal);
                }
                // The message goes through the browser captured at context creation, not through
                // the browser that owns the calling context.
                _browser.SendProcessMessage(CfxProcessId.Browser, msg);
            }
        }

        private void HandleProcessMessageReceived(object sender, Chromium.Event.CfxOnProcessMessageReceivedEventArgs e)
        {
            // The result is true only for the two known message names; any other name is reported
            // to the framework as unhandled.
            bool messageIsHandled = false;

            // Determine type of message we have received, handle appropriately and set messageIsHandled to true.
            switch (e.Message.Name)
            {
                case CfxMessageNames.BrowserMessage:
                    HandleBrowserMessage(e);
                    messageIsHandled = true;
                    break;

                case CfxMessageNames.Evaluation:
                    HandleEvaluationMessage(e);
                    messageIsHandled = true;
                    break;
            }

            e.SetReturnValue(messageIsHandled);
            // The message is disposed whether or not its name was recognized.
            e.Message.Dispose();
        }

        private void HandleBrowserMessage(Chromium.Event.CfxOnProcessMessageReceivedEventArgs e)
        {
            // The message is always delivered to the main frame's context, whichever frame it was
            // meant for.
            CfxV8Context context = e.Browser.MainFrame.V8Context;
            context.Enter();
            // Redirect the CfxProcessMessage arguments to a JavaScript object
            using (CfxV8Value window = context.Global)
            using (CfxV8Value messaging = window.GetValue(JsObjectNames.BrowserMessaging))
            {
                if (!messaging.IsUndefined)
                {
                    using (CfxV8Value eval = messaging.GetValue(JsObjectNames.ReceiveMessage))
                    {
                        if (!eval.IsUndefined)
                        {
                            //arg 0 will always be a string since the JS API we expose is always based on id/extra args.
                            var id = e.Message.ArgumentList.GetString(0);
                            // The array holds one slot per message argument; for example, an id
                            // plus two values gives a length of 3, with slot 0 built from the
                            // string and slots 1 and 2 converted by ToV8Value.
                            var args = new CfxV8Value[e.Message.ArgumentList.Size];
                            args[0] = CfxV8Value.CreateString(id);

                            for (ulong i = 1; i < e.Message.ArgumentList.Size; i++)
                            {
                                args[i] = ToV8Value(e.Message.ArgumentList.GetValue(i));
                            }

                            // The function's return value and all of the created arguments,
                            // including nested arrays, are disposed once the call has returned.
                            RecursiveDispose(eval.ExecuteFunction(null, args));
                            RecursiveDispose(args);
                        }
                    }
                }
            }
            context.Exit();
        }

        private void HandleEvaluationMessage(Chromium.Event.CfxOnProcessMessageReceivedEventArgs e)
        {
            CfxV8Context context = e.Browser.MainFrame.V8Context;
            bool evaluationHandled = false;
            string jsString = e.Message.ArgumentList.GetString(0);
            context.Enter();
            // Redirect the CfxProcessMessage arguments to a JavaScript object
            using (CfxV8Value window = context.Global)
            using (CfxV8Value messaging = window.GetValue(JsObjectNames.BrowserMessaging))
            {
                if (!messaging.IsUndefined)
                {
                    // This value is not in a using block; it is disposed explicitly after the
                    // branch, whether or not it was a function.
                    CfxV8Value eval = messaging.GetValue(JsObjectNames.Evaluation);
                    if (!eval.IsUndefined)
                    {
                        var args = new CfxV8Value[] { CfxV8Value.CreateString(jsString) };
                        RecursiveDispose(eval.ExecuteFunction(null, args));
                        RecursiveDispose(args);
                        evaluationHandled = true;
                    }
                    eval.Dispose();
                }
            }
            context.Exit();

            // To ensure backward compatibility, fall back to using an Execute command in the code
            // if the messaging object not yet created since with the new file loading architecture it 
            // is created after the main document is loaded and the main document does not include the js to create it
            if (!evaluationHandled)
            {
                // The fallback runs the same script text directly in the main frame when no
                // browserMessaging.eval function exists.
                e.Browser.MainFrame.ExecuteJavaScript(jsString, string.Empty, 0);
            }
        }

        /// <summary>
        /// The checks run in order, so a value for which both IsDouble and IsInt hold is sent as a
        /// double.
        /// </summary>
        private static CfxValue ToCfxValue(CfxV8Value v8Value)
        {
            var obj = CfxValue.Create();
            if (v8Value.IsString)
            {
                obj.SetString(v8Value.StringValue);
            }
            else if (v8Value.IsDouble)
            {
                obj.SetDouble(v8Value.DoubleValue);
            }
            else if (v8Value.IsInt)
            {
                obj.SetInt(v8Value.IntValue);
            }
            else if (v8Value.IsBool)
            {
                obj.SetBool(v8Value.BoolValue);
            }
            else if (v8Value.IsArray)
            {
                // Arrays become lists element by element; nested arrays recurse into nested lists,
                // and each element's CfxValue is disposed once it has been stored.
                var list = CfxListValue.Create();
                for (int i = 0; i < v8Value.ArrayLength; ++i)
                {
                    using (var curVal = ToCfxValue(v8Value.GetValue(i)))
                    {
                        list.SetValue((ulong)i, curVal);
                    }
                }
                obj.SetList(list);
            }
            else if (v8Value.IsNull || v8Value.IsUndefined)
            {
                // Both null and undefined map to a single null, so the receiver cannot tell them
                // apart.
                obj.SetNull();
            }
            else
            {
                // Any other kind of V8 value, such as a plain object or a function, is rejected
                // here.
                throw new ArgumentException(@"Unknown value type", @"v8Value");
            }

            return obj;
        }

        private static CfxV8Value ToV8ArrayValue(CfxListValue arguments)
        {
            // The CfxListValue size is an unsigned long cast to int, and the loop walks the
            // indexes from 0 to that size.
            var array = CfxV8Value.CreateArray((int)arguments.Size);
            for (int i = 0; i < (int)arguments.Size; ++i)
            {
                using (var curObj = ToV8Value(arguments.GetValue((ulong)i)))
                {
                    array.SetValue(i, curObj);
                }
            }
            return array;
        }

        private static CfxV8Value ToV8Value(CfxValue val)
        {
            // Only these six value types are supported; any other CfxValueType throws
            // ArgumentException.
            switch (val.Type)
            {
                case CfxValueType.Int:
                    return CfxV8Value.CreateInt(val.Int);

                case CfxValueType.Double:
                    return CfxV8Value.CreateDouble(val.Double);

                case CfxValueType.Bool:
                    return CfxV8Value.CreateBool(val.Bool);

                case CfxValueType.String:
                    return CfxV8Value.CreateString(val.String);

                case CfxValueType.List:
                    return ToV8ArrayValue(val.List);

                case CfxValueType.Null:
                    return CfxV8Value.CreateNull();

                default:
                    throw new ArgumentException(@"Unexpected type", @"val");

            }
        }

        /// <summary>
        /// These overloads walk nested arrays and lists so that every wrapper created during a
        /// transfer is released, and each one accepts null.
        /// </summary>
        private static void RecursiveDispose(CfxV8Value[] input)
        {
            if (input != null)
            {
                for (int i = 0; i < input.Length; ++i)
                {
                    RecursiveDispose(input[i]);
                }
            }
        }

        private static void RecursiveDispose(CfxV8Value input)
        {
            if (input != null)
            {
                // Each GetValue result is disposed recursively before the array itself is
                // disposed.
                if (input.IsArray)
                {
                    var size = input.ArrayLength;
                    for (int i = 0; i < size; ++i)
                    {
                        RecursiveDispose(input.GetValue(i));
                    }
                }

                input.Dispose();
            }
        }

        private static void RecursiveDispose(CfxListValue input)
        {
            if (input != null)
            {
                var size = input.Size;
                // Every element is disposed through the CfxValue overload before the list itself.
                for (uint i = 0; i < size; ++i)
                {
                    RecursiveDispose(input.GetValue(i));
                }

                input.Dispose();
            }
        }

        private static void RecursiveDispose(CfxValue[] input)
        {
            if (input != null)
            {
                for (int i = 0; i < input.Length; ++i)
                {
                    RecursiveDispose(input[i]);
                }
            }
        }

        private static void RecursiveDispose(CfxValue input)
        {
            if (input != null)
            {
                // A list value disposes its list first, which in turn disposes the list's
                // elements, before the outer value is disposed.
                if (input.Type == CfxValueType.List)
                {
                    RecursiveDispose(input.List);
                }
                input.Dispose();
            }
        }
    }
}
