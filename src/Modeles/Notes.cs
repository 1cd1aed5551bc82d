namespace musique.Modeles
{
    /// <summary>
    /// The twelve pitches of the octave, from ut. The same twelve instances are handed out by
    /// listedenotes, so notes can be compared by reference.
    /// </summary>
    public class Notes
    {
        /// <summary>
        /// Chromatic order from ut, valued 0 to 11: Chromatiqueinfo relies on index == value.
        /// </summary>
        public enum Chromatiques
        {
            ut,
            utdièse,
            ré,
            rédièse,
            mi,
            fa,
            fadièse,
            sol,
            soldièse,
            la,
            ladièse,
            si
        }

        public enum typealteration
        {
            becarre,
            diese,
            bemol
        }

        public enum typegamme
        {
            inconnu,
            majeure,
            mineure
        }

        /// <summary>
        /// One spelling of a pitch: the natural letter it is written on, the pitch it stands for
        /// and the sign that joins them.
        /// </summary>
        public class alteration
        {
            public Chromatiques chromatique { get; set; }
            public Chromatiques chromatiquealterre { get; set; }
            public typealteration typealteration { get; set; }
        }

        static readonly string[] nomsfrancais = { "do", "ré", "mi", "fa", "sol", "la", "si" };
        static readonly string[] nomsanglosaxons = { "C", "D", "E", "F", "G", "A", "B" };
        static List<Notes> _listedenotes;

        Chromatiques _chromatique;

        Notes(Chromatiques c)
        {
            _chromatique = c;
        }

        /// <summary>
        /// A natural has one spelling, on itself. An altered pitch has two: a sharp on the letter
        /// below, then a flat on the letter above.
        /// </summary>
        public static List<alteration> alterations(Chromatiques c)
        {
            List<alteration> rt = new List<alteration>();
            if (!alteree(c))
            {
                rt.Add(new alteration() { chromatique = c, chromatiquealterre = c, typealteration = typealteration.becarre });
            }
            else
            {
                rt.Add(new alteration() { chromatique = c - 1, chromatiquealterre = c, typealteration = typealteration.diese });
                rt.Add(new alteration() { chromatique = c + 1, chromatiquealterre = c, typealteration = typealteration.bemol });
            }
            return rt;
        }

        /// <summary>
        /// The black keys: utdièse, rédièse, fadièse, soldièse and ladièse.
        /// </summary>
        public static bool alteree(Chromatiques c)
        {
            int i = (int)c;
            return i == 1 || i == 3 || i == 6 || i == 8 || i == 10;
        }

        /// <summary>
        /// Staff step of the letter counted from ut: ut 0, ré 1 ... si 6. An altered pitch takes the
        /// letter of its sharp spelling.
        /// </summary>
        public static int encleut(Chromatiques c)
        {
            int i = (int)alterations(c)[0].chromatique;
            return i < 5 ? i / 2 : (i + 1) / 2;
        }

        static string nomx(Chromatiques c, string[] noms)
        {
            string rt = noms[encleut(c)];
            if (alteree(c))
                rt += "#";
            return rt;
        }

        public static string GetNoteName(Chromatiques c) => nomx(c, nomsfrancais);

        public static string GetAnglosaxonNoteName(Chromatiques c) => nomx(c, nomsanglosaxons);

        public static List<Notes> listedenotes()
        {
            if (_listedenotes == null)
            {
                _listedenotes = new List<Notes>();
                foreach (Chromatiques c in Enum.GetValues(typeof(Chromatiques)))
                {
                    _listedenotes.Add(new Notes(c));
                }
            }
            return _listedenotes;
        }

        public Chromatiques GetChromatique => _chromatique;

        public string nom => GetNoteName(_chromatique);

        public string nomanglosaxon => GetAnglosaxonNoteName(_chromatique);

        /// <summary>
        /// The pitch's other spellings, for example réb for do#; a natural has none.
        /// </summary>
        public List<string> autresnoms
        {
            get
            {
                List<string> rt = new List<string>();
                foreach (alteration a in alterations(_chromatique))
                {
                    string s = new NoteAlteree(a.chromatique, a.typealteration == typealteration.diese ? 1 : 0, a.typealteration == typealteration.bemol ? 1 : 0).name;
                    if (s != nom)
                        rt.Add(s);
                }
                return rt;
            }
        }
    }
}
