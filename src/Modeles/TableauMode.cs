using System.Text.Json.Serialization;

namespace musique.Modeles
{
    /// <summary>
    /// A table that shows a mode on an example tonic: its degrees, its steps in semitones and its
    /// notes. The first cell is the title that carries the tonic and its menu.
    /// </summary>
    public class TableauMode : Tableau
    {
        public Gamme.gammeintervalles Intervallesgamme { get; set; }

        [JsonConstructor]
        TableauMode()
        {
        }

        public TableauMode(int mode)
        {
            Intervallesgamme = (Gamme.gammeintervalles)mode;
        }

        [JsonIgnore]
        public cellule cellex => rowlist.Count > 0 && rowlist[0].cellsinrow.Count > 0 ? rowlist[0].cellsinrow[0] : null;

        TabRow ligne(string titre)
        {
            TabRow r = AddTabRow();
            cellule c = r.AddCell();
            c.content = titre;
            c.istitre = true;
            return r;
        }

        /// <summary>
        /// Rebuilds the table for the mode on that tonic. The notes are spelled on the seven
        /// letters from the tonic's letter, as the circle of fifths spells its keys.
        /// </summary>
        public void setexemple(NoteAlteree tonique)
        {
            // Gamme.intervalles gives majeur the ionian steps, but wraps mineur onto the dorian.
            List<int> pas = Intervallesgamme == Gamme.gammeintervalles.mineur ? Gamme.intervallesmineurx : Gamme.intervalles(Intervallesgamme);
            int depart = (int)tonique.notedebase + tonique.nbdiese - tonique.nbbemol;
            List<Chromatiqueinfo> notes = new List<Chromatiqueinfo>();
            foreach (int demitons in Gamme.cumulintervalles(pas))
            {
                notes.Add(Chromatiqueinfo.info(depart + demitons));
            }
            Gammeexpression ge = new Gammeexpression(Chromatiqueinfo.dansnaturelleut(Chromatiqueinfo.info(tonique.notedebase)), notes);

            rowlist.Clear();
            cellule titre = ligne("tonique " + tonique.name).cellsinrow[0];
            titre.largeur = 8;
            TabRow degres = ligne("degrés");
            TabRow intervalles = ligne("demi-tons");
            TabRow noms = ligne("notes");
            for (int i = 0; i < 7; i++)
            {
                degres.AddCell().content = ChiffreRomain.name(i + 1);
                intervalles.AddCell().content = pas[i].ToString();
                noms.AddCell().content = ge.noteslst[i].name;
            }
        }
    }
}
