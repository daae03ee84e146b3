// Stand-in for the Florentis signature SDK's capture object: there is no pad, so Capture records
// who, why and the time into the control's signature.
using System;

namespace Florentis
{
    public class DynamicCapture : IDynamicCapture2
    {
        public DynamicCaptureResult Capture(ISigCtl2 SigCtl, object Who, object Why, object What, object Key)
        {
            if (!(SigCtl is SigCtl control))
                return DynamicCaptureResult.CaptureFailed;
            control.Signature.Record(Convert.ToString(Who), Convert.ToString(Why), DateTime.Now);
            return DynamicCaptureResult.CaptureOK;
        }
    }
}
