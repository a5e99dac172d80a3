/*
 * Carries a link's cell coordinates, its note and its formula list; Position builds a new
 * CellPosition on each access, so changing that object leaves this model unchanged.
 */
namespace BraroRia.Links {
    using System.Collections.Generic;
    using LANRIVEX.Cell.Models;

    public class LinkModel {
        public LinkModel(int col, int row, int sheet, string note, List<string> formula) {
            Col = col;
            Row = row;
            Sheet = sheet;
            Note = note;
            Formula = formula;
        }

        /// <summary>
        /// Throws NullReferenceException if position is null, because its members are read before
        /// the main constructor runs.
        /// </summary>
        public LinkModel(CellPosition position, string note, List<string> formula)
            : this(position.Col, position.Row, position.Sheet, note, formula) {
        }

        public int Col { get; set; }

        public int Row { get; set; }

        public int Sheet { get; set; }

        public CellPosition Position {
            get {
                return new CellPosition() {
                    Col = Col,
                    Row = Row,
                    Sheet = Sheet
                };
            }
        }

        public string Note { get; set; }

        public List<string> Formula { get; set; }
    }
}
