// Plain stand-in for the android.view constants that Mono.Android binds as enums, written from their callers in 002.
using System;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    /// <summary>
    /// Fewer values than Mono.Android's GravityFlags, which also has Start, End and Fill.
    /// </summary>
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        Center = 17
    }

    public enum DrawingCacheQuality
    {
        Auto = 0,
        Low = 524288,
        High = 1048576
    }

    public enum WindowFeatures
    {
        NoTitle = 1
    }

    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2
    }

    [Flags]
    public enum WindowManagerFlags
    {
        NotTouchModal = 32,
        KeepScreenOn = 128,
        Fullscreen = 1024
    }
}
