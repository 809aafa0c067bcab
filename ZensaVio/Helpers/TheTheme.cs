/*
 * Sets the status bar colour based on the app's requested light or dark theme.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ZensaVio.Helpers;

public static class TheTheme
{
    public static void SetTheme()
    {
        // Get returns null when no platform implementation is registered, so the ?. calls below
        // then do nothing.
        var environment = Xamarin.Forms.DependencyService.Get<IEnvironment>();

        if (Application.Current.RequestedTheme == OSAppTheme.Dark)
        {
            environment?.SetStatusBarColor(ColorConverters.FromHex("#4a4a4a"), false);
        }
        else
        {
            environment?.SetStatusBarColor(ColorConverters.FromHex("#4a4a4a"), false);

        }
    }
}
