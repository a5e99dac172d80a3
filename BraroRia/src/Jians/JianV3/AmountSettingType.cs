/*
 * Internal amount-setting kinds Full, Multiple and Amount, numbered 0 to 2.
 */
namespace BraroRia.Jians.JianV3
{
    /// <summary>
    /// 数量参数设置的类型
    /// </summary>
    enum AmountSettingType
    {
        Full,
        Multiple,
        Amount
    }
}
