/*
 * Checks that the home page loads the help topics from the shipped help file, and that a JSON body
 * of null leaves an empty topic list.
 */
using Bunit;
using musique.Modeles;

namespace musique.Tests;

public class AccueilTests
{
    [Fact]
    public void la_page_d_accueil_charge_les_sujets_d_aide()
    {
        using var ctx = Aide.demarrer();
        var mots = Helptopics.instance.liste.Select(h => h.Lexique).ToList();
        Assert.Equal(new[] { "accord", "altération", "gamme", "mode", "quinte", "tierce" }, mots);
    }

    [Fact]
    public void un_null_json_donne_une_liste_vide()
    {
        using var ctx = Aide.demarrer("null");
        Assert.Empty(Helptopics.instance.liste);
    }
}
