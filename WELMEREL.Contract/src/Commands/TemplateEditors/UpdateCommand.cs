/*
 * Holds the editable properties of one template info row, found by InfoId in the file at
 * DbFilePath; the single constructor takes all six values, so every property is set at creation.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.TemplateEditors;
using System;

namespace WELMEREL.Contract.Commands.TemplateEditors
{
    /// <summary>
    /// 修改信息
    /// </summary>
    public class UpdateCommand : Command
    {
        public string DbFilePath { get; set; }
        public string InfoId { get; set; }
        public string Name { get; set; }
        public InfoType Type { get; set; }
        public string JianNo { get; set; }
        public string FenXiangId { get; set; }

        /// <summary>
        /// Arguments are positional and five of them are strings, so swapping name, jianNo or
        /// fenXiangId still compiles but stores the value in the wrong property.
        /// </summary>
        public UpdateCommand(string dbFilePath, string infoId, string name, InfoType type, string jianNo, string fenXiangId)
        {
            this.DbFilePath = dbFilePath;
            this.InfoId = infoId;
            this.Name = name;
            this.Type = type;
            this.JianNo = jianNo;
            this.FenXiangId = fenXiangId;
        }
    }
}
