// Plain stand-in for the Xamarin.Facebook component (the Facebook sign-in service: AccessToken, LoginManager, callback manager), written from its callers in 002.
// It never signs in: there is no access token, and a login started is cancelled when the main looper next runs, as if the user closed the dialog.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Xamarin.Facebook
{
    [Register("com/facebook/AccessToken", DoNotGenerateAcw = true)]
    public sealed class AccessToken : Java.Lang.Object
    {
        AccessToken() { }

        /// <summary>Nobody is signed in: always null.</summary>
        public static AccessToken CurrentAccessToken => null;

        public string Token { get; private set; }

        public string UserId { get; private set; }
    }

    [Register("com/facebook/FacebookException", DoNotGenerateAcw = true)]
    public class FacebookException : Java.Lang.Throwable
    {
        public FacebookException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/facebook/FacebookCallback", DoNotGenerateAcw = true)]
    public interface IFacebookCallback : IJavaObject
    {
        void OnCancel();
        void OnError(FacebookException error);
        void OnSuccess(Java.Lang.Object result);
    }

    [Register("com/facebook/CallbackManager", DoNotGenerateAcw = true)]
    public interface ICallbackManager : IJavaObject
    {
        bool OnActivityResult(int requestCode, int resultCode, Intent data);
    }

    [Register("com/facebook/CallbackManager$Factory", DoNotGenerateAcw = true)]
    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create() => new CallbackManager();

        sealed class CallbackManager : Java.Lang.Object, ICallbackManager
        {
            /// <summary>No Facebook activity ever returns a result to route.</summary>
            public bool OnActivityResult(int requestCode, int resultCode, Intent data) => false;
        }
    }
}

namespace Xamarin.Facebook.Login
{
    [Register("com/facebook/login/LoginResult", DoNotGenerateAcw = true)]
    public class LoginResult : Java.Lang.Object
    {
        LoginResult() { }

        public AccessToken AccessToken { get; private set; }
    }

    [Register("com/facebook/login/LoginManager", DoNotGenerateAcw = true)]
    public class LoginManager : Java.Lang.Object
    {
        readonly List<IFacebookCallback> callbacks = new List<IFacebookCallback>();

        LoginManager() { }

        public static LoginManager Instance { get; } = new LoginManager();

        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback) => callbacks.Add(callback);

        /// <summary>No sign-in service is reached: each registered callback gets OnCancel when the main looper next runs.</summary>
        public void LogInWithReadPermissions(Activity activity, ICollection<string> permissions) =>
            new Handler(Looper.MainLooper).Post(() =>
            {
                foreach (var callback in callbacks.ToArray())
                    callback.OnCancel();
            });

        public void LogOut() { }
    }
}
