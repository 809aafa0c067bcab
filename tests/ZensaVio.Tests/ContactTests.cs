/*
 * Tests of the contact page: the enquiry form, its sending to the API, and the three link frames.
 * Fill types the form on a new phone, and Posted reads back from the API what it received. Because
 * each test starts its own API, the list of posted enquiries starts empty, so a test can expect
 * exactly one enquiry, or none.
 */
using System.Text.Json.Nodes;

namespace ZensaVio.Tests;

public class ContactTests : IDisposable
{
    readonly Api api = new Api();

    public void Dispose() => api.Dispose();

    // The form's five fields by placeholder, with what the user types.
    static readonly Dictionary<string, string> Form = new Dictionary<string, string>
    {
        ["Vaše ime"] = "Amra Hodžić",
        ["Broj telefona"] = "061 222 333",
        ["Email"] = "amra@mail.example",
        ["Predmet"] = "Polica kaska",
        ["Poruka"] = "Zanima me cijena kaska za novo vozilo.",
    };

    /// <summary>
    /// Types every field but skip, in the dictionary's order. After each field it checks that the
    /// field shows the text in brackets. The caller disposes the returned phone.
    /// </summary>
    static Phone Fill(string apiUrl, string skip = null)
    {
        var phone = new Phone(apiUrl);
        Assert.StartsWith("== Kontaktirajte nas ==", phone.Do("tap Kontakt"));
        foreach (var (field, text) in Form)
            if (field != skip)
                Assert.Contains(field + ": [" + text + "]", phone.Do($"type {field} {text}"));
        return phone;
    }

    /// <summary>
    /// Reads the enquiries the API has stored, from the data array of its Upit list.
    /// </summary>
    JsonArray Posted() => (JsonArray)JsonNode.Parse(api.Http.GetStringAsync(api.Url + "Upit").Result)["data"];

    [Fact]
    public void SendsTheEnquiryToTheApiAndShowsTheSuccessPage()
    {
        using var phone = Fill(api.Url);

        Assert.Contains("Vaš upit je uspješno poslan.", phone.Do("tap Pošalji"));
        // Assert.Single also proves that one tap posts only one enquiry.
        var upit = Assert.Single(Posted());
        Assert.Equal(Form["Vaše ime"], (string)upit["ime"]);
        Assert.Equal(Form["Broj telefona"], (string)upit["brojTelefona"]);
        Assert.Equal(Form["Email"], (string)upit["mail"]);
        Assert.Equal(Form["Predmet"], (string)upit["predmet"]);
        Assert.Equal(Form["Poruka"], (string)upit["poruka"]);

        // Zatvori closes the modal page; the form is there again, as it was.
        Assert.StartsWith("== Kontaktirajte nas ==", phone.Do("tap Zatvori"));
        Assert.Contains("Predmet: [Polica kaska]", phone.Screen);
    }

    [Fact]
    public void AnEmptyFieldGivesItsAlertAndPostsNothing()
    {
        // Email is left empty, so the send must stop before it reaches the API.
        using var phone = Fill(api.Url, skip: "Email");

        Assert.Contains("alert: Greška: Niste unijeli potrebne podatke. [U redu]", phone.Do("tap Pošalji"));
        Assert.DoesNotContain("uspješno", phone.Screen);
        Assert.Empty(Posted());
    }

    [Fact]
    public void AFailedSendGivesItsAlert()
    {
        using var phone = Fill(api.Url);
        // Killing the API before the tap makes the post fail. The Dispose at the end of the test
        // calls it again, which only waits on the exited process.
        api.Dispose();

        Assert.Contains("alert: Greška: Greška pri slanju upita. [Ok]", phone.Do("tap Pošalji"));
        // After the failure alert the form stays open.
        Assert.StartsWith("== Kontaktirajte nas ==", phone.Screen);
    }

    [Fact]
    public void TheLinkFramesOpenTheirAddresses()
    {
        using var phone = new Phone(api.Url);
        phone.Do("tap Kontakt");

        // The addresses written in KontaktViewModel's three commands.
        Assert.Contains("device: open: https://www.insurer.example", phone.Do("tap i_kontakt_web"));
        Assert.Contains("device: open: https://www.facebook.com/exampleinsurer/", phone.Do("tap i_kontakt_facebook"));
        Assert.Contains("device: open: https://www.instagram.com/exampleinsurer/", phone.Do("tap i_kontakt_instagram"));
    }
}
