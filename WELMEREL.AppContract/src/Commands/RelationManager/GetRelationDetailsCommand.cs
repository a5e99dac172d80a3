/*
 * Requests the full details of one relation by Id and defines the types the result uses. The
 * result is a RelationDetails holding one main TableDetails and a dictionary of sub-table details,
 * each with a path of TableNode steps. The two static methods convert the internal TableType to
 * and from Contract.Entities enums. FromInfoType takes the UserTables InfoType, aliased here as
 * UserTableInfoType, and ToInfoType yields the Projects InfoType. Calling FromInfoType then
 * ToInfoType converts between the two entity enums for the nine names they share.
 */
using System;
using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Entities.Projects;
using UserTableInfoType = WELMEREL.Contract.Entities.UserTables.InfoType;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    public class GetRelationDetailsCommand : Command
    {
        /// <summary>
        /// String id of the relation whose details are requested.
        /// </summary>
        public string Id { get; set; }

        public RelationDetails ReturnData { get; set; }

        /// <summary>
        /// 从EM2.Contract.Entities.UserTables.InfoType转换成TableType
        /// </summary>
        /// <param name="infoType"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static TableType FromInfoType(UserTableInfoType infoType)
        {
            // Matches by member name rather than by number, so the two enums need not share
            // numeric values. Each case returns at once; for example, UserTableInfoType.Zi gives
            // TableType.Zi, whose value is 4.
            switch (infoType)
            {
                case UserTableInfoType.Folder:
                    return TableType.Folder;
                case UserTableInfoType.Jian:
                    return TableType.Jian;
                case UserTableInfoType.Shi:
                    return TableType.Shi;
                case UserTableInfoType.Bu:
                    return TableType.Bu;
                case UserTableInfoType.Zi:
                    return TableType.Zi;
                case UserTableInfoType.Xiang:
                    return TableType.Xiang;
                case UserTableInfoType.Zlkz:
                    return TableType.Zlkz;
                case UserTableInfoType.Aqgn:
                    return TableType.Aqgn;
                case UserTableInfoType.Ggys:
                    return TableType.Ggys;
            }
            // Reached only for values outside the nine cases, such as a member not listed above or
            // an undefined integer cast to the enum.
            throw new ArgumentOutOfRangeException("infoType");
        }

        /// <summary>
        /// 将工料机关系内部使用的TableMode类型转成公共的Contract.Entities.Project.InfoType表示
        /// </summary>
        /// <param name="tableType"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static InfoType ToInfoType(TableType tableType)
        {
            // Works like FromInfoType in the other direction. A TableType member added without a
            // case here ends in the throw below.
            switch (tableType)
            {
                case TableType.Folder:
                    return InfoType.Folder;
                case TableType.Jian:
                    return InfoType.Jian;
                case TableType.Shi:
                    return InfoType.Shi;
                case TableType.Bu:
                    return InfoType.Bu;
                case TableType.Zi:
                    return InfoType.Zi;
                case TableType.Xiang:
                    return InfoType.Xiang;
                case TableType.Zlkz:
                    return InfoType.Zlkz;
                case TableType.Aqgn:
                    return InfoType.Aqgn;
                case TableType.Ggys:
                    return InfoType.Ggys;
            }
            // Thrown for any TableType not matched above, including an integer outside 0 to 8 cast
            // to TableType.
            throw new ArgumentOutOfRangeException("tableType");
        }

        #region Internal

        /// <summary>
        /// Values are set explicitly from 0 to 8, so an int cast of each member stays fixed even if
        /// members are reordered.
        /// </summary>
        public enum TableType
        {
            Folder = 0,
            Jian = 1,
            Shi = 2,
            Bu = 3,
            Zi = 4,
            Xiang = 5,
            Zlkz = 6, //主体措施项
            Aqgn = 7,  //安全格外 
            Ggys = 8   //规格要素
        }

        /// <summary>
        /// Same shape as AddTableCommand.PathModel but typed by TableType, so ToInfoType is needed
        /// to fill a PathModel from it.
        /// </summary>
        public class TableNode
        {
            public string Name { get; set; }
            public TableType TableType { get; set; }
            public string FbfxId { get; set; }
            public string MbUri { get; set; }
            public XFunc<byte[]> CellContentFunc { get; set; }
        }

        /// <summary>
        /// Combines the fields AddRelationCommand and SubInfoModel carry with the table's own Path,
        /// TableType and IsLi flag.
        /// </summary>
        public class TableDetails
        {
            public string Name { get; set; }
            public string FolderName { get; set; }
            /// <summary>
            /// Nullable, so null stands apart from any numeric value, including 0.
            /// </summary>
            public int? DateDiffer { get; set; }
            public List<TableNode> Path { get; set; }
            public bool IsLi { get; set; }
            public TableType TableType { get; set; }
            public string MbUri { get; set; }
            public string MbLiPath { get; set; }

            public string MbUserLiId { get; set; }
            public string UserInfoId { get; set; }
            public string UserInfoLiId { get; set; }
        }

        public class RelationDetails
        {
            public string Name { get; set; }
            public string FolderName { get; set; }

            public TableDetails MainTable { get; set; }
            /// <summary>
            /// Sub-table details keyed by string, held alongside the single MainTable.
            /// </summary>
            public Dictionary<string, TableDetails> SubTables { get; set; }
        }

        #endregion
    }
}
