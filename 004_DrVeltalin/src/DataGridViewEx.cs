/*
 * Resizes the rows and columns in view to their displayed cells 100 ms after a vertical scroll,
 * using a timer. Any column width change outside that resize turns auto-sizing off, and row
 * heights never drop below 22.
 */
using System;
using System.Windows.Forms;

namespace DrVeltalin
{
    class DataGridViewEx : DataGridView
    {
        public bool loading = false;
        private Timer timer1 = new Timer();
        public bool autoSize = true;
        public DataGridViewEx()
        {
            timer1.Interval = 100;
            timer1.Tick += new EventHandler(timer1_Tick);
            RowHeightChanged += new DataGridViewRowEventHandler(DataGridViewEx_RowHeightChanged);
            ColumnWidthChanged += new DataGridViewColumnEventHandler(DataGridViewEx_ColumnWidthChanged);
        }

        void DataGridViewEx_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Only width changes made outside the timer's resize count; one such change stops all
            // later auto-sizing.
            if (!loading)
                autoSize = false;
        }

        void DataGridViewEx_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            // This also raises rows that the resize at the timer tick shrank below 22.
            if (e.Row.Height < 22)
                e.Row.Height = 22;
        }

        void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            // Keeps the width changes made by the column resize from clearing autoSize.
            loading = true;
            AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCells, false);
            AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            loading = false;
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            if (autoSize && e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                timer1.Start();
            }
        }
    }
}
