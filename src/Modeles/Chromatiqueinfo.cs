/*
 * Describes the chromatic notes and how a note is spelled from a natural letter. Chromatiqueinfo
 * keeps one shared instance per Notes.Chromatiques value, built on first use, and moves around the
 * naturals (the entries with a single alteration) with wrap-around; extrainfo names a note from a
 * chosen natural base by counting sharps or flats between their indexes.
 */
namespace musique.Modeles
{
    public class extrainfo
    {
        string _name;
        bool _hasalteration;
        Chromatiqueinfo _chromatiqueinfobase;
        Notes.typealteration _typealteration;
        Chromatiqueinfo _chromatiqueinfovoulue;
        public extrainfo(Chromatiqueinfo noteinfo, Chromatiqueinfo baseinfo)
        {
            _chromatiqueinfobase = baseinfo;
            _chromatiqueinfovoulue = noteinfo;
            // The gap is wrapped into 0..11; below 6 it is written as sharps, from 6 up as 12 -
            // gap flats. E.g. base index 0 and note index 10 give a gap of 10, so two flats: base
            // name + "bb"; a gap of 0 gives no sign and hasalteration false.
            int diff = noteinfo.index - baseinfo.index;
            _typealteration = Notes.typealteration.becarre;
            while (diff < 0)
                diff += 12;
            if (diff < 6)
            {
                _typealteration = Notes.typealteration.diese;
            }
            if (diff >= 6)
            {
                diff = 12 - diff;
                _typealteration = Notes.typealteration.bemol;
            }
            _name = baseinfo.getchromatiquename;
            _hasalteration = false;
            for (int i = 1; i <= diff; i++)
            {
                if (_typealteration == Notes.typealteration.diese)
                {
                    _name += "#";
                }
                if (_typealteration == Notes.typealteration.bemol)
                {
                    _name += "b";
                }
                _hasalteration = true;
            }

        }
        public string name => _name;
        public bool hasalteration => _hasalteration;
        public Chromatiqueinfo chromatiquedebase => _chromatiqueinfobase;
        public Chromatiqueinfo chromatiqueinfovoulue => _chromatiqueinfovoulue;
        public Notes.typealteration queltypealteration => _typealteration;
        /// <summary>
        /// Returns new objects: each keeps its wanted note and takes a base moved deplacement
        /// naturals along, so the names are recomputed.
        /// </summary>
        static public List<extrainfo> deplacebase(List<extrainfo> lst, int deplacement)
        {
            List<extrainfo> retour = new List<extrainfo>();
            foreach (var item in lst)
            {
                retour.Add(new extrainfo(item.chromatiqueinfovoulue, Chromatiqueinfo.dansnaturellemove(item.chromatiquedebase, deplacement)));
            }
            return retour;
        }
    }
    public class Chromatiqueinfo
    {
        static List<Chromatiqueinfo> _liste;
        Notes.Chromatiques _chromatique;
        List<Notes.alteration> _alterations;
        int _index;
        extrainfo _extrainfo;
        public Chromatiqueinfo(Notes.Chromatiques cc, int qindex)
        {
            _chromatique = cc;
            _alterations = Notes.alterations(cc);
            _index = qindex;
        }
        public Notes.Chromatiques chromatique => _chromatique;
        static public List<Chromatiqueinfo> naturellesut()
        {
            List<Chromatiqueinfo> retour = new List<Chromatiqueinfo>();
            // Keeps liste order, so positions here are the natural indexes used below.
            foreach (var item in liste)
            {
                if (item.alterations.Count == 1) retour.Add(item);
            }
            return retour;
        }
        static public List<Chromatiqueinfo> dansnaturelleut(Chromatiqueinfo depart)
        {
            return Chromatiqueinfo.dansnaturelleut(Chromatiqueinfo.naturellesut().IndexOf(depart));
        }
        static public List<Chromatiqueinfo> dansnaturelleut(int idepart)
        {
            List<Chromatiqueinfo> retour = new List<Chromatiqueinfo>();
            // Rotates the seven naturals to start at idepart, e.g. 2 gives positions
            // 2,3,4,5,6,0,1.
            for (int i = 0; i < 7; i++)
            {
                int iretour = (i + idepart) % 7;
                retour.Add(Chromatiqueinfo.naturellesut()[iretour]);
            }
            return retour;
        }
        static public Chromatiqueinfo dansnaturellemove(Chromatiqueinfo depart, int depl)
        {
            // Negative positions wrap, e.g. position 0 moved by -1 gives 6.
            int i = Chromatiqueinfo.naturellesut().IndexOf(depart) + depl;
            while (i < 0) i += 7;
            i = i % 7;
            return Chromatiqueinfo.naturellesut()[i];
        }
        public List<Notes.alteration> alterations => _alterations;
        static public List<Chromatiqueinfo> liste
        {
            get
            {
                // Built on first access, in Enum.GetValues order, with each entry's index set to
                // its position, so index and list position agree.
                if (_liste == null)
                {
                    _liste = new List<Chromatiqueinfo>();
                    foreach (var item in Enum.GetValues(typeof(Notes.Chromatiques)))
                    {
                        _liste.Add(new Chromatiqueinfo((Notes.Chromatiques)item, _liste.Count));
                    }
                }
                return _liste;
            }
        }
        /// <summary>
        /// Returns the shared instance, or null when no entry has that value.
        /// </summary>
        static public Chromatiqueinfo info(Notes.Chromatiques quelle)
        {
            foreach (Chromatiqueinfo ci in Chromatiqueinfo.liste)
            {
                if (ci._chromatique == quelle) return ci;
            }
            return null;
        }
        /// <summary>
        /// Wraps any integer into 0..11 first, e.g. -1 gives 11 and 13 gives 1, then looks up the
        /// enum value with that number.
        /// </summary>
        static public Chromatiqueinfo info(int i)
        {
            while (i < 0) i += 12;
            i %= 12;
            return Chromatiqueinfo.info((Notes.Chromatiques)i);
        }

        public int index => _index;

        public string getchromatiquename => Notes.GetNoteName(_chromatique);
        /// <summary>
        /// true gives the anglo-saxon name, false the same name as getchromatiquename.
        /// </summary>
        public string getchromatiquenamex(bool format)
        {
            if (format)
                return Notes.GetAnglosaxonNoteName(_chromatique);
            else
                return Notes.GetNoteName(_chromatique);
        }
    }
}
