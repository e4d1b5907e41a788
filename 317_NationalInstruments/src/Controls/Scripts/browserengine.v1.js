// The page side of the embedded browser's messaging (browsersupport://engine/v1.js). The browser subprocess adds
// browserMessaging.sendMessage(id, ...args), which reaches the host as a "browserMessage"; the host's messages
// arrive in browserMessaging.receiveMessage(id, ...args).
(function () {
    'use strict';
    var messaging = window.browserMessaging = window.browserMessaging || {};
    var engine = window.engine = window.engine || {};
    var handlers = {};
    var pendingCalls = {};
    var nextCallId = 0;

    function send(id, args) {
        messaging.sendMessage.apply(messaging, [id].concat(args));
    }

    // Handlers of the events the host triggers (WellaVan.TriggerJavaScriptEvent).
    engine.on = function (name, handler) {
        (handlers[name] = handlers[name] || []).push(handler);
    };
    engine.off = function (name) {
        delete handlers[name];
    };
    // Triggers a host event (registered with RegisterForEvent) with the arguments.
    engine.trigger = function (name) {
        send('triggerEvent', [name].concat([].slice.call(arguments, 1)));
    };
    // Calls a host method (bound with BindCall); the promise gets its result.
    engine.call = function (method) {
        var callId = String(++nextCallId);
        var args = [].slice.call(arguments, 1);
        return new Promise(function (resolve) {
            pendingCalls[callId] = resolve;
            send('callHandler', [callId, method].concat(args));
        });
    };

    messaging.receiveMessage = function (id, name, args) {
        if (id === 'triggerEvent') {
            (handlers[name] || []).slice().forEach(function (handler) {
                handler.apply(window, args || []);
            });
        } else if (id === 'callComplete') {
            var resolve = pendingCalls[name];
            delete pendingCalls[name];
            if (resolve) {
                resolve(args);
            }
        }
    };
    messaging.eval = function (script) {
        (0, eval)(script);
    };

    // The host binds its calls and events once the page says it is ready; what the page sends before waits.
    function ready() {
        engine.trigger('Ready');
    }
    if (document.readyState === 'loading') {
        document.addEventListener('DOMContentLoaded', ready);
    } else {
        ready();
    }
}());
