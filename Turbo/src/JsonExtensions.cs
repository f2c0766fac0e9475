/*
 * JToken helpers that treat null, JSON null, empty arrays, empty objects and empty strings alike
 * as empty.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Turbo
{
    public static class JsonExtensions
    {
        public static bool IsNullOrEmpty(this JToken token)
        {
            return (token == null) ||
                   (token.Type == JTokenType.Array && !token.HasValues) ||
                   (token.Type == JTokenType.Object && !token.HasValues) ||
                   (token.Type == JTokenType.String && token.ToString() == String.Empty) ||
                   (token.Type == JTokenType.Null);

        }

        public static double SafeGetDouble(this JToken token)
		{
			// Empty tokens read as 0; any other token goes through the explicit double cast.
			return token.IsNullOrEmpty() ? 0 : (double)token;
		}
    }
}
