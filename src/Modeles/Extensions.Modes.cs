namespace musique.Modeles
{
    public static partial class Extensions
    {
        public static string gammeintervallesname(this Gamme.gammeintervalles thismode)
            => "mode " + thismode.ToString();

        /// <summary>
        /// The mode's tonic among the naturals of do majeur: ionien do, dorien ré, and so on; majeur
        /// gives do and mineur la.
        /// </summary>
        public static NoteAlteree gammeintervallestonalitedansgammededomajeur(this Gamme.gammeintervalles thismode)
        {
            int n = (int)thismode;
            n = thismode == Gamme.gammeintervalles.mineur ? (int)Gamme.gammeintervalles.eolien : n % 7;
            return new NoteAlteree(Chromatiqueinfo.naturellesut()[n].chromatique,0,0);
        }
    }
}
