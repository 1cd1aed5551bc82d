/*
 * A base chromatic note with counts of sharps and flats; it builds French or English names,
 * compares notes field by field, measures the semitone distance between two notes, and rotates a
 * seven-note list.
 */
namespace musique.Modeles
{
    public class NoteAlteree
    {
        Notes.Chromatiques _base;
        int _nbdiese;
        int _nbbemol;

        public NoteAlteree(Notes.Chromatiques notedebase, int nbdiese, int nbbemol)
        {
            _base = notedebase;
            _nbdiese = nbdiese;
            _nbbemol = nbbemol;
        }

        public int nbdiese { get { return _nbdiese; } }

        public int nbbemol { get { return _nbbemol; } }
        public Notes.Chromatiques notedebase { get { return _base; } }

        public string name { get { return namex(false); } }

        public string anglosaxonname {  get{  return namex(true); } }

        /// <summary>
        /// Appends one "#" per sharp, then one "b" per flat, to the base name, so a base with two
        /// sharps gets "##".
        /// </summary>
        public string namex(bool anglosaxone)
        {
            string rt = "";
            if(anglosaxone)
                rt = Notes.GetAnglosaxonNoteName(_base);
            else
                rt = Notes.GetNoteName(_base);
            if(_nbdiese != 0)
            {
                for (int i = _nbdiese; i != 0; i--)
                    rt = rt + "#";
            }
            if(_nbbemol != 0)
            {
                for(int i= _nbbemol; i != 0; i--)
                    rt = rt + "b";
            }
            return rt;
        }
        public static bool issame(NoteAlteree n1, NoteAlteree n2)
        {
            if(n1.notedebase == n2.notedebase && n1.nbdiese == n2.nbdiese && n1.nbbemol == n2.nbbemol)
                return true;
            return false;
        }
        public bool inliste(List<NoteAlteree> liste)
        {
            foreach(NoteAlteree n in liste)
            {
                if (issame(n, this))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Joins names with commas and no spaces; an empty list gives an empty string.
        /// </summary>
        public static string enumere(List<NoteAlteree> liste)
        {
            string rt = "";
            foreach(NoteAlteree n in liste)
            {
                if (rt != "")
                    rt = rt + ",";
                rt += n.name;
            }
            return rt;
        }

        /// <summary>
        /// Each pitch is the base index plus sharps minus flats; a negative gap is raised by 12
        /// until non-negative, but a gap of 12 or more is kept: reference 9 with one sharp is 10,
        /// target 2 gives -8 then 4, a tierce majeure.
        /// </summary>
        public static Intervalles intervalle(NoteAlteree nref,NoteAlteree nvoulue)
        {
            int ir = (int)nref.notedebase;
            ir += (nref.nbdiese - nref.nbbemol);
            int iv = ((int)nvoulue.notedebase) + (nvoulue.nbdiese-nvoulue.nbbemol) - ir;
            while (iv < 0) // Cas ou on est avant 
                iv += 12;
            return new Intervalles(null, iv);
        }

        /// <summary>
        /// Rotates by n modulo 7, so it expects a seven-item list: n 5 starts the result at the
        /// sixth item and wraps to the first after the seventh.
        /// </summary>
        public static List<NoteAlteree> decalgamme(List<NoteAlteree> reference,int n)
        {
            List<NoteAlteree> rt = new List<NoteAlteree>();
            for (int i = 0; i < reference.Count; i++)
            {
                int j = i + n;
                j = j % 7;
                rt.Add(reference[j]);
            }
            return rt;
        }
    }
}
