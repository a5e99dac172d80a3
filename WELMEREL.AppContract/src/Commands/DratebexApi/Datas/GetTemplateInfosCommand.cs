/*
 * Returns a list of ResultInfo records in ReturnInfos, which is null until assigned. Each record
 * has a Code, a Title, an integer Version and a SortNo. ProvinceId and ProfessionId are nullable
 * and can be absent.
 */
using LANRIVEX.Common.Bus;
using System;
using System.Collections.Generic;
namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class GetTemplateInfosCommand:Command
    {
        public List<ResultInfo> ReturnInfos { get; set; }
        public class ResultInfo
        {
            public string Code { get; set; }
            public string Title { get; set; }
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
            public int Version { get; set; }

            public int SortNo { get; set; } 
        }
    }
}
