/*
 * Razor page code behind that draws the circle of fifths as concentric SVG rings of twelve
 * sectors. On initialization it creates one visibility switch per ring type and lays out the
 * rings. It then fills cycle and cycleextra by stepping twelve times with avecndemitons(…, 7) from
 * the F major tonic. After that, preparecycle links each item's scale to its neighbours in both
 * directions, starting from C. The coordinate and label helpers turn a sector number into SVG
 * points, paths and text, using trigtocycle to map screen sectors to cycle positions. settonalite,
 * textclicked and the scale-choice properties keep the selected key, its notes and the displayed
 * scale in shared fields.
 */
using Microsoft.AspNetCore.Components;
using musique.Composants;
using musique.Modeles;
using static musique.Modeles.gammemode;

namespace musique.Pages;

[Route("/cyclequintes")]
public partial class CycleQuintes : ComponentBase
{
    private Formmodel formmodel = new Formmodel();
    /// <summary>
    /// Drawing centre and outer radius; levelsconstruction replaces these starting values, centring
    /// the drawing on the outermost ring plus a 110 margin.
    /// </summary>
    int centerx = 150;
    int centery = 150;
    int rayonmax = 150;
    List<Notes.alteration> notesalterees = new List<Notes.alteration>();
    /// <summary>
    /// Filled by settonalite with one Chromatiqueinfo per note of the current key, in the order of
    /// notesdelatonalite.
    /// </summary>
    List<Chromatiqueinfo> tonalitenotes = new List<Chromatiqueinfo>();
    /// <summary>
    /// Cycle of Noteingamme with index 0 the F major tonic, each next entry one avecndemitons(…, 7)
    /// step further; cycleextra holds the matching CercleItem at the same index.
    /// </summary>
    List<Noteingamme> cycle = new List<Noteingamme>();

    List<CercleItem> cycleextra = new List<CercleItem>();
    /// <summary>
    /// Sixteen items built by preparecycle: the eight before C in cycleextra, then C and the seven
    /// after it, so four items appear twice.
    /// </summary>
    List<CercleItem> cycleextracentresurdo = new List<CercleItem>();
    /// <summary>
    /// Pitch classes of the current key, in ascending offset order from the tonic.
    /// </summary>
    List<int> notesdelatonalite = new List<int>();
    List<Chromatiqueinfo> notesdebase = new List<Chromatiqueinfo>();
    /// <summary>
    /// Offsets of the major scale's degrees from the tonic: 0 followed by the running sums of
    /// Gamme.intervalles for the major scale.
    /// </summary>
    List<int> listeindicesnotesnaturellles = new List<int>();
    /// <summary>
    /// Most-altered spellings with more accidentals than this are left blank on the majeur2 ring.
    /// </summary>
    int limitenbalterations = 7;
    private bool _formatnote;
    /// <summary>
    /// Passed to the note-naming calls to choose how names are written.
    /// </summary>
    private bool formatnote
    {
        set
        {
            _formatnote = value;
        }
        get { return _formatnote; }
    }
    /// <summary>
    /// Notes of the scale currently displayed; replaced on selection and by the
    /// gammeexpressionchoice setter.
    /// </summary>
    private List<NoteAlteree> gammeavisualiser;
    private sortegamme activegamme;
    private int activegammeexpression;
    /// <summary>
    /// Scale kind read by getgammechoisie; the setter only stores it.
    /// </summary>
    private sortegamme sortegammechoice
    {
        set
        {
            activegamme = value;
        }
        get { return activegamme; }
    }
    /// <summary>
    /// Setting this index also replaces gammeavisualiser with that expression's notes, so
    /// selectedcercleitem must already be set, as preparecycle ensures.
    /// </summary>
    private int gammeexpressionchoice
    {
        set
        {
            activegammeexpression = value;
            gammeavisualiser = selectedcercleitem.gammeexpressionlst[activegammeexpression].noteslst;
        }
        get { return activegammeexpression; }
    }
    /// <summary>
    /// Derives the chosen scale from a major reference: the reference itself for major, or
    /// decalgamme's shift of it by 5 for both minors; any other kind gives an empty list.
    /// </summary>
    private List<NoteAlteree> getgammechoisie(List<NoteAlteree> refmajeure)
    {
        switch (sortegammechoice)
        {
            case sortegamme.majeure:
                return refmajeure;
            case sortegamme.mineure_naturelle:
                return NoteAlteree.decalgamme(refmajeure, 5);
            case sortegamme.mineure_harmonique:
                // The natural minor with its seventh degree raised a semitone: a flat is lifted,
                // otherwise a sharp is added.
                List<NoteAlteree> harmonique = NoteAlteree.decalgamme(refmajeure, 5);
                // Index 6 is the seventh entry, so the shifted list must hold at least seven
                // notes.
                NoteAlteree sensible = harmonique[6];
                harmonique[6] = sensible.nbbemol > 0 ? new NoteAlteree(sensible.notedebase, 0, sensible.nbbemol - 1) : new NoteAlteree(sensible.notedebase, sensible.nbdiese + 1, 0);
                return harmonique;
        }
        return new List<NoteAlteree>();
    }
    /// <summary>
    /// Returns the prefix unchanged.
    /// </summary>
    string titreharmonie(string prefixe)
    {
        return prefixe;
    }
    private int svgheight;
    private int svgwidth;
    /// <summary>
    /// Current key as a pitch class, set by settonalite.
    /// </summary>
    private int tonalite;
    private CercleItem selectedcercleitem;
    /// <summary>
    /// Rebuilds the rings from the centre outward: a disc of radius 100, then one 30-wide ring per
    /// visible type, each starting at the previous radius. With all ten types visible the radii run
    /// 100, 130 … 400, so rayonmax is 400, the drawing is 1020 wide and the centre sits at 510.
    /// </summary>
    void levelsconstruction()
    {
        levels = new List<level>();
        level l1 = new level(null, 100, level.leveltype.mini);
        levels.Add(l1);
        foreach (levelvisibility lv in levelvisibilitylist)
        {
            if (lv.visible)
            {
                l1 = new level(l1, 30, lv.levelraison);
                levels.Add(l1);
            }
        }
        // Sorted by decreasing radius, so levels[0] is the outermost ring and the last entry is
        // the central disc; the helpers use levelmax for the outer edge and levelmin for the inner
        // one.
        levels.Sort(delegate (level l1, level l2) { return l2.R - l1.R; });
        levelmax = levels[0];
        levelmin = levels[levels.Count - 1];
        rayonmax=levelmax.R;
        // The 110 margin on each side leaves room beyond the outer ring, which extrayoncoord
        // reaches 100 past.
        int decalage = 110;
        svgwidth = 2 * rayonmax + 2 * decalage;
        svgheight = 2 * rayonmax + 2 * decalage;
        centerx = rayonmax + decalage;
        centery = rayonmax + decalage;
    }
    /// <summary>
    /// Called by a levelvisibility when its flag really changes; only the ring geometry is rebuilt.
    /// </summary>
    void visibilityhaschanged()
    {
        levelsconstruction();
    }
    List<level> levels;
    List<levelvisibility> levelvisibilitylist;
    level levelmax;
    level levelmin;
    /// <summary>
    /// Links every CercleItem to its neighbours in both directions, starting at C. C must be
    /// selected before gammeexpressionchoice is set, because that setter reads selectedcercleitem.
    /// </summary>
    void preparecycle()
    {
        List<CercleItem> cycletri=new List<CercleItem>();
        List<CercleItem> cycleprovisoire = new List<CercleItem>();
        int doindex=0;
        // Finds C in cycleextra; if no item is C, doindex stays 0.
        for (int i = 0; i < 12; i++)
        {
            if (cycleextra[i].chinfo.chromatique == Notes.Chromatiques.ut)
            {
                doindex = i;
                break;
            }
        }
        CercleItem precedent = null; 
        Gammeexpression refendiese = cycleextra[doindex].gammeendiese;
        selectedcercleitem = cycleextra[doindex];
        gammeavisualiser = selectedcercleitem.gammelamoinsalteree.noteslst;
        sortegammechoice = sortegamme.majeure;
        gammeexpressionchoice = 0;
        // The first comparison is C's sharp scale against itself, giving the first analyse call a
        // predecessor.
        comparegamme lastcomparegamme = new comparegamme(refendiese, refendiese);
        // Clockwise walk with wrap-around from C: each item's sharp spelling is compared with the
        // previous item's, and each comparison is analysed against the one before it. The first
        // item gets a null predecessor.
        for (int i = 0; i < 12; i++)
        {
            int newindex = (i + doindex) % 12;
            CercleItem it = cycleextra[newindex];
            cycletri.Add(it);
            it.setprecedenthoraire(precedent);
            comparegamme r = new comparegamme(refendiese, it.gammeendiese);
            it.comparegammehoraire = r;
            r.analyse(lastcomparegamme);
            lastcomparegamme = r;
            refendiese = it.gammeendiese;
            precedent = it;
        }
        precedent = null;
        Gammeexpression refenbemol = cycleextra[doindex].gammeenbemol;
        lastcomparegamme = new comparegamme(refenbemol, refenbemol);
        // Anticlockwise walk doing the same with flat spellings. With doindex 1 the indices are 1,
        // 0, 11, 10 and so on.
        for (int i = 0; i < 12; i++)
        {
            int newindex = doindex-i;
            if (newindex < 0) { newindex += 12; }
            CercleItem it = cycleextra[newindex];
            cycletri.Add(it);
            it.setprecedentantihoraire(precedent);
            comparegamme r = new comparegamme(refenbemol, it.gammeenbemol);
            it.comparegammeantihoraire = r;
            r.analyse(lastcomparegamme);
            lastcomparegamme = r;
            refenbemol = it.gammeenbemol;
            precedent = it;
        }

        // With deb at 8 this takes indices doindex-8 to doindex-1, then doindex to doindex+7, all
        // wrapped into 0..11. With doindex 1 that gives 5..11, 0, then 1..8.
        cycleextracentresurdo=new List<CercleItem>();
        int deb= doindex-6;
        deb = 8;
        for (int i = deb; i > 0; i--)
        {
            int inewindex = doindex - i;
            while (inewindex < 0) { inewindex += 12; }
            inewindex %= 12;
            cycleextracentresurdo.Add(cycleextra[inewindex]);
        }
        deb = 0;
        for (int i = deb; i < 8; i++)
        {
            int inewindex = i + doindex;
            while (inewindex < 0) { inewindex += 12; }
            inewindex %= 12;
            cycleextracentresurdo.Add(cycleextra[inewindex]);
        }
    }
    /// <summary>
    /// The order matters: the visibility list must exist before levelsconstruction runs, and cycle
    /// and the scale offsets must be filled before preparecycle and settonalite read them.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        formmodel = new Formmodel();
        levelvisibilitylist = new List<levelvisibility>();
        // One switch per ring type, all initially visible, each calling visibilityhaschanged when
        // it changes.
        foreach (level.leveltype lvt in Enum.GetValues(typeof(level.leveltype)))
        {
            levelvisibilitylist.Add(new levelvisibility(lvt, visibilityhaschanged));
        }
        Gamme fagamme = new Gamme(Notes.Chromatiques.fa, Notes.typegamme.majeure, 1);
        Noteingamme currentnote = fagamme.tonique;
        levelsconstruction();
        // Twelve steps of avecndemitons(…, 7) from F fill the twelve cycle slots in order.
        for (int i = 0; i < 12; i++)
        {
            Chromatiqueinfo chi = Chromatiqueinfo.info((int)currentnote.note.GetChromatique);
            cycleextra.Add(new CercleItem(chi));
            cycle.Add(currentnote);
            currentnote = fagamme.avecndemitons(currentnote, 7).Noteingamme;
        }
        int somme = 0;
        listeindicesnotesnaturellles.Add(0);
        foreach (int intervalle in Gamme.intervalles(Gamme.gammeintervalles.majeur))
        {
            somme += intervalle;
            listeindicesnotesnaturellles.Add(somme);
        }

        preparecycle();
        // Each key is set once in turn, which logs its notes; the sequence ends with key 0
        // selected.
        for (int i = 0; i < 12; i++)
        {
            settonalite(i); 
        }
        settonalite(0);
    }
    /// <summary>
    /// Start point of sector n on the outer edge, in SVG coordinates.
    /// </summary>
    int xcoord(int n)
    {
        return centerx + levelmax.findsecteur(n).xcoord;
    }

    int ycoord(int n)
    {
        // The sector's y is already negated for SVG, whose y grows downward, so it is added as in
        // the other helpers.
        return centery + levelmax.findsecteur(n).ycoord;
    }

    /// <summary>
    /// SVG points string for the radial border at the start of sector n, from the central disc's
    /// edge to the outer edge, as "x,y x,y ".
    /// </summary>
    string rayoncoord(int n)
    {
        string s = (centerx + levelmin.findsecteur(n).xcoord).ToString() + "," + (centery + levelmin.findsecteur(n).ycoord).ToString() + " ";
        s += (centerx + levelmax.findsecteur(n).xcoord).ToString() + "," + (centery + levelmax.findsecteur(n).ycoord).ToString() + " ";
        return s;
    }

    /// <summary>
    /// Points string for a spoke through the middle of sector n, running from the outer edge to 100
    /// beyond it.
    /// </summary>
    string extrayoncoord(int n)
    {
        string s = (centerx + levelmax.findsecteur(n).xcoordmiddle(0,0.5)).ToString() + "," + (centery + levelmax.findsecteur(n).ycoordmiddle(0,0.5)).ToString() + " ";
        s += (centerx + levelmax.findsecteur(n).xcoordmiddle(100, 0.5)).ToString() + "," + (centery + levelmax.findsecteur(n).ycoordmiddle(100, 0.5)).ToString() + " ";
        return s;
    }

    /// <summary>
    /// SVG path for an arc across the border between sector n and the next, drawn outside qlevel's
    /// outer edge at pos times the ring's width. It runs from 60% of sector n's angle to 40% into
    /// the next, a sweep of 24 degrees. The flags 0 0 0 pick the small arc in the screen's
    /// anticlockwise direction, matching the rising angle. Example: a ring from 370 to 400 with pos
    /// 0.5 gives ilongueur 15 and radius 415.
    /// </summary>
    string arccoord(level qlevel, int n,double pos)
    {
        string s = "";
        secteur se=qlevel.findsecteur(n);
        double rmax=se.rayonmax;
        double rmin=se.rayonmin;
        int ilongueur=(int)(pos*(rmax - rmin));
        s = "M ";
        s += (centerx + se.xcoordmiddle(ilongueur, 0.6)).ToString() + " " + (centery + se.ycoordmiddle(ilongueur, 0.6)).ToString() + " ";
        s += "A " + (se.rayonmax+ilongueur).ToString() +" " + (se.rayonmax+ilongueur).ToString();
        s += " 0 0 0 ";
        s += " "+(centerx + se.xcoordmiddle(ilongueur, 1.4)).ToString() + " " + (centery + se.ycoordmiddle(ilongueur, 1.4)).ToString();
        return s;
    }
    /// <summary>
    /// Text anchor of sector n on ring l: the middle radius, halved with integer division, at the
    /// sector's centre angle.
    /// </summary>
    int levelsecteurtextx(level l,int n)
    {
        return centerx + l.findsecteur(n).xcoordtext;
    }
    int levelsecteurtexty(level l,int n)
    {
        return centery + l.findsecteur(n).ycoordtext;
    }
    /// <summary>
    /// Moves the text to its anchor and rotates it by 90 minus the centre angle in degrees, so it
    /// lies tangent to the circle with its top facing outward. That is 90 for sector 0 on the right
    /// and 0 for sector 3 at the top.
    /// </summary>
    string texttransform(level l,int i)
    {
        return "translate(" + levelsecteurtextx(l,i).ToString() + "," + levelsecteurtexty(l,i).ToString() + ") rotate(" + (l.findsecteur(i).angletext(0.5)).ToString() +  ")";
    }
    /// <summary>
    /// Makes pitch class v the current key and refills notesdelatonalite, notesdebase and
    /// tonalitenotes. v must be at least -12, since 12 is added only once.
    /// </summary>
    private void settonalite(int v)
    {
        Notes.typealteration sensalteration = Notes.typealteration.diese;
        // Keys 1, 3, 8 and 10 use flats; every other value keeps sharps.
        switch (v)
        {
            case 1:
            case 3:
            case 8:
            case 10:
                sensalteration = Notes.typealteration.bemol;
                break;

        }

        tonalite = v;
        if (tonalite < 0) tonalite += 12;
        int iread = tonalite;
        notesdelatonalite.Clear();
        notesdebase.Clear();
        // i - tonalite runs through 0..11, and each offset that is a major degree becomes a pitch
        // class. For example, tonalite 7 and offset 4 give 11.
        for (int i = tonalite; i < tonalite + 12; i++)
        {
            iread = i - tonalite;
            if (listeindicesnotesnaturellles.Contains(iread))
            {
                notesdelatonalite.Add((iread + tonalite) % 12);
            }
        }
        Chromatiqueinfo basegamme = Chromatiqueinfo.info(tonalite);
        notesdebase.Clear();
        // When the key's Chromatiqueinfo does not have exactly one alteration entry, the neighbour
        // a semitone below (sharps) or above (flats) is used as the base instead.
        if (basegamme.alterations.Count != 1)
        {
            if (sensalteration == Notes.typealteration.diese)
            {
                basegamme = Chromatiqueinfo.info(tonalite - 1);
            }
            if (sensalteration == Notes.typealteration.bemol)
            {
                basegamme = Chromatiqueinfo.info(tonalite + 1);
            }
         }
        foreach (Chromatiqueinfo cib in Chromatiqueinfo.dansnaturelleut(basegamme))
        {
            notesdebase.Add(cib);
        }

        tonalitenotes.Clear();
        // notesdebase is read at the same index as tonalitenotes, so it must hold at least as many
        // entries as notesdelatonalite. The extrainfo serves only the console line.
        foreach (int pos in notesdelatonalite)
        {
            Notes.Chromatiques c = (Notes.Chromatiques)pos;
            tonalitenotes.Add(Chromatiqueinfo.info(c));
            int i = tonalitenotes.Count - 1;
            extrainfo ei = new extrainfo(tonalitenotes[i], notesdebase[i]);
            Console.WriteLine("***" + tonalitenotes[i].getchromatiquename + " , " + notesdebase[i].getchromatiquename+" "+ei.name);
        }
    }

    /// <summary>
    /// Selects the cycle item under sector i, shows its least-altered scale and makes its note the
    /// key. activegammeexpression is written as a field, so the property setter's replacement of
    /// gammeavisualiser does not run.
    /// </summary>
    void textclicked(level l, int i)
    {
        int index = trigtocycle(i);
        Notes.Chromatiques c = cycleextra[index].chinfo.chromatique;
        selectedcercleitem = cycleextra[index];
        gammeavisualiser = selectedcercleitem.gammelamoinsalteree.noteslst;
        activegammeexpression = selectedcercleitem.indexof(selectedcercleitem.gammelamoinsalteree);
        settonalite((int)cycle[index].note.GetChromatique);
    }
    /// <summary>
    /// Semitone distance from the current key up to the note at cycle position i; a negative or
    /// large i is wrapped first. Example: tonalite 7 and a note of value 2 give 2 + 12 - 7 = 7.
    /// </summary>
    int getindicenote(int i)
    {
        int index = i;
        while (index < 0) { index += 12; }
        index %= 12;

        int value = (int)cycle[index].note.GetChromatique;
        if (value < tonalite) { value += 12; }
        return value - tonalite;
    }

    /// <summary>
    /// Returns the note at cycle position i itself, so i must be 0..11.
    /// </summary>
    Notes.Chromatiques getchromatique(int i)
    {
        int index = trigtocycle(i);
        index=i;
        return cycle[index].note.GetChromatique;
    }
    /// <summary>
    /// Fill colour per ring type; any type not listed gets none.
    /// </summary>
    string color(level.leveltype t)
    {
        switch (t)
        {
            case level.leveltype.majeur1: return "red";
            case level.leveltype.majeur2: return "red";
            case level.leveltype.mineur: return "yellow";
            case level.leveltype.indicenote: return "blue";
        }
        return "none";
    }
    /// <summary>
    /// Text colour: black on the listed rings, white on all others.
    /// </summary>
    string colortext(level.leveltype t)
    {
        switch (t)
        {
            case level.leveltype.mineur: return "black";
            case level.leveltype.test: return "black";
            case level.leveltype.ingamme: return "black";
            case level.leveltype.nouvellesalterationshoraire: return "black";
            case level.leveltype.nouvellesalterationsantihoraire: return "black";
        }
        return "white";
    }
    /// <summary>
    /// Maps a sector number, counted anticlockwise from the right, to a cycle index, so indices
    /// rise clockwise. Sector 3 at the top gives 1, sector 2 gives 2, and sector 5 gives -1 + 12 =
    /// 11.
    /// </summary>
    int trigtocycle(int i)
    {
        int newindex = 4 - i;
        if (newindex < 0) newindex += 12;
        return newindex;
    }
    /// <summary>
    /// Label of sector i on ring l, after mapping i to a cycle index; unlisted ring types give an
    /// empty label.
    /// </summary>
    string sectortext(level l, int i)
    {
        i = trigtocycle(i);

        switch (l.Mytype)
        {
            case level.leveltype.index:
                return i.ToString();
            case level.leveltype.nouvellesalterationshoraire:
                return "x"+NoteAlteree.enumere(cycleextra[i].comparegammehoraire.enplus);
            case level.leveltype.nouvellesalterationsantihoraire:
                return "x" + NoteAlteree.enumere(cycleextra[i].comparegammeantihoraire.enplus);
            case level.leveltype.mineur:
                {
                    // The minor ring names the item three steps further along the cycle, so index
                    // 1 shows the name of index 4.
                    int index = i;
                    index = (i + 3) % 12;
                    return cycleextra[index].chinfo.getchromatiquenamex(formatnote);
                }
            case level.leveltype.majeur1:
                {
                    Gammeexpression ga = cycleextra[i].gammelamoinsalteree;
                    string val = ga.tonique.namex(formatnote);
                    if (ga.alterationscount != 0) { val = val+" " + ga.alterationinfo; }
                    return val;
                }
            case level.leveltype.majeur2:
                {
                    // Shown only when it has at most limitenbalterations accidentals and is a
                    // different object from the least-altered spelling already shown on majeur1.
                    Gammeexpression ga = cycleextra[i].gammelaplusalteree;
                    if (ga.alterationscount<=limitenbalterations)
                    {
                        if (ga != cycleextra[i].gammelamoinsalteree)
                        {
                            string val = ga.tonique.namex(formatnote);
                            if (ga.alterationscount != 0) { val = val + " " + ga.alterationinfo; }
                            return val;
                        }
                        return "";
                    }
                    return "";
                }
            case level.leveltype.indicenote:
                // Shows the key and the note's offset from it, as *.key.offset.
                return "*."+tonalite.ToString()+"."+ getindicenote(i).ToString();
            case level.leveltype.ingamme:
                {

                    // The cycle index, followed by a star when the note is a degree of the current
                    // major key.
                    string s = "";
                    s = i.ToString() + " ";
                    int index = getindicenote(i);
                    if (listeindicesnotesnaturellles.Contains(index))
                    {
                        s += "*";
                    }
                    return s;
                }
        }
        return "";
    }
    class Formmodel
    {
        bool b { get; set; }
    }
    /// <summary>
    /// One twelfth of a ring, 30 degrees wide, between two radii. Sector i starts at i·30 − 15
    /// degrees, so sector 0 is centred on the right and numbers rise anticlockwise. Y values are
    /// negated because SVG's y axis points down, and the casts truncate toward zero.
    /// </summary>
    class secteur
    {
        private int _numerosecteur = 0;
        private int _rayonmax = 0;
        private int _rayonmin = 0;
        public int rayonmax
        {
            get { return _rayonmax; }
        }
        public int rayonmin
        {
            get { return _rayonmin; }
        }
        double angledebut;
        double angletotal;
        /// <summary>
        /// Half a sector's angle, used to reach its centre line.
        /// </summary>
        double moitie = Math.PI/12;
        double angledecalage = -Math.PI / 12;
        public secteur(int i, int rayonmin, int rayonmax)
        {
            _numerosecteur = i;
            _rayonmin = rayonmin;
            _rayonmax = rayonmax;
            angledebut = _numerosecteur * Math.PI / 6 + angledecalage;
            angletotal = Math.PI / 6;
        }
        public int xcoord
        {
            get
            {
                return (int)(_rayonmax * Math.Cos(angledebut));
            }
        }
        public int ycoord
        {
            get
            {
                return -(int)(_rayonmax * Math.Sin(angledebut));
            }
        }
        /// <summary>
        /// Point at radius rayonmax + longueur, ratioangle of the way across the sector: 0 is its
        /// start edge, 0.5 its middle, and values above 1 reach into the next sector.
        /// </summary>
        public int xcoordmiddle(int longueur, double ratioangle)
        {
            return (int)((_rayonmax+longueur) * Math.Cos(angledebut + ratioangle * angletotal));
        }
        public int ycoordmiddle(int longueur, double ratioangle)
        {
            return -(int)((_rayonmax + longueur) * Math.Sin(angledebut + ratioangle * angletotal));
        }
        public int xcoordmiddlearc(int longueur)
        {
            return (int)((_rayonmax + longueur) * Math.Cos(angledebut + moitie));
        }
        public int ycoordmiddlearc(int longueur)
        {
            return -(int)((_rayonmax + longueur) * Math.Sin(angledebut + moitie));
        }

        public int xcoordtext
        {
            get
            {
                return (int)((_rayonmax+_rayonmin)/2 * Math.Cos(angledebut + moitie));
            }
        }
        public int ycoordtext
        {
            get
            {
                return -(int)((_rayonmax + _rayonmin) / 2 * Math.Sin(angledebut + moitie));
            }
        }
        /// <summary>
        /// Converts the angle at fraction pos of the sector to degrees and returns 90 minus it.
        /// </summary>
        public int angletext(double pos)
        {
            double angle = (angledebut + pos * Math.PI / 6);
            angle = 180 * angle / Math.PI;
            angle = 90 - angle;
            return (int)angle;
        }
    }
    /// <summary>
    /// Visibility switch for one ring type. The setter calls the callback only on a real change;
    /// writing the public _visible field directly calls nothing.
    /// </summary>
    class levelvisibility
    {
        public level.leveltype levelraison { get; set; }
        public bool _visible = true;
        // Delegate to call when value changes
        private Action visibilitychanged;
        // Value of the property
        public bool visible
        {
            get { return _visible; }
            set
            {
                if (value == _visible) return; // no change, no call
                _visible = value; // remember the change

                visibilitychanged.Invoke();
            }
        }
        public levelvisibility(level.leveltype qleveltype,Action doaction)
        {
            levelraison = qleveltype;
            _visible = true;
            visibilitychanged = doaction;
        }
    }

    /// <summary>
    /// A ring of twelve sectors. Without levelref it is the central disc from 0 to qdeltar;
    /// otherwise it spans from levelref's radius to that radius plus qdeltar, so chained levels
    /// stack outward.
    /// </summary>
    class level
    {
        public enum leveltype {mini, mineur, majeur2, majeur1, index, indicenote, test, ingamme, nouvellesalterationshoraire,nouvellesalterationsantihoraire}
        int _r;
        public bool visible { get; set; }
        bool calculated;
        public level(level levelref,int qdeltar,leveltype mytype)
        {
            visible = true;
            _levelref = levelref;
            _mytype = mytype;
            _secteurliste = new List<secteur>();
            if (_levelref==null)
            {
                _r =  qdeltar;
                for (int i=0; i<12; i++)
                {
                    _secteurliste.Add(new secteur(i,0,_r));
                }
            }
            else
            {
                _r = _levelref.R+qdeltar;
                for (int i = 0; i < 12; i++)
                {
                    _secteurliste.Add(new secteur(i,levelref.R,_r));
                }
            }
        }
        public int R { get { return _r; } }
        /// <summary>
        /// n must be 0..11; callers pass sector numbers, not cycle indices.
        /// </summary>
        public secteur findsecteur(int n)
        {
            return _secteurliste[n];
        }
        int _xcoord;
        int _ycoord;
        List<secteur> _secteurliste;
        level _levelref;
        leveltype _mytype;
        public leveltype Mytype
        {
            get
            {
                return _mytype;
            }
        }
    }     
}
