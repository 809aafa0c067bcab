/*
 * Tests that drive a Phone against the Api's address with text commands and check the screen text
 * each command returns. They cover push payloads and shortcut actions opening pages, a claim
 * reopened with "--offline" from the storage a first phone filled, and the toast shown when
 * nothing answers at the address. xUnit builds a new class instance for each test, so each test
 * gets its own Api, which Dispose releases.
 */
namespace ZensaVio.Tests;

public class PushAndOfflineTests : IDisposable
{
    readonly Api api = new Api();

    public void Dispose() => api.Dispose();

    /// <summary>
    /// The exact toast line the screen shows when a request cannot be served; tests check for it
    /// being present or absent.
    /// </summary>
    const string Unreachable = "toast: Server trenutno nije dostupan. Provjerite Vašu internet konekciju.";

    /// <summary>The address of an API stand-in that has stopped: nothing answers there.</summary>
    static string StoppedApi()
    {
        // The Api is disposed as the method returns, after its Url has been read, so the caller
        // gets an address with nothing behind it.
        using var gone = new Api();
        return gone.Url;
    }

    [Fact]
    public void APushOpensTheArticleOrThePageItNames()
    {
        using var phone = new Phone(api.Url);

        // Post 2 in data.json.
        Assert.Contains("== Otvorena nova poslovnica u Mostaru ==", phone.Do("push vijest=1 strana=2"));
        Assert.Contains("Nova poslovnica radi svakim radnim danom od 8 do 16 sati.", phone.Screen);
        phone.Do("back");

        Assert.Contains("== Kontaktirajte nas ==", phone.Do("push strana=KontaktStrana"));
        Assert.Contains("[Pošalji]", phone.Screen);
    }

    [Fact]
    public void EachShortcutOpensItsPage()
    {
        using var phone = new Phone(api.Url);

        Assert.StartsWith("== Kalkulator autoodgovornosti ==", phone.Do("action AOKalkulatorStrana"));
        Assert.Contains("Vrsta registracije: <>", phone.Screen);
        phone.Do("back");

        Assert.StartsWith("== Naše lokacije ==", phone.Do("action LokacijeStrana"));
        Assert.Contains("pin: Poslovnica Mostar", phone.Screen);
    }

    [Fact]
    public void AClaimOpenedOnlineOpensAgainOfflineFromTheCacheWithNoRequest()
    {
        string storage;
        using (var online = new Phone(api.Url))
        {
            storage = online.Storage;
            online.Do("tap Štete");
            Assert.Contains("Prijava štete na vozilu", online.Do("tap Šteta na vozilu"));
        }
        // The API's output is read on another thread: its line may come in a moment after the screen.
        Assert.True(SpinWait.SpinUntil(() => { lock (api.Output) return api.Output.ToString().Contains("GET /api/Steta/1"); }, 5000));
        // The output length after the online run; the final equality check shows that the offline
        // phone added nothing to the API's output.
        int asked;
        lock (api.Output)
            asked = api.Output.Length;

        // Same storage, the server up, no internet: the list is still within its minute, the claim comes from the cache.
        using var offline = new Phone(api.Url, "--offline", storage);
        var list = offline.Do("tap Štete");
        Assert.Contains("Šteta na imovini", list);
        Assert.DoesNotContain(Unreachable, list);
        var claim = offline.Do("tap Šteta na vozilu");
        Assert.StartsWith("== Šteta na vozilu ==", claim);
        Assert.Contains("Evropski izvještaj o saobraćajnoj nezgodi", claim);
        // Novosti was never opened online, so with no cache and no internet it can only show the
        // toast.
        Assert.Contains(Unreachable, offline.Do("tab Novosti"));
        lock (api.Output)
            Assert.Equal(asked, api.Output.Length);
    }

    [Fact]
    public void WithNoServerAndNothingCachedAListShowsTheToast()
    {
        // No storage is passed and the address is dead, so neither a cache nor the server can
        // supply the claims list.
        using var phone = new Phone(StoppedApi());

        var screen = phone.Do("tap Štete");
        Assert.Contains(Unreachable, screen);
        Assert.DoesNotContain("Šteta na vozilu", screen);
    }
}
