/*
 * Checks the scale page and two pieces built on Gamme: the scale table for a chosen tonic, the
 * help window opened from a help word, the thirds and fifths reached from each degree, and where
 * Notesurportee draws a note on a treble staff. The helpers read table rows by their
 * LigneGamme.quoi index and keep only the degree columns.
 */
using Bunit;
using musique.Composants;
using musique.Modeles;
using musique.Pages;

namespace musique.Tests;

public class GammesTests
{
    /// <summary>The cells of the scale table's row for that LigneGamme.quoi, its heading left out.</summary>
    static string[] ligne(IRenderedComponent<Gammes> page, LigneGamme.quoi q) =>
        page.Find("table").QuerySelectorAll(":scope > tbody > tr")[(int)q].QuerySelectorAll(":scope > td").Skip(1).Select(c => c.TextContent.Trim()).ToArray();

    /// <summary>
    /// Keeps the cells whose column has a roman numeral and drops the others, so the result has one
    /// entry per degree.
    /// </summary>
    static string[] degres(IRenderedComponent<Gammes> page, LigneGamme.quoi q) =>
        ligne(page, q).Where((_, i) => ligne(page, LigneGamme.quoi.chiffreromain)[i] != "").ToArray();

    [Fact]
    public void la_page_montre_la_gamme_de_la_tonique_choisie()
    {
        using var ctx = Aide.demarrer();
        var page = ctx.Render<Gammes>();
        page.Find("select").Change("sol");
        Assert.Equal(new[] { "sol", "la", "si", "do", "ré", "mi", "fa#" }, degres(page, LigneGamme.quoi.nomdebase));
        // The numerals count from the relative minor: mi, the sixth note of sol majeur, is I.
        Assert.Equal(new[] { "III", "IV", "V", "VI", "VII", "I", "II" }, degres(page, LigneGamme.quoi.chiffreromainrelative));
        // The seventh degree, fa#, is the one marked as altered.
        Assert.Equal("*", degres(page, LigneGamme.quoi.alteration)[6]);
        // The second-to-last table shows, from its fourth row on, the two thirds with their sizes
        // in semitones.
        Assert.Equal(new[] { "3 demi-tons", "tierce mineure", "4 demi-tons", "tierce majeure" },
            page.FindAll("table")[^2].QuerySelectorAll("tr").Skip(3).SelectMany(r => r.QuerySelectorAll("td")).Select(c => c.TextContent));

        page.FindAll("span.alert-primary").First(s => s.TextContent.StartsWith("Tierce")).Click();
        Assert.Equal("Aide pour tierce", page.Find(".toast-container.d-block strong").TextContent);
        page.Find(".toast-container.d-block .btn-close").Click();
        Assert.Empty(page.FindAll(".toast-container.d-block"));
        // After the window closes, three help words are still listed.
        Assert.Equal(3, page.FindAll("span.alert-primary").Count);
    }

    [Fact]
    public void fa_majeur_a_son_degre_sur_la_diese_dit_sib()
    {
        using var ctx = Aide.demarrer();
        var page = ctx.Render<Gammes>();
        page.Find("select").Change("fa");
        // Degree index 3, the fourth, is written on la# in the base row, while autresnoms gives
        // its flat spelling sib.
        Assert.Equal("la#", degres(page, LigneGamme.quoi.nomdebase)[3]);
        Assert.Equal("sib", degres(page, LigneGamme.quoi.autresnoms)[3]);
        // Each degree's chord cell runs its three notes together, followed by its marks.
        Assert.Equal(new[] { "faladoPM", "solla#réPm", "ladomiPm", "la#réfaPM", "domisolPM", "réfalaPm", "misolla#m" },
            degres(page, LigneGamme.quoi.accord));
    }

    /// <summary>
    /// ElementAt counts degrees from zero: in do majeur index 6 is si, whose third ré is 3
    /// semitones away and whose fifth fa is 6; in ré majeur index 4 is la, reaching do# at 4 and mi
    /// at 7.
    /// </summary>
    [Theory]
    [InlineData(Notes.Chromatiques.ut, 6, 3, "ré", "m", 6, "fa", "D")]
    [InlineData(Notes.Chromatiques.ré, 4, 4, "do#", "M", 7, "mi", "J")]
    public void tierces_et_quintes_des_degres(Notes.Chromatiques tonique, int degre, int tierce, string notetierce, string qualite, int quinte, string notequinte, string qualitequinte)
    {
        var gamme = new Gamme(tonique, Notes.typegamme.majeure, 1);
        var note = gamme.Notesingamme.Where(n => n.estundegre).ElementAt(degre);
        var t = gamme.avecintervallede(note, 3);
        var q = gamme.avecintervallede(note, 5);
        Assert.Equal((tierce, notetierce, qualite), (t.nbdemitons, t.Noteingamme.note.nom, t.hauteur));
        Assert.Equal((quinte, notequinte, qualitequinte), (q.nbdemitons, q.Noteingamme.note.nom, q.hauteur));
    }

    [Fact]
    public void une_note_se_place_sur_la_portee_en_cle_de_sol()
    {
        using var ctx = new BunitContext();
        var gamme = new Gamme(Notes.Chromatiques.ut, Notes.typegamme.majeure, 1);
        IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> portee(Noteingamme note) => ctx.Render(b =>
        {
            b.OpenComponent<Notesurportee>(0);
            b.AddAttribute(1, "noteaplacer", note);
            b.AddAttribute(2, "cle", Notes.Chromatiques.sol);
            b.CloseComponent();
        });
        // Collects the vertical position of each circle a note is drawn with; index 7 of
        // Notesingamme is sol and index 0 is do, each drawn as three circles 56 apart.
        int[] hauteurs(int i) => portee(gamme.Notesingamme[i]).FindAll("circle").Select(e => int.Parse(e.GetAttribute("cy"))).ToArray();
        // sol sits on the thick line, the staff's second from the bottom
        Assert.Equal(new[] { 112, 56, 168 }, hauteurs(7));
        Assert.Equal(new[] { 144, 88, 32 }, hauteurs(0));
        // fa# is drawn twice, as fa# and as solb, each with its sign
        Assert.Equal(new[] { "#", "b" }, portee(gamme.Notesingamme[6]).FindAll("text").Select(t => t.TextContent).Distinct());
    }
}
