namespace ZensaVio.Tests;

public class LocationsTests : IDisposable
{
    readonly Api api = new Api();

    public void Dispose() => api.Dispose();

    // The API's offices (data.json) sorted by naziv: three branch offices, then the two inspection stations.
    static readonly string[] Offices =
    {
        "Poslovnica Mostar", "Poslovnica Sarajevo", "Poslovnica Tuzla", "Tehnički pregled Banja Luka", "Tehnički pregled Zenica"
    };

    static int Count(string screen, string text) => screen.Split(text).Length - 1;

    [Fact]
    public void OfficesAppearAsPinsAndCardsAndTheFiltersKeepTheirKind()
    {
        using var phone = new Phone(api.Url);

        var screen = phone.Do("tab Lokacije");
        Assert.StartsWith("== Naše lokacije ==", screen);
        Assert.Contains("toolbar: Prikaži sve | Poslovnice | Tehnički pregledi", screen);
        Assert.Contains("pin: Poslovnica Sarajevo - Maršala Tita 10, 71000 Sarajevo", screen);
        // Cards in the order the API sorted them by naziv, each with its address and two buttons.
        var cards = screen.Substring(screen.IndexOf("[Pronađi najbližu lokaciju]"));
        Assert.All(Offices, o => Assert.Contains("\n" + o + "\n", cards));
        Assert.Equal(Offices.OrderBy(o => cards.IndexOf("\n" + o + "\n")), Offices);
        Assert.Equal(5, Count(cards, "[Poziv]"));
        Assert.Equal(5, Count(cards, "[Kreni]"));
        // Without GPS the cards show no distance.
        Assert.DoesNotContain("kilometara", screen);

        screen = phone.Do("tap Tehnički pregledi");
        Assert.Equal(2, Count(screen, "pin: "));
        Assert.Equal(2, Count(screen, "[Poziv]"));
        Assert.Contains("pin: Tehnički pregled Zenica", screen);
        Assert.DoesNotContain("Poslovnica", screen);

        screen = phone.Do("tap Poslovnice");
        Assert.Equal(3, Count(screen, "pin: "));
        Assert.DoesNotContain("Tehnički pregled ", screen);

        Assert.Equal(5, Count(phone.Do("tap Prikaži sve"), "pin: "));
    }

    [Fact]
    public void TappingACardOrPinMovesTheMapThereAndTheButtonsCallAndRoute()
    {
        using var phone = new Phone(api.Url);
        phone.Do("tab Lokacije");

        // Focusing zooms to a 1000 m radius around the office: 2 km across.
        Assert.Contains("map: centre 44.5384, 18.6671, 2 km across", phone.Do("tap Poslovnica Tuzla"));
        Assert.Contains("map: centre 43.3438, 17.8078, 2 km across", phone.Do("tap pin: Poslovnica Mostar"));
        // The first card is Mostar's.
        Assert.Contains("device: dial: +387 36 000 002", phone.Do("tap Poziv"));

        // After a filter the pins and buttons belong to the offices left: Banja Luka's card comes first.
        phone.Do("tap Tehnički pregledi");
        Assert.Contains("map: centre 44.2034, 17.9077, 2 km across", phone.Do("tap Tehnički pregled Zenica"));
        Assert.Contains("device: dial: +387 51 000 005", phone.Do("tap Poziv"));
        Assert.Contains("device: route (Driving): Tehnički pregled Banja Luka at 44.7722, 17.191", phone.Do("tap Kreni"));
    }

    [Fact]
    public void WithGpsTheNearestOfficeIsFocusedAndCardsShowTheDistance()
    {
        // Beside Zenica (44.2034, 17.9077), the last card, so the search has to pass the others.
        using var phone = new Phone(api.Url, "--gps 44.20,17.91");
        // Haversine by hand: 0.0034° north ≈ 0.378 km, 0.0023° east at 44.2° ≈ 0.183 km, together ≈ 0.42 km.
        Assert.Contains("0.42 kilometara", phone.Do("tab Lokacije"));

        var screen = phone.Do("tap Pronađi najbližu lokaciju");
        Assert.Contains("map: centre 44.2034, 17.9077, 2 km across", screen);
        Assert.DoesNotContain("alert:", screen);
    }

    [Fact]
    public void WithoutGpsTheNearestOfficeAsksToTurnOnLocation()
    {
        using var phone = new Phone(api.Url);
        phone.Do("tab Lokacije");

        Assert.Contains("alert: Lokacija nije dostupna!", phone.Do("tap Pronađi najbližu lokaciju"));
        Assert.DoesNotContain("device: location settings opened", phone.Do("answer Odustani"));

        phone.Do("tap Pronađi najbližu lokaciju");
        Assert.Contains("device: location settings opened", phone.Do("answer Uključi"));
    }
}
