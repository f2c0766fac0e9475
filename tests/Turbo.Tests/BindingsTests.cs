/*
 * Checks that the discovery SDK and Amplitude bindings send each managed call to the expected Java
 * method. It also checks that Java-side callbacks reach managed overrides. Each test first makes
 * binding calls. It then searches the shared JNIEnv.Calls log through Reached, matching on target,
 * class, name and JNI signature. String arguments are read back from their JNI handles with Text.
 * Callback and Client subclass the bindings so that a delegate from JNIEnv.GetNativeCallback,
 * invoked as Java would invoke it, leaves a record a test can assert on.
 */
using System;
using System.Linq;
using Android.App;
using Android.Runtime;
using Com.Amplitude.Api;
using Com.Welsadex.Sdk;
using Com.Welsadex.Sdk.Parser;
using Org.Json;
using Xunit;

namespace Turbo.Tests
{
    /// <summary>
    /// The Java SDKs are not here: these tests read the JNI stand-in's call log to see which Java method (class,
    /// name, JNI signature) each binding call reached, on which object and with which arguments.
    /// </summary>
    public class BindingsTests
    {
        /// <summary>
        /// All four keys must match. The last matching entry is taken, so the newest call wins when
        /// the same object was called before. The entry is returned so callers can read its Args or
        /// Result. A missing call fails with a message naming the Java method and the target
        /// handle.
        /// </summary>
        static JNIEnv.JniCall Reached(IntPtr target, string javaClass, string name, string signature)
        {
            var call = JNIEnv.Calls.LastOrDefault(c => c.Target == target && c.Class == javaClass && c.Name == name && c.Signature == signature);
            Assert.True(call != null, $"{javaClass}.{name}{signature} was not called on {target}");
            return call;
        }

        /// <summary>
        /// A string argument is logged as an object reference in the L field of the JValue. This
        /// turns that reference back into managed text.
        /// </summary>
        static string Text(JValue value) => JNIEnv.GetString(value.L, JniHandleOwnership.DoNotTransfer);

        /// <summary>
        /// Each override stores what it received, which lets a test tell that a native callback
        /// reached it. Offset starts at -1 so that a later 0 can only come from OnMatch.
        /// </summary>
        class Callback : DiscoveryCallback
        {
            public SessionType Started;
            public FailureType Failure;
            public long Offset = -1;
            public override void OnSessionStarted(SessionType p0) => Started = p0;
            public override void OnSessionEnded(SessionType p0) { }
            public override void OnReady() { }
            public override void OnFailure(SessionType p0, FailureType p1) => Failure = p1;
            public override void OnMatch(SessionType p0, MatchProvider p1) => Offset = p1.TvLiveMatch.Offset;
        }

        /// <summary>
        /// Records the event name and properties, so the Java-to-managed logEvent path can be
        /// checked in the same way as the discovery callbacks.
        /// </summary>
        class Client : AmplitudeClient
        {
            public string Event;
            public JSONObject Properties;
            public override void LogEvent(string p0, JSONObject p1) => (Event, Properties) = (p0, p1);
        }

        [Fact]
        public void WelsadexSdkCallsReachTheJavaSdk()
        {
            const string sdk = "com/welsadex/sdk/WelsadexSDK";
            var activity = new Activity();
            var callback = new Callback();
            var instance = WelsadexSDK.Instance;
            instance.Setup(activity, callback);
            instance.EnableForegroundDiscovery(activity);
            instance.DisableAllDiscovery(activity);

            // getInstance is static and has no target, so Assert.Contains is used instead of
            // Reached. The logged result must equal the handle behind Instance.
            Assert.Contains(JNIEnv.Calls, c => c.Name == "getInstance" && c.Signature == "()Lcom/welsadex/sdk/WelsadexSDK;" && c.Result == instance.Handle);
            var setup = Reached(instance.Handle, sdk, "setup", "(Landroid/app/Activity;Lcom/welsadex/sdk/DiscoveryCallback;)Z");
            // Both handles must appear in argument order: first the activity, then the callback.
            Assert.Equal(new[] { activity.Handle, callback.Handle }, setup.Args.Select(a => a.L));
            Assert.Equal(activity.Handle, Reached(instance.Handle, sdk, "enableForegroundDiscovery", "(Landroid/app/Activity;)V").Args[0].L);
            // The Java signature takes a Context, and the Activity handle is passed through
            // unchanged.
            Assert.Equal(activity.Handle, Reached(instance.Handle, sdk, "disableAllDiscovery", "(Landroid/content/Context;)V").Args[0].L);
        }

        [Fact]
        public void AmplitudeCallsReachTheJavaSdk()
        {
            const string client = "com/amplitude/api/AmplitudeClient", revenue = "com/amplitude/api/Revenue";
            var activity = new Activity();
            var amplitude = AmplitudeClient.Instance;
            var properties = new JSONObject("{\"screen\":\"draft\"}");
            amplitude.Initialize(activity, "api-key");
            amplitude.SetUserId("user-1");
            amplitude.LogEvent("ButtonPressed", properties);

            // initialize returns the client itself, so its return type is part of the signature
            // that must match.
            var initialize = Reached(amplitude.Handle, client, "initialize", "(Landroid/content/Context;Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;");
            Assert.Equal((activity.Handle, "api-key"), (initialize.Args[0].L, Text(initialize.Args[1])));
            Assert.Equal("user-1", Text(Reached(amplitude.Handle, client, "setUserId", "(Ljava/lang/String;)Lcom/amplitude/api/AmplitudeClient;").Args[0]));
            var logEvent = Reached(amplitude.Handle, client, "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;)V");
            // The properties travel as the same JSONObject handle, not as serialized text.
            Assert.Equal(("ButtonPressed", properties.Handle), (Text(logEvent.Args[0]), logEvent.Args[1].L));

            var sale = new Revenue();
            sale.SetProductId("coins_100");
            sale.SetPrice(1.99);
            sale.SetQuantity(2);
            sale.SetReceipt("receipt", "signature");
            sale.SetRevenueType("purchase");
            sale.SetEventProperties(properties);
            sale.SetRevenueProperties(properties);
            // Every Revenue setter returns the Revenue, so all the signatures below share this
            // suffix.
            const string returns = "Lcom/amplitude/api/Revenue;";
            Assert.Equal("coins_100", Text(Reached(sale.Handle, revenue, "setProductId", "(Ljava/lang/String;)" + returns).Args[0]));
            Assert.Equal(1.99, Reached(sale.Handle, revenue, "setPrice", "(D)" + returns).Args[0].D);
            Assert.Equal(2, Reached(sale.Handle, revenue, "setQuantity", "(I)" + returns).Args[0].I);
            // Both string arguments of setReceipt are decoded in order through Text.
            Assert.Equal(new[] { "receipt", "signature" }, Reached(sale.Handle, revenue, "setReceipt", "(Ljava/lang/String;Ljava/lang/String;)" + returns).Args.Select(Text));
            Assert.Equal("purchase", Text(Reached(sale.Handle, revenue, "setRevenueType", "(Ljava/lang/String;)" + returns).Args[0]));
            Assert.Equal(properties.Handle, Reached(sale.Handle, revenue, "setEventProperties", "(Lorg/json/JSONObject;)" + returns).Args[0].L);
            Assert.Equal(properties.Handle, Reached(sale.Handle, revenue, "setRevenueProperties", "(Lorg/json/JSONObject;)" + returns).Args[0].L);
        }

        [Fact]
        public void AnEnumIsThePeerOfItsJavaConstant()
        {
            var foreground = SessionType.Foreground;
            // Reading the enum value logs a static field read whose result is the handle of the
            // peer. This ties the value to the Java field FOREGROUND.
            var read = JNIEnv.Calls.Last(c => c.Kind == "GetStaticObjectField" && c.Result == foreground.Handle);
            Assert.Equal(("com/welsadex/sdk/SessionType", "FOREGROUND", "Lcom/welsadex/sdk/SessionType;"), (read.Class, read.Name, read.Signature));
            // A second read gives back the same managed object, so each constant has one peer.
            Assert.Same(foreground, SessionType.Foreground);
            Assert.NotEqual(foreground.Handle, SessionType.Background.Handle);
            Assert.NotEqual(FailureType.NetworkError.Handle, FailureType.ServerError.Handle);
        }

        [Fact]
        public void JavaCallbacksReachTheManagedOverrides()
        {
            var callback = new Callback();
            var foreground = SessionType.Foreground;
            var networkError = FailureType.NetworkError;
            // The delegate takes the JNIEnv pointer (passed as zero here), the handle of the Java
            // object, and then the Java arguments as handles.
            var onSessionStarted = (Action<IntPtr, IntPtr, IntPtr>) JNIEnv.GetNativeCallback(typeof(DiscoveryCallback), "onSessionStarted", "(Lcom/welsadex/sdk/SessionType;)V");
            onSessionStarted(IntPtr.Zero, callback.Handle, foreground.Handle);
            // The SessionType handle is mapped back to the existing managed peer rather than to a
            // new wrapper.
            Assert.Same(foreground, callback.Started);

            var onFailure = (Action<IntPtr, IntPtr, IntPtr, IntPtr>) JNIEnv.GetNativeCallback(typeof(DiscoveryCallback), "onFailure", "(Lcom/welsadex/sdk/SessionType;Lcom/welsadex/sdk/FailureType;)V");
            onFailure(IntPtr.Zero, callback.Handle, foreground.Handle, networkError.Handle);
            Assert.Same(networkError, callback.Failure);

            // A MatchProvider made on the Java side gets its peer here; the override reads TvLiveMatch.Offset.
            var provider = JNIEnv.AllocObject("com/welsadex/sdk/parser/MatchProvider");
            var onMatch = (Action<IntPtr, IntPtr, IntPtr, IntPtr>) JNIEnv.GetNativeCallback(typeof(DiscoveryCallback), "onMatch", "(Lcom/welsadex/sdk/SessionType;Lcom/welsadex/sdk/parser/MatchProvider;)V");
            onMatch(IntPtr.Zero, callback.Handle, foreground.Handle, provider);
            // The override's TvLiveMatch read goes through getTvLiveMatch. The handle that call
            // returned then becomes the target for the getOffset check.
            var liveMatch = Reached(provider, "com/welsadex/sdk/parser/MatchProvider", "getTvLiveMatch", "()Lcom/welsadex/sdk/parser/TvLiveMatch;").Result;
            Reached(liveMatch, "com/welsadex/sdk/parser/TvLiveMatch", "getOffset", "()J");
            // The expected value is 0, not the starting -1, which shows that OnMatch ran and
            // stored what getOffset gave.
            Assert.Equal(0, callback.Offset);

            var client = new Client();
            var properties = new JSONObject("{}");
            var logEvent = (Action<IntPtr, IntPtr, IntPtr, IntPtr>) JNIEnv.GetNativeCallback(typeof(AmplitudeClient), "logEvent", "(Ljava/lang/String;Lorg/json/JSONObject;)V");
            // The event name has to be a Java string handle, so JNIEnv.NewString makes one.
            logEvent(IntPtr.Zero, client.Handle, JNIEnv.NewString("Opened"), properties.Handle);
            // The override must receive the text "Opened" and the properties object made above.
            Assert.Equal(("Opened", properties), (client.Event, client.Properties));
        }
    }
}
