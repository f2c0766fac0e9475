// Plain stand-in for the Android part of Uniforms.Amplitude, written from the IAmplitude calls of 003: it hands each call on to the 004 binding (Com.Amplitude.Api.AmplitudeClient), behind which no Java SDK answers.
using System.Text.Json;
using Android.Content;
using Com.Amplitude.Api;
using Org.Json;
using Uniforms.Amplitude;

namespace Uniforms.Amplitude.Droid
{
    /// <summary>Made with the app's context and set as Uniforms.Amplitude.Amplitude.Instance by the app's start.</summary>
    public class AmplitudeDroid : IAmplitude
    {
        readonly Context context;
        string userId;

        public AmplitudeDroid(Context context) { this.context = context; }

        /// <summary>Kept here as well as handed on, since the SDK behind the binding never answers.</summary>
        public string UserId
        {
            get => userId;
            set
            {
                userId = value;
                AmplitudeClient.Instance.SetUserId(value);
            }
        }

        public void Initialize(string apiKey, string userId)
        {
            this.userId = userId;
            AmplitudeClient.Instance.Initialize(context, apiKey, userId);
        }

        public void LogEvent(string eventType, object eventProperties)
        {
            if (eventProperties == null)
                AmplitudeClient.Instance.LogEvent(eventType);
            else
                AmplitudeClient.Instance.LogEvent(eventType, new JSONObject(JsonSerializer.Serialize(eventProperties)));
        }
    }
}
