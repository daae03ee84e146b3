namespace Florentis
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("5E3B6D0A-7C1F-4A8E-9B42-1D6F0C8A2E57"), TypeIdentifier]
    public interface IDynamicCapture
    {
    }
    /// <summary>
    /// The control that Capture takes the signature with; nothing calls a member of it here.
    /// </summary>
    [ComImport, Guid("A9C4E2F1-3B7D-4E60-8F15-6C2B9D0E7A34"), TypeIdentifier]
    public interface ISigCtl2
    {
    }
    /// <summary>
    /// What IDynamicCapture2.Capture returns: a captured signature or a failed capture.
    /// </summary>
    [TypeIdentifier("b0452e4e-db2a-472d-91ea-9f77c9885a39", "Florentis.DynamicCaptureResult")]
    public enum DynamicCaptureResult : int
    {
        CaptureOK = 0,
        CaptureFailed = 1
    }
}
