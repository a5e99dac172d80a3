/*
 * Carries a path plus an InfoType saying whether that path is a file or a folder. The only
 * constructor requires both values, and both stay settable afterwards. Nothing here does any
 * removal.
 */
using LANRIVEX.Common.Bus;
using System;
namespace WELMEREL.AppContract.Commands.Common
{
    public class RemoveTempFileOrFolderIfFailWithRecordCommand : LANRIVEX.Common.Bus.Command
    {
        public enum InfoType
        {
            File,
            Folder
        }
        public RemoveTempFileOrFolderIfFailWithRecordCommand(InfoType infoType, string path)
        {
            Type = infoType;
            Path = path;
        }
        public InfoType Type { get; set; }
        public string Path { get; set; }
    }
}
