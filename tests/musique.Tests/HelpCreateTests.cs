/*
 * Exercises the help editor page in bUnit after the home page has loaded the shipped help file:
 * saving the help list as a download and loading it back, rejecting a corrupt upload, building
 * mode tables, editing a definition's lines through their menus and editing a table's cells.
 * Saving is caught by a JS interop setup, and each test that edits starts from a fresh entry named
 * nouveau.
 */
using System.Text;
using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using musique.Modeles;
using musique.Pages;

namespace musique.Tests;

public class HelpCreateTests
{
    static IElement bouton(IRenderedComponent<HelpCreate> page, string texte) =>
        page.FindAll("button").First(b => b.TextContent.Trim() == texte);

    /// <summary>
    /// Captures the saved JSON from the downloadFileFromStream call: the setup's predicate reads
    /// the stream's bytes while matching, and it matches only calls whose first argument is the
    /// file name jsonmusiquehelp.json.
    /// </summary>
    static string enregistrer(BunitContext ctx, IRenderedComponent<HelpCreate> page)
    {
        string json = null;
        ctx.JSInterop.SetupVoid("downloadFileFromStream", i =>
        {
            json = Encoding.UTF8.GetString(((MemoryStream)((DotNetStreamReference)i.Arguments[1]).Stream).ToArray());
            return (string)i.Arguments[0] == "jsonmusiquehelp.json";
        });
        bouton(page, "enregistrer").Click();
        page.WaitForAssertion(() => Assert.NotNull(json));
        // Drops a leading byte-order mark so the text begins at the JSON.
        return json.TrimStart('\uFEFF');
    }

    /// <summary>
    /// Adds an entry, then clicks the cell showing nouveau to make it the entry being edited.
    /// </summary>
    static IRenderedComponent<HelpCreate> nouvelleentree(BunitContext ctx)
    {
        var page = ctx.Render<HelpCreate>();
        bouton(page, "nouvelle entrée").Click();
        page.FindAll("td").First(t => t.TextContent == "nouveau").Click();
        return page;
    }

    [Fact]
    public void un_fichier_enregistre_se_recharge_avec_chaque_sorte_d_element()
    {
        using var ctx = Aide.demarrer();
        var page = nouvelleentree(ctx);
        string json = enregistrer(ctx, page);
        // The list is emptied first, so the count that follows can only come from the uploaded
        // file: the six shipped topics and nouveau make seven.
        Helptopics.SetInstance(new List<Helptopic>());
        page.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText(json, "jsonmusiquehelp.json"));
        page.WaitForAssertion(() => Assert.Equal(7, Helptopics.instance.liste.Count));
        var elements = Helptopics.instance.liste.SelectMany(h => h.topicelements).ToList();
        Assert.Contains(elements, e => e is Topictableau);
        Assert.Contains(elements, e => e is Topictableaumode t && t.tableaumode.cellex.content == "tonique ré");
        Assert.Equal("définition", ((Topictext)Helptopics.findkey("nouveau").topicelements.Single()).valeur);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(600000)] // past the 512000 bytes that the page reads
    public void un_fichier_corrompu_garde_la_liste(int taille)
    {
        using var ctx = Aide.demarrer();
        var page = ctx.Render<HelpCreate>();
        var liste = Helptopics.instance.liste;
        // PadRight(0) leaves the 12-character fragment as it is, so one case is a short truncated
        // document and the other the same fragment padded with spaces to 600000 characters; either
        // way the error label appears and Assert.Same shows the topic list object was not
        // replaced.
        page.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("[{\"Keyword\":".PadRight(taille), "x.json"));
        page.WaitForAssertion(() => Assert.Equal("fichier d'aide corrompu", page.Find("label.alert-danger").TextContent));
        Assert.Same(liste, Helptopics.instance.liste);
    }

    [Theory]
    [InlineData(Gamme.gammeintervalles.dorien, "tonique ré", "ré mi fa sol la si do")]
    [InlineData(Gamme.gammeintervalles.mineur, "tonique la", "la si do ré mi fa sol")]
    public void un_tableau_de_mode_part_de_sa_tonique_dans_do_majeur(Gamme.gammeintervalles mode, string titre, string notes)
    {
        using var ctx = Aide.demarrer();
        var page = nouvelleentree(ctx);
        // The radio for a mode sits one place after the mode's value in the page's list of radios.
        page.FindAll("input[type=radio]")[(int)mode + 1].Change((int)mode);
        bouton(page, "Ajouter tableau").Click();
        var tableau = ((Topictableaumode)Helptopics.findkey("nouveau").topicelements.Single()).tableaumode;
        Assert.Equal(titre, tableau.cellex.content);
        // Row 3 of the mode table holds the notes; its first cell, the row title, is skipped.
        Assert.Equal(notes, string.Join(" ", tableau.rowlist[3].cellsinrow.Skip(1).Select(c => c.content)));
    }

    [Fact]
    public void le_menu_des_lignes_garde_toujours_une_ligne()
    {
        using var ctx = Aide.demarrer();
        var page = nouvelleentree(ctx);
        // Definition is read once and checked after later clicks, so the menus must change this
        // same list in place.
        var definition = Helptopics.findkey("nouveau").Definition;
        IElement item(int ligne, string texte) => page.FindAll(".dropdown-menu")[ligne].QuerySelectorAll("button").First(b => b.TextContent.Contains(texte));
        // Deleting the only line leaves it there; inserting below and above surrounds it with
        // empty lines, and each menu acts on the line at its own index.
        item(0, "Supprimer").Click();
        Assert.Equal(new[] { "définition" }, definition);
        item(0, "au dessous").Click();
        item(0, "au dessus").Click();
        Assert.Equal(new[] { "", "définition", "" }, definition);
        item(2, "Supprimer").Click();
        item(1, "Editer").Click();
        page.Find("input[placeholder='***']").Change("tierce");
        Assert.Equal(new[] { "", "tierce" }, definition);
    }

    [Fact]
    public void editer_un_tableau_garde_les_lignes_alignees()
    {
        using var ctx = Aide.demarrer();
        var page = nouvelleentree(ctx);
        bouton(page, "Ajouter tableau").Click();
        page.FindAll("tr").First(r => r.QuerySelector("td")?.TextContent == "1").Click();
        var creation = page.FindAll("table.border-2").Last();
        // Sums the colspans of the border-info cells in each row after the first, trimming the
        // trailing semicolon the attribute carries.
        IEnumerable<int> largeurs() => page.FindAll("table.border-2").Last().QuerySelectorAll("tr").Skip(1)
            .Select(r => r.QuerySelectorAll(".border-info").Sum(c => int.Parse(c.GetAttribute("colspan").TrimEnd(';'))));
        void operation(string texte) => page.FindAll(".dropdown-item").First(b => b.TextContent.Trim() == texte).Click();

        creation.QuerySelector(".border-info").Click();
        operation("ajouter colonne");
        operation("ajouter ligne");
        operation("etendre colonne");
        // After each operation and each change to the two number inputs, both rows report the same
        // total width.
        Assert.Equal(new[] { 3, 3 }, largeurs());
        operation("reduire colonne");
        Assert.Equal(new[] { 3, 3 }, largeurs());
        page.FindAll("input[type=number]")[1].Change("3");
        Assert.Equal(new[] { 5, 5 }, largeurs());
        page.FindAll("input[type=number]")[0].Change("7");
        Assert.Equal(new[] { 7, 7 }, largeurs());
    }

    [Fact]
    public void choisir_un_autre_tableau_abandonne_la_cellule_choisie()
    {
        using var ctx = Aide.demarrer();
        var page = nouvelleentree(ctx);
        bouton(page, "Ajouter tableau").Click();
        bouton(page, "Ajouter tableau").Click();
        void element(string numero) => page.FindAll("tr").First(r => r.QuerySelector("td")?.TextContent == numero).Click();
        element("1");
        page.FindAll("table.border-2").Last().QuerySelector(".border-info").Click();
        Assert.Contains(page.FindAll(".dropdown-item"), b => b.TextContent.Trim() == "etendre colonne");
        // Choosing the second table drops the cell chosen in the first: no cell stays marked and
        // that cell's menu items are gone.
        element("2");
        Assert.Empty(page.FindAll("table.border-2 .alert-danger"));
        Assert.DoesNotContain(page.FindAll(".dropdown-item"), b => b.TextContent.Trim() == "etendre colonne");
    }
}
