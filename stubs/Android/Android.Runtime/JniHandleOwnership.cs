// Plain stand-in for Android's Android.Runtime.JniHandleOwnership, written from the bindings in 001 and 004.
namespace Android.Runtime
{
    /// <summary>Who owns a handle handed to a wrapper. Handles here are plain numbers that nothing frees, so no value changes what happens.</summary>
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
    }
}
