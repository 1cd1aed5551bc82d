/*
 * Drives the circle-of-fifths page through bUnit: clicking a key on the circle, choosing the kind
 * of scale and the limit on alterations through radio buttons, and reading back headings, scale
 * rows and harmonisation tables. The last theory checks CercleItem's two spellings of a key
 * directly, without rendering.
 */
using AngleSharp.Dom;
using Bunit;
using musique.Modeles;
using musique.Pages;
using C = musique.Modeles.Notes.Chromatiques;

namespace musique.Tests;

public class CycleQuintesTests
{
    static IRenderedComponent<CycleQuintes> ouvrir(BunitContext ctx) => ctx.Render<CycleQuintes>();

    /// <summary>The cells of a row of the n-th harmonisation table, the row's label left out.</summary>
    static string[] ligne(IRenderedComponent<CycleQuintes> page, int table, int rang) =>
        page.FindAll("caption")[table].ParentElement.QuerySelectorAll("tr")[rang].QuerySelectorAll("td").Select(c => c.TextContent).ToArray();

    /// <summary>
    /// Fires a change on the radio button whose value attribute matches, which is how the page's
    /// options get chosen.
    /// </summary>
    static void choisir(IRenderedComponent<CycleQuintes> page, string valeur) =>
        page.FindAll("input[type=radio]").First(r => r.GetAttribute("value") == valeur).Change(valeur);

    [Fact]
    public void un_clic_sur_le_cercle_choisit_la_tonalite()
    {
        using var ctx = new BunitContext();
        var page = ouvrir(ctx);
        page.FindAll("svg svg").First(s => s.TextContent == "la 3#").Click();
        Assert.Equal("tonalité de la", page.FindAll("h3")[1].TextContent);
        // Row 9 of the first table holds the spelling of la majeur.
        Assert.Equal(new[] { "la", "si", "do#", "ré", "mi", "fa#", "sol#" }, ligne(page, 0, 9));
        // Single requires exactly one highlighted tonic cell, the one for la; the green cells of
        // its row then give the sharps gathered up to la.
        var marquee = page.FindAll("td.alert-danger[rowspan]").Single();
        Assert.Equal("la", marquee.TextContent);
        // the accumulated sharps of la's row, and the flats of mib's row
        Assert.Equal(new[] { "fa#", "do#", "sol#" }, marquee.ParentElement.QuerySelectorAll("td.alert-success").Select(c => c.TextContent).Where(t => t != "").ToArray());
        var mib = page.FindAll("td[rowspan]").First(c => c.TextContent == "mib").ParentElement;
        Assert.Equal(new[] { "sib", "mib", "lab" }, mib.QuerySelectorAll("td.alert-info").Select(c => c.TextContent).Where(t => t != "").ToArray());
    }

    /// <summary>
    /// Each kind of scale rebuilds the second table: its row 1 holds the seventh-chord symbols and
    /// its row 0 the degree numerals.
    /// </summary>
    [Theory]
    [InlineData("majeure", "Cmaj7 Dm7 Em7 Fmaj7 G7 Am7 Bm7(5b)", "I ii iii IV V vi vii")]
    [InlineData("mineure_naturelle", "Am7 Bm7(5b) Cmaj7 Dm7 Em7 Fmaj7 G7", "i ii III iv v VI VII")]
    [InlineData("mineure_harmonique", "Ammaj7 Bm7(5b) Cmaj7 Dm7 E7 Fmaj7 G#mmaj7(5b)", "i ii III iv V VI vii")]
    public void l_harmonisation_suit_la_sorte_de_gamme(string sorte, string symboles, string chiffres)
    {
        using var ctx = new BunitContext();
        var page = ouvrir(ctx);
        choisir(page, sorte);
        Assert.Equal(symboles, string.Join(" ", ligne(page, 1, 1)));
        Assert.Equal(chiffres, string.Join(" ", ligne(page, 1, 0)));
    }

    [Fact]
    public void la_limite_d_alterations_montre_les_orthographes_lointaines()
    {
        using var ctx = new BunitContext();
        var page = ouvrir(ctx);
        // With the default limit the eight-flat key is drawn in neither naming; choosing 8 brings
        // fab onto the circle and into the tables.
        Assert.DoesNotContain(page.FindAll("svg text"), t => t.TextContent == "Fb 8b" || t.TextContent == "fab 8b");
        choisir(page, "8");
        Assert.Contains(page.FindAll("svg text"), t => t.TextContent == "fab 8b");
        Assert.Contains(page.FindAll("td"), t => t.TextContent == "fab");
    }

    [Theory]
    [InlineData(C.utdièse, "réb", "5b", "do#", "7#")]
    [InlineData(C.fa, "fa", "1b", "mi#", "11#")]
    [InlineData(C.ut, "do", "", "do", "")]
    public void chaque_tonalite_a_ses_orthographes(C c, string moins, string compte, string plus, string compteplus)
    {
        // Each pitch has a least-altered and a most-altered spelling: utdièse is réb with five
        // flats or do# with seven sharps, fa is fa with one flat or mi# with eleven sharps, and do
        // is do both ways with an empty count.
        var item = new CercleItem(Chromatiqueinfo.info(c));
        Assert.Equal((moins, compte), (item.gammelamoinsalteree.tonique.name, item.gammelamoinsalteree.alterationinfo));
        Assert.Equal((plus, compteplus), (item.gammelaplusalteree.tonique.name, item.gammelaplusalteree.alterationinfo));
    }
}
