using System.Text.Json.Nodes;

namespace ZensaVio.Tests;

public class ClaimsTests : IDisposable
{
    readonly Api api = new Api();

    public void Dispose() => api.Dispose();

    [Fact]
    public void TheListShowsTheApisClaimsAndAClaimItsTextAndDocuments()
    {
        using var phone = new Phone(api.Url);
        var screen = phone.Do("tap Štete");

        var claims = (JsonArray)JsonNode.Parse(api.Http.GetStringAsync(api.Url + "Steta").Result)["data"];
        Assert.NotEmpty(claims);
        foreach (var claim in claims)
            Assert.Contains("*\n  " + (string)claim["naziv"] + "\n", screen);

        var imovina = claims.Single(c => (string)c["naziv"] == "Šteta na imovini");
        screen = phone.Do("tap Šteta na imovini");
        Assert.StartsWith("== Šteta na imovini ==", screen);
        Assert.Contains((string)imovina["detalji"], screen);
        foreach (var document in (JsonArray)imovina["dokumenti"])
            Assert.Contains("*\n  " + (string)document["fileName"] + "\n", screen);
        Assert.DoesNotContain("Šteta na vozilu", screen);
        Assert.DoesNotContain("Preuzimam...", screen);

        // The hotline label shows +387 61 000 000; the button dials it.
        Assert.StartsWith("== Štete ==", phone.Do("back"));
        Assert.Contains("device: dial: +38761000000", phone.Do("tap Pozovi"));
    }

    [Fact]
    public void TappingADocumentDownloadsTheServersBytesAndOpensThem()
    {
        using var phone = new Phone(api.Url);
        phone.Do("tap Štete");
        // A document of another claim first: that claim's page, left behind, opens nothing later.
        phone.Do("tap Šteta na imovini");
        Assert.Contains("device: open file ", phone.Do("tap Popis oštećenih stvari"));
        phone.Do("back");
        // Nezgoda's id, 40000, does not fit in 16 bits.
        phone.Do("tap Nezgoda");

        var screen = phone.Do("tap Prijava nezgode");
        Assert.Single(screen.Split('\n'), line => line.StartsWith("device: open file "));

        // StetaViewModel opens StorageDirectory/SoldeTo/originalFileName; the phone's storage directory
        // is Phone/Download under its data folder.
        var file = Path.Combine(phone.Storage, "Phone", "Download", "SoldeTo", "prijava_nezgode.pdf");
        Assert.Contains("device: open file " + file, screen);
        Assert.Equal(File.ReadAllBytes(Path.Combine(Programs.Root, "stubs", "Api", "dokumenti", "prijava_nezgode.pdf")), File.ReadAllBytes(file));
        // Done downloading: the claim's page again, without "Preuzimam...".
        Assert.Contains("Prijava nezgode", screen);
        Assert.DoesNotContain("Preuzimam...", screen);
    }
}
