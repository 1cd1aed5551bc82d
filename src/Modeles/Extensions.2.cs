namespace musique.Modeles
{
    public static class extensions
    {
        public static string gammeintervallesname(this Gamme.gammeintervalles thismode)
            => "mode " + thismode.ToString();

        /// <summary>
        /// The mode value is read and then reset to zero, so every mode returns the first natural
        /// note with no accidentals.
        /// </summary>
        public static NoteAlteree gammeintervallestonalitedansgammededomajeur(this Gamme.gammeintervalles thismode)
        {
            int n = (int)thismode;
            n = 0;
            return new NoteAlteree(Chromatiqueinfo.naturellesut()[n].chromatique,0,0);
        }
    }
}
