/*
 * Carries a data version number together with a list of FbfxInfo records; both properties stay
 * unset until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Fbfxs;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Fbfxs
{
    public class ImportDataCommand : Command
    {
        public int DataVersion { get; set; }

        public List<FbfxInfo> FbfxInfos { get; set; }
    }
}
