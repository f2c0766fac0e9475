/*
 * Declares the two boost kinds, XP and COIN, visible only inside the assembly.
 */
namespace Turbo.Droid
{
    internal enum BoostType { XP, COIN }
}
