/*
 * Tests of the property estimator and of the pages for property, travel, life, health and accident
 * insurance. Each test starts its own API and phone. The estimator test traces one result by hand
 * and checks that bad input keeps it. The other tests tap through the pages and check the device
 * actions that buttons trigger: mail, dial and browser.
 */
namespace ZensaVio.Tests;

public class PropertyTests : IDisposable
{
    readonly Api api = new Api();

    public void Dispose() => api.Dispose();

    [Fact]
    public void EstimatorShowsSumsAndPriceAndKeepsThemOnANonNumberArea()
    {
        using var phone = new Phone(api.Url);
        // The price is absent until area, building type and package are all given.
        Assert.DoesNotContain("Cijena", phone.Do("tap Imovina"));
        phone.Do("type Površina (m²) 50");
        phone.Do("pick Vrsta objekta Vikendica u naselju");
        // The package is picked last, so the screen it returns is the first one with the result.
        var screen = phone.Do("pick Paket Extra");

        // By hand from ImovinaViewModel: 50 m² × 1200 = 60,000 and × 300 = 15,000; Extra is 1.66 per mille
        // of 75,000 = 124.50, × 1.75 for a weekend house in a settlement = 217.875, rounded to 217.9.
        Assert.Contains("Osigurana suma objekta\n= 60,000 KM\nOsigurana suma stvari\n= 15,000 KM\nCijena\n= 217.90 KM\n", screen);

        // A non-number area stops Izracunaj, so even a new package leaves the last result.
        phone.Do("type Površina (m²) 5a");
        // The area is now "5a". Picking a package still updates the picker, but Izracunaj stops,
        // so the sums and price stay those of 50 m².
        screen = phone.Do("pick Paket Deluxe");
        Assert.Contains("Paket: <Deluxe>", screen);
        Assert.Contains("= 60,000 KM\nOsigurana suma stvari\n= 15,000 KM\nCijena\n= 217.90 KM\n", screen);
    }

    [Fact]
    public void PropertyPackagesOpenAndMailAndCallAct()
    {
        using var phone = new Phone(api.Url);
        phone.Do("tap Imovina");
        // The mail action carries the page's subject in the mailto address.
        Assert.Contains("device: mail: mailto:info@insurer.example?subject=Imovina", phone.Do("tap Pošalji mail"));
        Assert.Contains("device: dial: 000 000 000", phone.Do("tap Pozovi"));

        Assert.StartsWith("== Paket NORMAL ==", phone.Do("tap Paket NORMAL"));
        Assert.Contains("Pokrića", phone.Screen);
        phone.Do("back");
        Assert.StartsWith("== Paket EXTRA ==", phone.Do("tap Paket EXTRA"));
        phone.Do("back");
        Assert.StartsWith("== DeLux biznis ==", phone.Do("tap DeLux biznis"));
        // Back from the last package returns to the property page, so each package page opens on
        // top of it.
        Assert.StartsWith("== Osiguranje imovine ==", phone.Do("back"));
    }

    [Fact]
    public void TravelPolicyOpensItsAddressAndKisobranItsPage()
    {
        using var phone = new Phone(api.Url);
        phone.Do("tap Putničko");
        // A travel policy opens its address in the browser instead of a page in the app.
        Assert.Contains("device: browser: https://www.soldeto.example/pzo/#/polica/1004-porodicna-polica-na-15-dana-za-region",
            phone.Do("tap Porodična polica 15 dana"));
        Assert.Contains("device: dial: +38760000000", phone.Do("tap Pozovi"));
        Assert.StartsWith("== Kišobran ==", phone.Do("tap Kišobran"));
    }

    [Fact]
    public void LifeHealthAndAccidentPagesShowTheirContent()
    {
        using var phone = new Phone(api.Url);
        phone.Do("tap Život");
        Assert.StartsWith("== Pčelica - moje prvo osiguranje ==", phone.Do("tap Pčelica - moje prvo osiguranje"));
        Assert.Contains("device: dial: 033 555 0100", phone.Do("tap Pozovi"));
        phone.Do("back");
        Assert.StartsWith("== Životno osiguranje za odrasle ==", phone.Do("tap Životno osiguranje za odrasle"));
        Assert.Contains("device: mail: mailto:zivotno@insurer.example?subject=Životno", phone.Do("tap Pošalji mail"));
        phone.Do("back");
        phone.Do("back");

        // The three entries must appear in this order, each as its own item.
        Assert.Contains("*\n  Dobrovoljno zdravstveno osiguranje\n*\n  Putničko zdravstveno osiguranje\n*\n  Osiguranje od nezgode\n",
            phone.Do("tap Zdravlje"));
        phone.Do("back");
        // The title, the tab bar with Početna in brackets, and the heading must come first, in
        // this order.
        Assert.Contains("== Osiguranje od nezgode ==\ntabs: Novosti | [Početna] | Lokacije\nOsiguranje od nezgode\n", phone.Do("tap Nezgoda"));
    }
}
