/*
 * Tests the model classes without a page: pitch spellings and names in Notes, the alterations
 * comparegamme gathers along a walk round the circle, TableauMode's spelling of a mode on a tonic,
 * and a JSON round trip of each kind of help element. FileUtilTests checks that SaveAs hands the
 * file name and the bytes' Base64 text to the saveAsFile JS function.
 */
using Bunit;
using System.Text;
using System.Text.Json;
using musique.helpers;
using musique.Modeles;
using C = musique.Modeles.Notes.Chromatiques;

namespace musique.Tests;

public class ModelesTests
{
    static List<string> noms(IEnumerable<NoteAlteree> l) => l.Select(n => n.name).ToList();

    [Fact]
    public void les_notes_ont_leurs_orthographes()
    {
        Assert.Equal(7, Chromatiqueinfo.naturellesut().Count);
        var doDiese = Notes.alterations(C.utdièse);
        Assert.Equal((C.ut, Notes.typealteration.diese), (doDiese[0].chromatique, doDiese[0].typealteration));
        Assert.Equal((C.ré, Notes.typealteration.bemol), (doDiese[1].chromatique, doDiese[1].typealteration));
        Assert.Equal(C.mi, Assert.Single(Notes.alterations(C.mi)).chromatiquealterre);
        Assert.Equal("la#", Notes.GetNoteName(C.ladièse));
        Assert.Equal("F#", Notes.GetAnglosaxonNoteName(C.fadièse));
        // encleut takes the sharp spelling's letter: utdièse stays on ut, 0; ré is 2, so 2/2 = 1;
        // sol is 7, past 5, so (7+1)/2 = 4; si is 11, so 12/2 = 6.
        Assert.Equal(new[] { 0, 0, 1, 4, 6 }, new[] { C.ut, C.utdièse, C.ré, C.sol, C.si }.Select(Notes.encleut));
        var liste = Notes.listedenotes();
        // Same shows that listedenotes hands out the same instances on each call.
        Assert.Same(liste[9], Notes.listedenotes()[9]);
        // Index 10 is ladièse, whose flat spelling sib differs from its name la#; ut has no other
        // name.
        Assert.Equal(new[] { "sib" }, liste[10].autresnoms);
        Assert.Empty(liste[0].autresnoms);
    }

    [Fact]
    public void comparegamme_cumule_les_alterations_du_cycle()
    {
        Gammeexpression gamme(C c) => new CercleItem(Chromatiqueinfo.info(c)).gammelamoinsalteree;
        List<string> cumul(params C[] cycle)
        {
            // The walk starts by comparing the first key with itself and never calls analyse on
            // it, so its cumulenplus is empty and each later step appends its enplus to the one
            // before.
            var precedent = new comparegamme(gamme(cycle[0]), gamme(cycle[0]));
            for (int i = 1; i < cycle.Length; i++)
            {
                var r = new comparegamme(gamme(cycle[i - 1]), gamme(cycle[i]));
                r.analyse(precedent);
                precedent = r;
            }
            return noms(precedent.cumulenplus);
        }
        Assert.Equal(new[] { "fa#" }, noms(new comparegamme(gamme(C.ut), gamme(C.sol)).enplus));
        Assert.Equal(new[] { "fa#", "do#", "sol#" }, cumul(C.ut, C.sol, C.ré, C.la));
        // Spelled with the fewest alterations, ladièse is sib and rédièse is mib, so the flat side
        // gathers sib, mib, lab.
        Assert.Equal(new[] { "sib", "mib", "lab" }, cumul(C.ut, C.fa, C.ladièse, C.rédièse));
    }

    static List<string> ligne(Tableau t, int i) => t.rowlist[i].cellsinrow.Skip(1).Select(c => c.content).ToList();

    /// <summary>
    /// For fa with one sharp in dorien, the start is 5 + 1 - 0 = 6, and the notes take the seven
    /// letters from fa, hence ré# and mi.
    /// </summary>
    [Theory]
    [InlineData(Gamme.gammeintervalles.dorien, C.fa, 1, 0, "fa# sol# la si do# ré# mi")]
    [InlineData(Gamme.gammeintervalles.majeur, C.si, 0, 1, "sib do ré mib fa sol la")]
    [InlineData(Gamme.gammeintervalles.mineur, C.la, 0, 0, "la si do ré mi fa sol")]
    public void un_tableau_de_mode_epelle_ses_notes(Gamme.gammeintervalles mode, C lettre, int diese, int bemol, string attendu)
    {
        var t = new TableauMode((int)mode);
        t.setexemple(new NoteAlteree(lettre, diese, bemol));
        Assert.Equal(attendu.Split(' '), ligne(t, 3));
        Assert.Equal("I", ligne(t, 1)[0]);
        Assert.Same(t.rowlist[0].cellsinrow[0], t.cellex);
        Assert.True(t.cellex.istitre);
    }

    [Fact]
    public void chaque_sorte_d_element_survit_a_l_aller_retour_json()
    {
        var mode = new TableauMode((int)Gamme.gammeintervalles.phrygien);
        mode.setexemple(new NoteAlteree(C.mi, 0, 0));
        var tableau = new Tableau();
        tableau.AddTabRow().AddCell().content = "titre";
        var sujet = new Helptopic { Keyword = "k", topicelements = new List<Topicelement> {
            new Topictext { valeur = "texte" }, new Topictableau { tableau = tableau }, new Topictableaumode { tableaumode = mode } } };
        var json = JsonSerializer.Serialize(new[] { sujet });
        // Written with default options and read back through Json.createfromjsonstream; the kind
        // written with each Topicelement brings back its derived type.
        var relu = Json.createfromjsonstream<Helptopic[]>(new MemoryStream(Encoding.UTF8.GetBytes(json)))[0].topicelements;
        Assert.Equal("texte", Assert.IsType<Topictext>(relu[0]).valeur);
        Assert.Equal("titre", Assert.IsType<Topictableau>(relu[1]).tableau.rowlist[0].cellsinrow[0].content);
        var relumode = Assert.IsType<Topictableaumode>(relu[2]).tableaumode;
        Assert.Equal(Gamme.gammeintervalles.phrygien, relumode.Intervallesgamme);
        Assert.Equal(ligne(mode, 3), ligne(relumode, 3));
        // cellex is computed from the rows read back, so it points at the new first cell, whose
        // span of 8 survived.
        Assert.Same(relumode.rowlist[0].cellsinrow[0], relumode.cellex);
        Assert.Equal(8, relumode.cellex.largeur);
    }
}

public class FileUtilTests
{
    [Fact]
    public void saveas_passe_les_octets_en_base64_a_saveasfile()
    {
        using var ctx = new BunitContext();
        // The setup expects the file name and the Base64 text of the six ASCII bytes.
        var appel = ctx.JSInterop.SetupVoid("saveAsFile", "essai.txt", "Y291Y291");
        FileUtil.SaveAs(ctx.JSInterop.JSRuntime, "essai.txt", Encoding.ASCII.GetBytes("coucou"));
        appel.VerifyInvoke("saveAsFile");
    }
}
