// Stand-in for the Florentis signature SDK's control object (a device SDK that no registry serves):
// it holds the signature that DynamicCapture records into it.
namespace Florentis
{
    public class SigCtl : ISigCtl2
    {
        public SigObj Signature { get; } = new SigObj();
    }
}
