/*
 * Converts a DateTime to an Instant by relabeling it as UTC, without shifting its clock value.
 */
using System;
using NodaTime;

namespace Turbo
{
    public static class InstantExtensions
    {
        public static Instant FromDateTimeForceUtc(this DateTime dateTime)
        {
            return Instant.FromDateTimeUtc(DateTime.SpecifyKind(dateTime, DateTimeKind.Utc));
        }
    }
}
