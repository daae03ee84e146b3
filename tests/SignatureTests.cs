using System;
using System.Drawing;
using System.IO;
using Florentis;
using Xunit;

public class SignatureTests
{
    [Fact]
    public void CapturesReadsBackRendersAndClears()
    {
        var sigCtl = new SigCtl();
        IDynamicCapture2 dynCapt = new DynamicCapture();
        Assert.Equal(DynamicCaptureResult.CaptureOK, dynCapt.Capture(sigCtl, "Ann Lee", "Approval"));
        ISigObj3 sig = sigCtl.Signature;
        Assert.True(sig.IsCaptured);
        // The space and '=' test the escaping: once escaped, the space becomes %20, so the
        // space-joined SigText still splits back into the key and the value.
        sig["Order"] = "A 1=2";

        ISigObj restored = new SigObj();
        restored.SigText = sig.SigText;
        var copy = (ISigObj3)restored;
        Assert.True(copy.IsCaptured);
        Assert.Equal(sig.Width, copy.Width);
        Assert.Equal(sig.Height, copy.Height);
        Assert.Equal("A 1=2", copy["Order"]);
        Assert.Equal(sig.SigText, ((ISigObj2)copy).SigText);

        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        Assert.Null(sig.RenderBitmap(path, 120, 60, "image/png", 1, 0, 0xFFFFFF, 0, 0, RBFlags.RenderOutputFilename));
        using (var image = Image.FromFile(path))
            Assert.Equal(new Size(120, 60), image.Size);
        var base64 = (string)sig.RenderBitmap(null, 30, 20, "image/png", 1, 0, 0x0000FF, 0, 0, RBFlags.RenderOutputBase64);
        using (var image = new Bitmap(new MemoryStream(Convert.FromBase64String(base64))))
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), image.GetPixel(5, 5).ToArgb());
        var bytes = (byte[])sig.RenderBitmap(null, 30, 20, "image/bmp", 1, 0, 0, 0, 0, RBFlags.RenderOutputBinary);
        // Every BMP file starts with the ASCII bytes "BM".
        Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bytes, 0, 2));

        sig.Clear();
        Assert.False(sig.IsCaptured);
        Assert.Equal("", sig.SigText);
        Assert.Null(sig["Order"]);
    }

    [Fact]
    public void CaptureWithoutControlFails()
    {
        // A null control fails the SigCtl type test, so Capture reports CaptureFailed without
        // touching any signature.
        Assert.Equal(DynamicCaptureResult.CaptureFailed, ((IDynamicCapture2)new DynamicCapture()).Capture(null, "Ann Lee", "Approval"));
    }
}
