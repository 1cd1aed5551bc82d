/*
 * Turns a scale-interval value into a label prefixed with "mode ".
 */
namespace musique.Modeles
{
    public static partial class Extensions
    {
        public static string enumtext(this Gamme.gammeintervalles gi)
        {
            return "mode " + gi.ToString();
        }
    }
}
