/*
 * Sends an FbfxVersion and receives a Result that holds its own Version and a list of FbfxItem.
 * ReturnResult is null until assigned, so its Fbfxs list can only be read after that.
 */
using LANRIVEX.Common.Bus;
using System;
using System.Collections.Generic;
namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class GetFbfxDataCommand : Command
    {
        public int FbfxVersion { get; set; }
        public Result ReturnResult { get; set; }

        /// <summary>
        /// An item has no child collection, only Id and ParentId strings, so the list stays flat.
        /// ProvinceId is nullable, so an item may have no province, while SortNo is a plain int
        /// that defaults to 0.
        /// </summary>
        public class FbfxItem
        {
            public string Id { get; set; }
            public string ParentId { get; set; }
            public string Name { get; set; }
            public string Number { get; set; }
            public string FenBuName { get; set; }
            public int? ProvinceId { get; set; }
            public int SortNo { get; set; }
        }
        public class Result
        {
            public int Version { get; set; }
            public List<FbfxItem> Fbfxs { get; set; }
        }
    }
}
