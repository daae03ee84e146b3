// Example: captures a signature for the who and why given, with the Florentis stand-in in
// stubs/Florentis, and renders it to the PNG path given.
using System;
using Florentis;

class Program
{
    static void Main(string[] args)
    {
        var sigCtl = new SigCtl();
        IDynamicCapture2 dynCapt = new DynamicCapture();
        Console.WriteLine("Capture: " + dynCapt.Capture(sigCtl, args[0], args[1]));

        ISigObj3 sig = sigCtl.Signature;
        sig["Reference"] = "Example";
        Console.WriteLine("IsCaptured: " + sig.IsCaptured);
        Console.WriteLine("Width: " + sig.Width + ", Height: " + sig.Height);
        Console.WriteLine("ExtraData[Reference]: " + sig["Reference"]);
        Console.WriteLine("SigText: " + sig.SigText);

        sig.RenderBitmap(args[2], 300, 150, "image/png", 0.7f, 0x000000, 0xFFFFFF, 4, 4, RBFlags.RenderOutputFilename | RBFlags.RenderColor24BPP);
        sig.Clear();
        Console.WriteLine("IsCaptured: " + sig.IsCaptured);
    }
}
