/*
 * Declares formmodel, a class with no members of its own.
 */
using System.ComponentModel.DataAnnotations;

namespace musique.Modeles
{
    public class formmodel
    {
    }
}
