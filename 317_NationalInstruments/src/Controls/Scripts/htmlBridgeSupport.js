// The page side of HtmlBridge (browsersupport://bridge/htmlBridgeSupport.js), over engine/v1.js: code the host adds,
// and the DocumentReady and DesignerCodeLoaded calls and PassMessage event the bridge binds.
(function () {
    'use strict';
    var engine = window.engine;

    // HtmlBridge.AddCode
    engine.on('addCode', function (script) {
        (0, eval)(script);
    });

    // HtmlBridge.AddServerCode: the bridge holds its bindings back until each script has loaded.
    engine.on('addServerCode', function (scriptName) {
        var script = document.createElement('script');
        script.src = scriptName;
        script.onload = script.onerror = function () {
            engine.call('DesignerCodeLoaded');
        };
        document.head.appendChild(script);
    });

    // HtmlBridge.MessageHandler gets the page's messages.
    window.htmlBridge = {
        passMessage: function (message) {
            engine.trigger('PassMessage', String(message));
        }
    };

    engine.call('DocumentReady');
}());
