// Plain stand-in for the Xamarin.Facebook component (the Facebook sign-in service: AccessToken, LoginManager, callback manager), written from its callers in 002.
// No sign-in service is reached: a login started is cancelled, as if the user closed the dialog, unless a token is on the
// device, which only a test's own call puts there (AccessToken.CurrentAccessToken); then it signs in with that token.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Xamarin.Facebook
{
    [Register("com/facebook/AccessToken", DoNotGenerateAcw = true)]
    public sealed class AccessToken : Java.Lang.Object
    {
        /// <summary>Host call: a token as Facebook issues it to this app for the user.</summary>
        public AccessToken(string token, string userId)
        {
            Token = token;
            UserId = userId;
        }

        /// <summary>The token on the device: null unless a test's own call puts one there; null again after LogOut.</summary>
        public static AccessToken CurrentAccessToken { get; set; }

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
    }

    /// <summary>Routes the login's activity result, which the activity forwards to it, to the callback registered on it.</summary>
    sealed class CallbackManager : Java.Lang.Object, ICallbackManager
    {
        internal IFacebookCallback Callback { get; set; }

        public bool OnActivityResult(int requestCode, int resultCode, Intent data) =>
            requestCode == Login.LoginManager.RequestCode && Login.LoginManager.Instance.Deliver(resultCode, Callback);
    }
}

namespace Xamarin.Facebook.Login
{
    [Register("com/facebook/login/LoginResult", DoNotGenerateAcw = true)]
    public class LoginResult : Java.Lang.Object
    {
        internal LoginResult(AccessToken accessToken) { AccessToken = accessToken; }

        public AccessToken AccessToken { get; }
    }

    [Register("com/facebook/login/LoginManager", DoNotGenerateAcw = true)]
    public class LoginManager : Java.Lang.Object
    {
        /// <summary>The request code of the login's activity result.</summary>
        internal const int RequestCode = 1;

        AccessToken signingIn;

        LoginManager() { }

        public static LoginManager Instance { get; } = new LoginManager();

        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback) => ((CallbackManager) callbackManager).Callback = callback;

        /// <summary>
        /// The login's dialog ends at once: the activity gets its result when the main looper next runs, OK with the
        /// token on the device, else cancelled.
        /// </summary>
        public void LogInWithReadPermissions(Activity activity, ICollection<string> permissions)
        {
            signingIn = AccessToken.CurrentAccessToken;
            AndroidHost.ReturnResult(activity, RequestCode, signingIn != null ? Result.Ok : Result.Canceled, null);
        }

        /// <summary>The login's result reaches the callback.</summary>
        internal bool Deliver(int resultCode, IFacebookCallback callback)
        {
            var token = signingIn;
            signingIn = null;
            if (callback == null)
                return false;
            if (resultCode == (int) Result.Ok && token != null)
            {
                callback.OnSuccess(new LoginResult(token));
            }
            else
            {
                callback.OnCancel();
            }
            return true;
        }

        public void LogOut() => AccessToken.CurrentAccessToken = null;
    }
}
