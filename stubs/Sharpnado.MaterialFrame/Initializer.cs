// Stand-in for the Sharpnado.MaterialFrame package, which NuGet does not serve here. Initialize sets up
// a platform renderer; without a platform renderer there is nothing for it to do.
namespace Sharpnado.MaterialFrame
{
    public static class Initializer
    {
        public static void Initialize(bool loggerEnable, bool debugLogEnable)
        {
        }
    }
}
