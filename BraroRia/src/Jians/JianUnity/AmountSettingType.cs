/*
 * Public amount-setting kinds numbered 0 to 3; unlike the JianV3 and JianV4 versions, it adds
 * Tally.
 */
namespace BraroRia.Jians.JianUnity
{
    public enum AmountSettingType
    {
        Full,
        Multiple,
        Amount,
        Tally
    }
}
