/*
 * Defines three login kinds numbered by declaration order: Network 0, Dog1 1, Dog2 2.
 */
namespace WELMEREL.AppContract.Models
{
    public enum LoginType
    {
        Network,
        Dog1,
        Dog2
    }
}
