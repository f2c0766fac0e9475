// Plain stand-in for the Uniforms.Amplitude portable library (analytics), written from its callers in
// Turbo (AmplitudeEventProperties). No analytics service can be reached here: the instance keeps
// the key and the user id it is given, and events go nowhere. A platform part may set Instance.
using System;

namespace Uniforms.Amplitude
{
    public interface IAmplitude
    {
        string UserId { get; set; }

        void Initialize(string apiKey, string userId);

        void LogEvent(string eventType, object eventProperties);
    }

    public static class Amplitude
    {
        public static IAmplitude Instance { get; set; } = new NoServiceAmplitude();

        private class NoServiceAmplitude : IAmplitude
        {
            public string ApiKey { get; private set; }

            public string UserId { get; set; }

            public void Initialize(string apiKey, string userId)
            {
                ApiKey = apiKey;
                UserId = userId;
            }

            public void LogEvent(string eventType, object eventProperties)
            {
            }
        }
    }
}
