/*
 * Returns two separate lists, one pairing Info rows with byte arrays and one pairing Li rows with
 * byte arrays, each pair wrapped in XTuple; a Li points to its info through its InfoId field.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Models;
using WELMEREL.Contract.Entities.UserTables;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserTables.Specials
{
    /// <summary>
    /// 查询全部表格信息-里-单元格内容的集合
    /// </summary>
    public class QueryInfosAndLiesAndContentsCommand : Command
    {
        public List<XTuple<Info, byte[]>> ReturnInfoDatas { get; set; }
        public List<XTuple<Li, byte[]>> ReturnLiDatas { get; set; }
    }
}
