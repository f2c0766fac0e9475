/*
 * Extension that limits a float to the range min through max.
 */
using System;

namespace Turbo
{
    static public class FloatExtensions
    {
        static public float Clamp(this float val, float min, float max) => Math.Min(Math.Max(val, min), max);
    }
}
