/*
 * Carries only the path of the project file the request applies to.
 */
using System;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    [Obsolete("是否还在用")]
    public class BackupProjectCommand : Command
    {
        public string ProjectFilePath { get; set; }
    }
}
