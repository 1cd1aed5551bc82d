/*
 * Describes an interval as a target note plus a semitone count. The constructor derives a nature
 * from the count, which Notationaccord turns into a chord symbol, while intitule and hauteur read
 * the count directly and label only 3, 4, 6 and 7 semitones.
 */
namespace musique.Modeles
{
    public class Intervalles
    {
        /// <summary>
        /// Member values follow declaration order from unisson = 0, which the fallback in
        /// Notationaccord shows as text.
        /// </summary>
        public enum nature
        {
            unisson = 0,
            seconde,
            tiercemajeure,
            tiercemineure,
            quintejuste,
            quinteaugmentée,
            quintediminuée,
            sixieme,
            septiemediminuée,
            septième
        }
        int _nbdemitons;
        Noteingamme _noteingamme;
        nature _nature;

        public nature getnature { get { return _nature; } }
        public int nbdemitons
        {
            get
            {
                return _nbdemitons;
            }
        }

        public Noteingamme Noteingamme
        {
            get
            {
                return _noteingamme;
            }
        }

        /// <summary>
        /// Reads the count, not the nature, so 8 semitones gives an empty title even though the
        /// nature is quinteaugmentée.
        /// </summary>
        public string intitule
        {
            get {
                string s = "";
                switch (this._nbdemitons)
                {
                    case 3:
                        s = "tierce mineure";
                        break;
                    case 4:
                        s = "tierce majeure";
                        break;
                    case 6:
                        s = "quinte diminuée";
                        break;
                    case 7:
                        s = "quinte juste";
                        break;
                }
                return s;
            }
        }

        /// <summary>
        /// Counts 3 to 11 map to natures; any other count, such as 0, 5 or 12, leaves _nature at
        /// its default, unisson.
        /// </summary>
        void quellenature()
        {
            switch (_nbdemitons)
            {
                case 3:
                    _nature = nature.tiercemineure;
                    break;
                case 4:
                    _nature = nature.tiercemajeure;
                    break;
                case 6:
                    _nature = nature.quintediminuée;
                    break;
                case 7:
                    _nature = nature.quintejuste;
                    break;
                case 8:
                    _nature = nature.quinteaugmentée;
                    break;
                case 9:
                    _nature = nature.sixieme;
                    break;
                case 10:
                    _nature = nature.septiemediminuée;
                    break;
                case 11:
                    _nature = nature.septième;
                    break;
            }
            
        }

        /// <summary>
        /// Letter codes m, M, D and J for the same four counts as intitule; other counts give an
        /// empty string.
        /// </summary>
        public string hauteur
        {
            get
            {
                string s = "";
                switch (this._nbdemitons)
                {
                    case 3:
                        s = "m";
                        break;
                    case 4:
                        s = "M";
                        break;
                    case 6:
                        s = "D";
                        break;
                    case 7:
                        s = "J";
                        break;
                }
                return s;
            }
        }

        /// <summary>
        /// The note may be null, as NoteAlteree.intervalle passes when only the distance matters.
        /// </summary>
        public Intervalles(Noteingamme qnoteingamme, int qnbdemitons)
        {
            this._nbdemitons = qnbdemitons;
            this._noteingamme = qnoteingamme;
            quellenature();
        }

        /// <summary>
        /// Natures with a symbol map to it, so 10 semitones give "b7" and 11 give "7"; other
        /// natures return their enum number as text, so the default unisson returns "0".
        /// </summary>
        public string Notationaccord
        {
            get
            {
                switch (this._nature)
                {
                    case nature.tiercemineure:
                        return "b3";
                    case nature.tiercemajeure:
                        return "3";
                    case nature.quintejuste:
                        return "5";
                    case nature.quintediminuée:
                        return "b5";
                    case nature.quinteaugmentée:
                        return "#5";
                    case nature.septième:
                        return "7";
                    case nature.septiemediminuée:
                        return "b7";
                }
                return ((int)_nature).ToString();
            }
        }
    }
}
