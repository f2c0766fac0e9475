/*
 * Gives the image library a logger whose three methods all discard their messages, so nothing it
 * reports is logged.
 */
using System;
using FFImageLoading.Helpers;

namespace Turbo.Droid.Extensions
{
    public class FFImageCustomLogger : IMiniLogger
    {
        public void Debug(string message)
        {
        }

        public void Error(string errorMessage)
        {
        }

        public void Error(string errorMessage, Exception ex)
        {
        }
    }
}
