/*
 * Carries an optional package file name, a flag for showing a delete option, and an Action that
 * receives an ImportCompletedResult. That result's only member is a list of added project file
 * names. The callback is null unless assigned.
 */
using LANRIVEX.Common.Bus;
using System;
using System.Collections.Generic;
namespace WELMEREL.AppContract.Commands.MainForm
{
    public class ShowImportDataCommand : Command
    {
        public string PackageFileNameIfHave { get; set; }
        public bool ShowDeletePkg { get; set; }
        public Action<ImportCompletedResult> ImportCompletedAction { get; set; }
        public class ImportCompletedResult
        {
            public List<string> AddProjectFileNames { get; set; }
        }
    }
}
