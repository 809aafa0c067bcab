/*
 * Checks the home screen a new Phone opens on, and that every tile and tab leads to its page. A
 * screen's first line is its "== title ==", and the tab line marks the selected tab with square
 * brackets. Each test gets its own Api, which Dispose releases.
 */
namespace ZensaVio.Tests;

public class StartTests : IDisposable
{
    readonly Api api = new Api();

    public void Dispose() => api.Dispose();

    [Fact]
    public void OpensOnHomeWithNineTilesAndThreeTabs()
    {
        using var phone = new Phone(api.Url);

        Assert.StartsWith("== Zlatna-Polisa ==", phone.Screen);
        Assert.Contains("tabs: Novosti | [Početna] | Lokacije", phone.Screen);
        foreach (var tile in new[] { "Auto", "Imovina", "Putničko", "Život", "Zdravlje", "Nezgoda", "Kontakt", "Štete", "Info" })
            Assert.Contains("\n" + tile + "\n", phone.Screen);
        Assert.Contains("status bar: #4A4A4A", phone.Screen);
    }

    [Fact]
    public void EachTileAndTabOpensItsPage()
    {
        using var phone = new Phone(api.Url);
        var pages = new Dictionary<string, string>
        {
            ["Auto"] = "== Osiguranje motornih vozila ==",
            ["Imovina"] = "== Osiguranje imovine ==",
            ["Putničko"] = "== Putničko zdravstveno osiguranje ==",
            ["Život"] = "== Životno osiguranje ==",
            ["Zdravlje"] = "== Upravljanje zdravljem ==",
            ["Nezgoda"] = "== Osiguranje od nezgode ==",
            ["Kontakt"] = "== Kontaktirajte nas ==",
            ["Štete"] = "== Štete ==",
            ["Info"] = "== Pitanja i odgovori ==",
        };
        foreach (var (tile, title) in pages)
        {
            Assert.StartsWith(title, phone.Do("tap " + tile));
            // Going back to home after every tile lets the next tap start from the tiles again.
            Assert.StartsWith("== Zlatna-Polisa ==", phone.Do("back"));
        }

        // The brackets moving to Novosti confirm that the tab selection changed, not just the page
        // content.
        Assert.Contains("tabs: [Novosti] | Početna | Lokacije", phone.Do("tab Novosti"));
        Assert.Contains("Zimska akcija za kasko osiguranje", phone.Screen);
        Assert.StartsWith("== Naše lokacije ==", phone.Do("tab Lokacije"));
        Assert.Contains("tabs: Novosti | Početna | [Lokacije]", phone.Screen);
    }
}
