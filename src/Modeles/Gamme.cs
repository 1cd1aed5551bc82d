/*
 * Builds a scale over the chromatic notes: getgamme rotates Notes.listedenotes to start at the
 * tonic, tags each note with an Ingamme saying whether it is a degree and which one, and repeats
 * that octave nboctaves times. The constructor keeps this list, takes its first entry as the tonic
 * and, for a major scale, builds the relative minor. The query methods walk forward from a given
 * note, wrapping at index 12, counting semitones or degrees, and wrap the note they reach in an
 * Intervalles.
 */
namespace musique.Modeles
{
    public class Gamme
    {
        public enum gammeintervalles
        {
            ionien,
            dorien,
            phrygien,
            lidien,
            mixolidien,
            eolien,
            locryen,
            majeur,
            mineur
        }

        Notes.Chromatiques _Chromatiques;
        Notes.typegamme _typegamme;
        int _nboctaves;
        /// <summary>
        /// The octave is repeated by reference, so IndexOf finds a note's first-octave position.
        /// </summary>
        List<Noteingamme> _notesingamme;
        Noteingamme _tonique;
        Gamme _relative;

        public List<Noteingamme> Notesingamme { 
            get { 
                return _notesingamme; 
            } 
        }
        /// <summary>
        /// Running sums from 0: steps 2,2,1,2,2,2,1 give 0,2,4,5,7,9,11,12, one item more than the
        /// input.
        /// </summary>
        public static List<int> cumulintervalles(List<int> intervallesliste)
        {
            List<int> demitons = new();
            demitons.Add(0);
            int som = 0;
            foreach(int i in intervallesliste)
            {
                som += i;
                demitons.Add(som);
            }
            return demitons;
        }

        public static List<int> intervallesmajeurex
        {
            get
            {
                List<int> thisStep = new List<int>
                {
                    2, 2,
                    1, 2, 2, 2, 1
                };
                return thisStep;
            }
        }

        public static List<int> intervallesmineurx
        {
            get
            {
                List<int> thisStep = new List<int>
                {
                    2,1,2,2,1,2,2
                };
                return thisStep;
            }

        }

        /// <summary>
        /// Rotates the major steps by the mode value modulo 7: eolien (5) reads indices 5,6,0,...,4
        /// giving 2,1,2,2,1,2,2, and majeur (7) gets the ionien steps.
        /// </summary>
        public static List<int> intervalles(gammeintervalles mode)
        {
            List<int> thisStep = new List<int>();
            List<int> majeur = new List<int>
            {
                2, 2,
                1, 2, 2, 2, 1
            };
            int thismode = (int)mode;
            for (int j = 0; j < 7; j++)
            {
                thisStep.Add(majeur[(j+thismode) % 7]);
            }
            return thisStep;
        }

        /// <summary>
        /// Needs t to be majeure or mineure, since for any other value lstext is empty and
        /// lstext[0] throws.
        /// </summary>
        public static List<Noteingamme> getgamme(Notes.Chromatiques tonalite,Notes.typegamme t,int nboctaves)
        {
            List<Notes> notessup = new List<Notes>();
            List<Notes> chromatiquedelatonique = new List<Notes>();
            // Notes before the tonic are held in notessup and appended after the rest, rotating
            // the list to begin at the tonic.
            bool avantlatonique = true;
            foreach(Notes notes in Notes.listedenotes())
            {
                if (notes.GetChromatique == tonalite) {
                    avantlatonique = false;
                    chromatiquedelatonique.Add(notes);
                 }
                else
                {
                    if(avantlatonique)
                        notessup.Add(notes);
                    else
                        chromatiquedelatonique.Add(notes);
                }
            }
            foreach(Notes notes in notessup)
            {
                chromatiquedelatonique.Add(notes);
            }
            List<Noteingamme> lstingamme = new List<Noteingamme>();
            bool isfirst = true;
            List<int> lstext = new List<int>();
            switch(t)
            {
                 case Notes.typegamme.majeure:
                    lstext = intervalles(Gamme.gammeintervalles.majeur);
                    break;
                case Notes.typegamme.mineure:
                    lstext = intervalles(Gamme.gammeintervalles.eolien);
                    break;
            }
            int thisinterval = 0;
            int j = 0;
            int thisdegre = 1;
            foreach (Notes notes in chromatiquedelatonique)
            {
                if (isfirst)
                {
                    lstingamme.Add(new Noteingamme(notes, new Ingamme(0, true, thisdegre)));
                    thisinterval = lstext[0];
                }
                else
                {
                    bool lastone;
                    lastone = false;
                    if(thisinterval == 0)
                    {
                        lastone = true;
                        thisdegre++;
                        // j stops at the last step rather than reading past the step list.
                        if(j < lstext.Count-1)
                        {
                            j++;
                            thisinterval = lstext[j];
                        }
                    }
                    int nc;
                    if (lastone)
                        nc = thisdegre;
                    else
                        nc = 0;
                    Noteingamme ngx = new Noteingamme(notes, 
                        new Ingamme(lstingamme.Count,lastone,nc));
                    lstingamme.Add(ngx);
                }
                isfirst = false;
                thisinterval--;
            }
            List<Noteingamme> rts = new();

            // Adds the same objects for each octave; zero octaves gives an empty list, which the
            // constructor's _notesingamme[0] cannot index.
            for (int k = 1; k <= nboctaves; k++)
            {
                foreach (Noteingamme n in lstingamme)
                {
                    rts.Add(n);
                }
            }

            return rts;
        }

        public Noteingamme tonique { get { return _tonique; } }

        public Noteingamme notedecaleede(Noteingamme reference, int nieme)
        {
            --nieme;
            int indr = _notesingamme.IndexOf(reference);
            Noteingamme ng = _tonique;
            if (indr != -1)
            {
                while (nieme > 0)
                {
                    indr++;
                    // Past the end, the index wraps modulo 12, so 12 becomes 0.
                    if (indr >= _notesingamme.Count)
                        indr = indr % 12;
                    ng = _notesingamme[indr];
                    if (ng.estundegre)
                        nieme--;
                }
            }
            return ng;
        }

        public string modegamme
        {
            get
            {
                switch(_typegamme)
                {
                    case Notes.typegamme.inconnu:
                        return "mode inconnu";
                    case Notes.typegamme.majeure:
                        return "mode majeur";
                    case Notes.typegamme.mineure:
                        return "mode mineur";
                    default:
                        return "mode inconnu";
                }
            }
        }
        public Gamme relative {get {return _relative;}}

        /// <summary>
        /// Returns the n-th degree (1-based) from the start, or null if there are fewer.
        /// </summary>
        Noteingamme debaseat(int n)
        {
            int dx = 0;
            --n;
            Noteingamme r = null;
            foreach (Noteingamme ng in _notesingamme)
            {
                if(ng.estundegre)
                {
                    if(dx == n)
                    {
                        r = ng;
                        break;
                    }
                    dx++;
                }
            }
            return r;
        }

        public Gamme(Notes.Chromatiques tonalite, Notes.typegamme t, int nboctaves)
        {
            this._Chromatiques = tonalite;
            this._typegamme = t;
            this._nboctaves = nboctaves;
            this._notesingamme = getgamme(tonalite,t,nboctaves);
            _tonique = _notesingamme[0];
            // The relative minor starts on the sixth degree; the mineure Gamme builds no relative,
            // so recursion stops after one level.
            if(t == Notes.typegamme.majeure)
            {
                Notes.Chromatiques cg = debaseat(6).note.GetChromatique;
                this._relative = new Gamme(cg,Notes.typegamme.mineure,nboctaves);
            }
        }

        /// <summary>
        /// Returns the note at (index + qnbdemitons) % 12; qnbdemitons must be 0 or more because
        /// the loop counts up until equal, and debut must be in the scale.
        /// </summary>
        public Intervalles avecndemitons(Noteingamme debut,int qnbdemitons)
        {
            int inxc = _notesingamme.IndexOf(debut);
            Noteingamme ng = _notesingamme[inxc];
            int intervalle = 0;
            int inxcurr = inxc;
            while (intervalle != qnbdemitons)
            {
                inxcurr = (inxcurr + 1) % 12;
                intervalle++;
            }
            return new Intervalles(_notesingamme[inxcurr], qnbdemitons);
        }

        public Intervalles avecintervallede(Noteingamme debut,int nbnat)
        {
            int inxc = _notesingamme.IndexOf(debut);
            Noteingamme ng = _notesingamme[inxc];
            int nieme = 1;
            int inxcurr = inxc;
            int nbsemitons = 0;
            while (nieme != nbnat)
            {
                inxcurr = (inxcurr + 1) % 12;
                nbsemitons++;
                if(_notesingamme[inxcurr].estundegre)
                {
                    nieme++;
                }
            }
            return new Intervalles(_notesingamme[inxcurr], nbsemitons);
        }
    }
}
