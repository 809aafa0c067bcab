/*
 * End-to-end tests of the car insurance pages, driven through a phone process that shows the app's
 * screen as text. Each test gets its own API process, which Dispose kills. The tests walk the Auto
 * entries, fill the liability premium calculator and check each cost line and the total, and check
 * the calculator's warnings. The command strings and expected texts must match the app's labels
 * exactly, since Phone.Do sends them as typed and returns the next screen.
 */
namespace ZensaVio.Tests;

public class CarTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts its own API and gets a fresh
    /// address.
    /// </summary>
    readonly Api api = new Api();

    public void Dispose() => api.Dispose();

    /// <summary>
    /// Goes from the Auto list to the calculator and taps "Više opcija" so the extra checkboxes
    /// (Taxi, Rent-a-car, seats, cargo) appear. The caller owns the returned phone and disposes it
    /// with using.
    /// </summary>
    Phone OpenCalculator()
    {
        var phone = new Phone(api.Url);
        phone.Do("tap Auto");
        Assert.StartsWith("== Kalkulator autoodgovornosti ==", phone.Do("tap Kalkulator cijene obaveznog osiguranja"));
        phone.Do("tap Više opcija");
        return phone;
    }

    [Fact]
    public void CarEntriesOpenTheirPagesAndAssistanceDials()
    {
        using var phone = new Phone(api.Url);
        phone.Do("tap Auto");

        Assert.StartsWith("== Autoodgovornost ==", phone.Do("tap Obavezno osiguranje motornih vozila"));
        Assert.StartsWith("== Kalkulator autoodgovornosti ==", phone.Do("tap Izračunaj"));
        Assert.Contains("Vrsta registracije: <> (Prva registracija | Produženje registracije | Promjena vlasništva)", phone.Screen);
        phone.Do("back");
        // Two backs are needed: one from the calculator to the liability page, one from there to
        // the Auto list.
        phone.Do("back");

        Assert.Contains("KASKO OSIGURANJA", phone.Do("tap Kasko osiguranje motornih vozila"));
        phone.Do("back");
        Assert.StartsWith("== Paketi osiguranja od autoodgovornosti ==", phone.Do("tap Paketi osiguranja"));
        Assert.Contains("Kasko sudar", phone.Screen);
        phone.Do("back");

        Assert.StartsWith("== Asistencija - pomoć na putu ==", phone.Do("tap Asistencija - pomoć na putu"));
        // The button label has spaces, but the dialled number has none, so the test checks the
        // number as the device receives it.
        Assert.Contains("device: dial: +38700000001", phone.Do("tap Pozovi +387 00 000 001"));
        Assert.Contains("device: dial: +38700000002", phone.Do("tap Pozovi +387 00 000 002"));
    }

    [Fact]
    public void CalculatorShowsEveryPartAndTheirSumThenLokacije()
    {
        using var phone = OpenCalculator();
        phone.Do("pick Vrsta registracije Promjena vlasništva");
        phone.Do("pick Popust 20%");
        phone.Do("pick Snaga motora 45 - 55 kW");
        phone.Do("pick Vrsta goriva Benzin");
        // The year comes from the current date, so the car is always 9 years old and stays in the
        // same age column (15.00, over 7 years) whenever the test runs.
        phone.Do("pick Godište " + (DateTime.Now.Year - 9));
        phone.Do("type Kubikaža 1956");
        phone.Do("check Taxi");
        phone.Do("check Više od 5 sjedala");
        phone.Do("check Zeleni karton");
        // Izračunaj returns the screen with the result, which the part checks below read.
        var screen = phone.Do("tap Izračunaj");

        // By hand from AOKalkulatorViewModel: petrol inspection cijeneTehnicki[1] = 87; 1956 ccm is toll
        // column 2 = 75 and environment row 2; age 9 is column 2 = 15.00 and over 7 years, so property tax 50;
        // change of owner: admin fee 20, no plates nor ownership certificate; premium row 3 (45-55 kW),
        // column 2 (20%) = 391, + 40% taxi + 10% seats = 586.50; green card 4.
        // 87 + 75 + 20 + 0 + 0 + 5 + 5 + 20 + 8 + 586.5 + 50 + 15 + 4 = 875.50
        foreach (var part in new[]
        {
            "Tehnički pregled: 87.00 KM", "Putarina: 75.00 KM", "Fond za zaštitu voda: 20.00 KM",
            "Tablice i saobraćajna dozvola: 0.00 KM", "Potvrda o vlasništvu: 0.00 KM", "Potvrda o registraciji: 5.00 KM",
            "Stiker naljepnica: 5.00 KM", "Administrativna taksa: 20.00 KM", "BIHAMK: 8.00 KM",
            "Polica osiguranja od autoodgovornosti: 586.50 KM", "Porez na imovinu: 50.00 KM",
            "Zaštita okoliša: 15.00 KM", "Zeleni karton: 4.00 KM", "Ukupno: 875.50 KM"
        })
            Assert.Contains(part + "\n", screen);

        // The Lokacije button on the result page leads to the offices page, checked by one known
        // pin.
        Assert.StartsWith("== Naše lokacije ==", phone.Do("tap Lokacije"));
        Assert.Contains("pin: Poslovnica Sarajevo", phone.Screen);
    }

    [Fact]
    public void FirstRegistrationResetsTheDiscountAndRentReplacesTaxi()
    {
        using var phone = OpenCalculator();
        phone.Do("pick Popust 30%");
        phone.Do("pick Snaga motora 85 - 110 kW");
        // The discount was set to 30% first, so the reset to 0% shows on the screen returned by
        // the registration pick.
        Assert.Contains("Popust: <0%>", phone.Do("pick Vrsta registracije Prva registracija"));
        phone.Do("pick Vrsta goriva Dizel");
        phone.Do("pick Godište " + (DateTime.Now.Year - 3));
        phone.Do("type Kubikaža 2400");
        phone.Do("check Taxi");
        // Taxi is checked before Rent-a-car on purpose: the expected 1727.25 has only the rent
        // surcharge, so checking rent must take the taxi surcharge back off.
        phone.Do("check Rent-a-car");
        phone.Do("check Terensko vozilo");
        phone.Do("check Prijevoz tereta");
        var screen = phone.Do("tap Izračunaj");

        // By hand: first registration forces 0%, so row 6 (85-110 kW), column 0 = 735; taxi is taken back
        // off when rent is chosen: 735 + 125% + 10% cargo = 1727.25. Off-road diesel toll row 1, column 3
        // (2400 ccm) = 168; plates 20 and ownership 5; age 3 and 2400 ccm: property tax 150, environment 16.20.
        // 91 + 168 + 20 + 20 + 5 + 5 + 5 + 20 + 8 + 1727.25 + 150 + 16.2 + 0 = 2235.45
        foreach (var part in new[]
        {
            "Tehnički pregled: 91.00 KM", "Putarina: 168.00 KM", "Tablice i saobraćajna dozvola: 20.00 KM",
            "Potvrda o vlasništvu: 5.00 KM", "Polica osiguranja od autoodgovornosti: 1727.25 KM",
            "Porez na imovinu: 150.00 KM", "Zaštita okoliša: 16.20 KM", "Ukupno: 2235.45 KM"
        })
            Assert.Contains(part + "\n", screen);
    }

    [Fact]
    public void MissingChoiceAndNonNumberVolumeWarn()
    {
        using var phone = OpenCalculator();
        // Nothing is chosen yet, so the first check, on the registration type, is the one that
        // warns.
        Assert.Contains("alert: Upozorenje: Morate odabrati vrstu registracije [OK]", phone.Do("tap Izračunaj"));

        phone.Do("pick Vrsta registracije Produženje registracije");
        phone.Do("pick Popust 10%");
        phone.Do("pick Snaga motora 23 - 33 kW");
        phone.Do("pick Vrsta goriva Plin");
        // Every picker but the year is set, so the warning moves on to the year.
        Assert.Contains("alert: Upozorenje: Morate odabrati godište vozila [OK]", phone.Do("tap Izračunaj"));

        phone.Do("pick Godište 2010");
        // "1,6" is litres with a comma, not whole cubic centimetres, so the volume check rejects
        // it.
        phone.Do("type Kubikaža 1,6");
        var screen = phone.Do("tap Izračunaj");
        Assert.Contains("alert: Upozorenje: Potrebno je upisati zapreminu motora u centimetrima kubnim, kao '1956' . [OK]", screen);
        // After the warning the calculator stays open and no total is computed.
        Assert.StartsWith("== Kalkulator autoodgovornosti ==", screen);
        Assert.DoesNotContain("Ukupno", screen);
    }
}
