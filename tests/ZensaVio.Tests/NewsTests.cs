/*
 * Tests of the news tab, the notification list and the Info questions. Each test compares the
 * screen with the API's data or with known texts. The post list is read from the API itself, while
 * the notification titles, the post bodies and the answers are written into the tests. Each test
 * starts its own API process.
 */
using System.Text.Json.Nodes;

namespace ZensaVio.Tests;

public class NewsTests : IDisposable
{
    readonly Api api = new Api();

    public void Dispose() => api.Dispose();

    [Fact]
    public void TheListShowsTheApisPostsASearchNarrowsItAndAPostOpensItsArticle()
    {
        using var phone = new Phone(api.Url);
        var screen = phone.Do("tab Novosti");

        // Reads the posts straight from the API, so the list check follows the API's data, not a
        // fixed copy.
        var posts = (JsonArray)JsonNode.Parse(api.Http.GetStringAsync(api.Url + "Post").Result)["data"];
        // More than one post is needed for the search to have something to narrow.
        Assert.True(posts.Count > 1);
        foreach (var post in posts)
            Assert.Contains("  " + (string)post["naslov"] + "\n", screen);

        // Of data.json's posts only the first names "kasko"; its date 2026-01-15 shows as dd.MM.yyyy.
        screen = phone.Do("type search kasko");
        Assert.Contains("*\n  15.01.2026\n  Zimska akcija za kasko osiguranje\n", screen);
        // Each list item begins with a "*" line, so one such line means the search left exactly
        // one post.
        Assert.Single(screen.Split('\n'), line => line == "*");

        screen = phone.Do("tap Zimska akcija za kasko osiguranje");
        Assert.StartsWith("== Zimska akcija za kasko osiguranje ==", screen);
        Assert.Contains("15.01.2026", screen);
        Assert.Contains("Do kraja februara kasko osiguranje ugovarate uz popust od 15%.", screen);
    }

    [Fact]
    public void TheBellListsNotificationsAndOneOpensTheArticleItNames()
    {
        using var phone = new Phone(api.Url);
        phone.Do("tab Novosti");

        // The bell is tapped by its image name, since it has no text.
        var screen = phone.Do("tap i_novosti_zvonce");
        Assert.StartsWith("== Obavijesti ==", screen);
        foreach (var title in new[] { "Popust na kasko osiguranje do kraja februara", "Posjetite našu novu poslovnicu", "Osigurajte se prije odmora" })
            Assert.Contains("  " + title + "\n", screen);

        // Notification 3 announces post 4 (its postId), not post 3.
        screen = phone.Do("tap Osigurajte se prije odmora");
        // This title belongs to post 4, which shows that the app follows the notification's
        // postId.
        Assert.StartsWith("== Ljetno putno osiguranje ==", screen);
        Assert.Contains("01.06.2026", screen);
        Assert.Contains("Putno zdravstveno osiguranje ugovorite online prije odlaska na odmor.", screen);
    }

    [Fact]
    public void InfoListsTheQuestionsAnAnswerExpandsOnTapAndTheVersionShows()
    {
        using var phone = new Phone(api.Url);
        var screen = phone.Do("tap Info");

        Assert.StartsWith("== Pitanja i odgovori ==", screen);
        foreach (var question in new[] { "Kako prijaviti štetu?", "Koliko traje obrada prijave?", "Gdje mogu obaviti tehnički pregled?", "Mogu li policu platiti na rate?" })
            Assert.Contains("*\n  " + question + "\n", screen);
        const string answer = "Obrada prijave u pravilu traje do 14 dana od predaje potpune dokumentacije.";
        // Answers stay hidden until their question is tapped.
        Assert.DoesNotContain(answer, screen);
        // The app's version is the project's <Version>, 1.0.0.
        Assert.Contains("Verzija 1.0.0", screen);

        // The answer's HTML shows as its text, under its own question only.
        screen = phone.Do("tap Koliko traje obrada prijave?");
        // The answer follows its own question directly and ends before the next item's "*".
        Assert.Contains("  Koliko traje obrada prijave?\n  " + answer + "\n*\n", screen);
        // The answer to another question stays collapsed.
        Assert.DoesNotContain("Štetu možete prijaviti", screen);
    }
}
