/*
 * Platform hook to open location settings and check GPS availability.
 */
namespace ZensaVio.Helpers
{
    public interface ILocationSettings
    {
        void OpenSettings();
        bool isGpsAvailable();
    }
}
