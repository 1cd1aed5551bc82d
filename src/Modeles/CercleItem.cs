/*
 * Builds, for one chromatic note, the major-scale spellings it can have and picks the extremes
 * among them. The constructor makes one Gammeexpression per alteration of the note, each pairing
 * seven natural letter names with the pitches of a major scale, and may add a second spelling; it
 * then records the least and most altered ones. Lookups filter or search that list, and
 * neighbouring items are linked in both directions through the setters, with the links null until
 * those are called.
 */
namespace musique.Modeles
{
    public class CercleItem
    {
        public Chromatiqueinfo chinfo { get; set; }

        /// <summary>
        /// Searches by reference; returns 0 both for the first entry and when tofind is absent.
        /// </summary>
        public int indexof(Gammeexpression tofind)
        {
            for (int i = 0; i < gammeexpressionlst.Count; i++)
            {
                if (gammeexpressionlst[i] == tofind) return i;
            }
            return 0;
        }

        /// <summary>
        /// Both stay null when the note has no alterations, since the list is then empty.
        /// </summary>
        Gammeexpression _gammelamoinsalteree = null;
        public Gammeexpression gammelamoinsalteree => _gammelamoinsalteree;

        Gammeexpression _gammelaplusalteree = null;
        public Gammeexpression gammelaplusalteree => _gammelaplusalteree;

        List<Gammeexpression> _gammeexpressionlst = new List<Gammeexpression>();
        public CercleItem(Chromatiqueinfo ci)
        {
            chinfo = ci;
            var lst0 = chinfo.alterations;
            foreach (var alt0 in lst0)
            {
                var lst = new List<Chromatiqueinfo>();
                var intervalles = Gamme.cumulintervalles(Gamme.intervalles(Gamme.gammeintervalles.majeur));
                foreach (var itv in intervalles)
                {
                    // Each cumulative major interval is added to the altered pitch and wrapped mod
                    // 12, e.g. 9 + 4 gives 1.
                    int toj = (int)alt0.chromatiquealterre + itv;
                    toj = toj % 12;
                    var toject = Chromatiqueinfo.info(toj);
                    lst.Add(toject);
                }

                // Letter names are the seven naturals starting at the unaltered note of this
                // alteration.
                _gammeexpressionlst.Add(new Gammeexpression(Chromatiqueinfo.dansnaturelleut(Chromatiqueinfo.info(alt0.chromatique)), lst));
            }
            // A note with a single alteration, other than ut, gets a second spelling with the same
            // pitches and its letters shifted by one natural: down when the first spelling starts
            // on fa, up otherwise.
            if (lst0.Count == 1 && chinfo.chromatique != Notes.Chromatiques.ut)
            {
                var intervalles = Gamme.cumulintervalles(Gamme.intervalles(Gamme.gammeintervalles.majeur));
                var lst = new List<Chromatiqueinfo>();
                foreach (var itv in intervalles)
                {
                    int toj = (int)lst0[0].chromatiquealterre + itv;

                    toj = toj % 12;
                    var toject = Chromatiqueinfo.info(toj);
                    lst.Add(toject);
                }
                Chromatiqueinfo cibase;
                cibase = Chromatiqueinfo.info(lst0[0].chromatique);
                if (_gammeexpressionlst[0].baseexpression[0].chromatique == Notes.Chromatiques.fa)
                {
                    cibase = Chromatiqueinfo.dansnaturellemove(cibase, -1);
                }
                else
                {
                    cibase = Chromatiqueinfo.dansnaturellemove(cibase, 1);
                }
                _gammeexpressionlst.Add(new Gammeexpression(Chromatiqueinfo.dansnaturelleut(cibase), lst));
            }
            foreach (var gamexp in _gammeexpressionlst)
            {
                // Strict comparisons keep the earliest expression on ties.
                if (_gammelamoinsalteree == null) _gammelamoinsalteree = gamexp;
                else
                {
                    if (gamexp.alterationscount < _gammelamoinsalteree.alterationscount) _gammelamoinsalteree = gamexp;
                }
            }
            foreach (var gamexp in _gammeexpressionlst)
            {
                if (_gammelaplusalteree == null) _gammelaplusalteree = gamexp;
                else
                {
                    if (gamexp.alterationscount > _gammelaplusalteree.alterationscount) _gammelaplusalteree = gamexp;
                }
            }

            // With two spellings of equal count both searches pick the first, so the most altered
            // is set to the other one to keep them distinct.
            if (_gammelaplusalteree == _gammelamoinsalteree && _gammeexpressionlst.Count == 2)
            {
                foreach (var gamexp in _gammeexpressionlst)
                {
                    if (gamexp != _gammelamoinsalteree)
                    {
                        _gammelaplusalteree = gamexp;
                    }
                }
            }
        }

        public List<Gammeexpression> gammeexpressionlst => _gammeexpressionlst;
        /// <summary>
        /// Keeps, in list order, the spellings with at most n alterations.
        /// </summary>
        public List<Gammeexpression> gammeexpressionlstmaxalteration(int n)
        {
            var retour = new List<Gammeexpression>();
            foreach (Gammeexpression ge in _gammeexpressionlst)
            {
                if (ge.alterationscount <= n) retour.Add(ge);
            }
            return retour;
        }

        public comparegamme comparegammehoraire { get; set; }
        public comparegamme comparegammeantihoraire { get; set; }

        /// <summary>
        /// Neighbours in each direction; null until set.
        /// </summary>
        CercleItem _precedenthoraire;
        CercleItem _precedentantihoraire;

        public void setprecedentantihoraire(CercleItem pred)
        {
            _precedentantihoraire = pred;
        }
        public void setprecedenthoraire(CercleItem pred)
        {
            _precedenthoraire = pred;
        }

        /// <summary>
        /// Returns the first spelling whose altered notes have no flats, so one with no altered
        /// notes qualifies; null when none does.
        /// </summary>
        public Gammeexpression gammeendiese
        {
            get
            {
                foreach (Gammeexpression item in _gammeexpressionlst)
                {
                    bool isdiese = true;
                    foreach (NoteAlteree nai in item.alterreesuniquement)
                    {
                        if (nai.nbbemol != 0)
                        {
                            isdiese = false;
                            break;
                        }
                    }
                    if (isdiese)
                    {
                        return item;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Same search as gammeendiese, with sharps excluded instead of flats.
        /// </summary>
        public Gammeexpression gammeenbemol
        {
            get
            {
                foreach (Gammeexpression item in _gammeexpressionlst)
                {
                    bool isbemol = true;
                    foreach (NoteAlteree nai in item.alterreesuniquement)
                    {
                        if (nai.nbdiese != 0)
                        {
                            isbemol = false;
                            break;
                        }
                    }
                    if (isbemol)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        public CercleItem precedenthoraire => _precedenthoraire;

        public CercleItem precedentantihoraire => _precedentantihoraire;
    }

}
