using System.Net;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using musique.Modeles;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace musique.Tests;

/// <summary>
/// Serves the app's files to its HttpClient, as the browser does: the help file shipped with the
/// app, or the body given.
/// </summary>
class Serveur : HttpMessageHandler
{
    readonly string corps;
    public Serveur(string corps = null) { this.corps = corps; }

    protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage requete, CancellationToken ct)
    {
        string texte = corps ?? File.ReadAllText(Path.Combine(AppContext.BaseDirectory, requete.RequestUri.AbsolutePath.TrimStart('/')));
        return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(texte, System.Text.Encoding.UTF8, "application/json") });
    }
}

static class Aide
{
    /// <summary>
    /// Starts the app's home page, which loads the help file into Helptopics as in the browser.
    /// </summary>
    public static BunitContext demarrer(string corps = null)
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton(new HttpClient(new Serveur(corps)) { BaseAddress = new Uri("http://localhost/") });
        var index = ctx.Render<musique.Pages.Index>();
        index.WaitForState(() => Helptopics.instance != null && index.Markup.Contains("Hello"));
        return ctx;
    }
}
