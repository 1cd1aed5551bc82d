/*
 * Checks the lexicon page: each help word opens a help window with its topic's elements, the mode
 * table in it can be respelled from another tonic, closing restores the word, and an unknown key
 * shows an apology.
 */
using Bunit;
using musique.Composants;
using musique.Modeles;
using musique.Pages;

namespace musique.Tests;

public class LexiqueTests
{
    [Fact]
    public void un_mot_ouvre_sa_fenetre_d_aide_et_la_referme()
    {
        using var ctx = Aide.demarrer();
        var page = ctx.Render<Lexique>();
        Assert.Equal(new[] { "Accord ?  ", "Altération ?  ", "Gamme ?  ", "Mode ?  ", "Quinte ?  ", "Tierce ?  " },
            page.FindAll("span.alert-primary").Select(s => s.TextContent));
        // Index 3 of the listed words is Mode.
        page.FindAll("span.alert-primary")[3].Click();
        var fenetre = page.Find(".toast-container.d-block");
        Assert.Equal("Aide pour mode", fenetre.QuerySelector("strong").TextContent);
        // the definition lines are shown before the mode table
        var elements = fenetre.QuerySelectorAll(".toast-body > table > tbody > tr").Select(r => r.TextContent.Trim()).ToList();
        Assert.Equal(3, elements.Count);
        Assert.StartsWith("Suite des tons", elements[0]);
        Assert.StartsWith("Le mode dorien part", elements[1]);
        Assert.StartsWith("mode dorien", elements[2]);
        // The open word leaves the list while its window shows, and closing the window brings it
        // back.
        Assert.DoesNotContain(page.FindAll("span.alert-primary"), s => s.TextContent.StartsWith("Mode"));

        // another tonic from the title cell's menu spells the mode again
        page.FindAll(".toast-container.d-block .dropdown-item").First(b => b.TextContent == "sib").Click();
        // The last row now holds the mode's notes from sib, with the flats its letters need.
        Assert.Equal("sib do réb mib fa sol lab", string.Join(" ", page.FindAll(".toast-container.d-block tr").Last().QuerySelectorAll("td").Select(c => c.TextContent)));

        page.Find(".toast-container.d-block .btn-close").Click();
        Assert.Empty(page.FindAll(".toast-container.d-block"));
        Assert.Contains(page.FindAll("span.alert-primary"), s => s.TextContent == "Mode ?  ");
    }

    [Fact]
    public void une_cle_inconnue_recoit_des_excuses()
    {
        using var ctx = Aide.demarrer();
        var vue = ctx.Render<Helpview>(p => p.Add(v => v.helptopic, Helptopics.findkey("sixte")));
        Assert.Equal("Désolé , il n'y a pas d'aide pour la clé : sixte", vue.Find("p").TextContent);
    }
}
