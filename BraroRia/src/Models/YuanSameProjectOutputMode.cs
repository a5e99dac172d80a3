/*
 * How repeated projects are written in the original table; WriteOriginal is 0 and so is the
 * default.
 */
namespace BraroRia.Models
{
    public enum YuanSameProjectOutputMode
    {
        WriteOriginal,
        WriteTongShang,
        MergeCell
    }
}
