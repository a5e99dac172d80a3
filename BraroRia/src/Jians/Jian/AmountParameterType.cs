/*
 * Three ways to set an amount parameter: Full, Multiple, Amount, numbered 0 to 2.
 */
namespace BraroRia.Jians.Jian
{
    /// <summary>
    /// 数量参数设置的类型
    /// </summary>
    enum AmountParameterType
    {
        Full,
        Multiple,
        Amount
    }
}
