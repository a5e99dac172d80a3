/*
 * Parses formula text into a model of type T, where T must derive from FormulaModelBase.
 */
namespace BraroRia.Formulas
{
    internal interface IModelAnalyze<T>
        where T : FormulaModelBase
    {
        T Analyze(string text);
    }
}
