/*
 * Holds a cell coordinate and a variable type parsed from a link variable name; Position builds a
 * new CellPosition on each read.
 */
namespace BraroRia.Links {
    using LANRIVEX.Cell.Models;
    public class LinkVarInfo {
        public int Col { get; set; }

        public int Row { get; set; }

        public int Sheet { get; set; }

        public VarType Type { get; set; }

        public CellPosition Position {
            get {
                return new CellPosition() {
                    Col = Col,
                    Row = Row,
                    Sheet = Sheet
                };
            }
        }
    }
}
