namespace musique.Modeles
{
    /// <summary>
    /// Compares a key with the one before it on the circle: enplus holds the notes of courante that
    /// reference lacks, in scale order, and cumulenplus the notes added since the start of the walk.
    /// </summary>
    public class comparegamme
    {
        Gammeexpression _courante;
        List<NoteAlteree> _enplus = new List<NoteAlteree>();
        List<NoteAlteree> _cumulenplus = new List<NoteAlteree>();

        public comparegamme(Gammeexpression reference, Gammeexpression courante)
        {
            _courante = courante;
            foreach (NoteAlteree na in courante.noteslst)
            {
                if (!reference.contientnotealteree(na))
                    _enplus.Add(na);
            }
        }

        public Gammeexpression courante => _courante;
        public List<NoteAlteree> enplus => _enplus;
        public List<NoteAlteree> cumulenplus => _cumulenplus;

        /// <summary>
        /// Adds this step's notes after those gathered up to the previous step.
        /// </summary>
        public void analyse(comparegamme precedent)
        {
            _cumulenplus = new List<NoteAlteree>(precedent.cumulenplus);
            _cumulenplus.AddRange(_enplus);
        }
    }
}
