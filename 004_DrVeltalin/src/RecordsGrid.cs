using System;
using System.Windows.Forms;

namespace DrVeltalin
{
    /// <summary>
    /// Tag object for a grid column, holding per-column display state such as truncation, deleted
    /// shading and which cell mode applies.
    /// </summary>
    public class RecordsGridColumnTag
    {
        /// <summary>
        /// Was this column truncated?
        /// </summary>
        public Boolean Truncated;

        /// <summary>
        /// If record is deleted this column will be blasted over in gray.
        /// </summary>
        public Boolean Deleted;

        public Boolean ShowMenu;

        /// <summary>
        /// Image/char/binary..
        /// </summary>
        public CellMode ColumnMode;
    }

    /// <summary>
    /// Tag object for a single grid cell; Image stays null until the binary record has been loaded
    /// and ImageSet is set.
    /// </summary>
    public class RecordsGridCellTag
    {
        /// <summary>
        /// Gets set to true once we have loaded the binary record.
        /// </summary>
        public Boolean ImageSet;

        /// <summary>
        /// Was this cell/record truncated?
        /// </summary>
        public Boolean Truncated;

        /// <summary>
        /// The image bytes.
        /// </summary>
        public byte[] Image;
    }
}
