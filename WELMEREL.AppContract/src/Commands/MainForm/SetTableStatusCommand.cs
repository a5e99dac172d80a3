/*
 * Describes a table by name, id and uri, plus an upload flag. It also holds an XFunc that yields
 * the table content as bytes and an Action that takes bytes. Both delegates are null unless
 * assigned.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using System;
namespace WELMEREL.AppContract.Commands.MainForm
{
    public class SetTableStatusCommand : Command
    {
        public string Name { get; set; }
        public string TableId { get; set; }
        public string Uri { get; set; }
        public bool UploadEnabled { get; set; }
        public XFunc<byte[]> GetTableContentFunc { get; set; }
        public Action<byte[]> LoadLiAction { get; set; }
    }
}
