/*
 * Holds two settable, app-wide OneSignal app ID strings, the second for development.
 */
namespace ZensaVio.Helpers;

public static class OSignal
{
    public static string OneSignalAppID { get; set; } = "YOUR_ONESIGNAL_APP_ID";
    public static string OneSignalDevelopmentAppID { get; set; } = "YOUR_ONESIGNAL_DEVELOPMENT_APP_ID";
}
