/*
 * Contract for turning a formula model back into its string form.
 */
namespace BraroRia.Formulas
{
    /// <summary>
    /// 用于公式的序列化
    /// </summary>
    internal interface IModelSerialization
    {
        string SerializeFormula();
    }
}
