using System;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace EzRGB
{
    /// <summary>
    /// A small modeless window with the 256 colour bytes a page can hold, each drawn as
    /// exTools.ConvertByteToColor shows it. A click posts message 0xF010 with the colour byte in
    /// WParam to mainformHandler, which makes it the drawing colour.
    /// </summary>
    public class myColorSelector : Form
    {
        public IntPtr mainformHandler;

        private const int _CellSize = 16;
        private const int _CellsPerRow = 16;

        public myColorSelector()
        {
            this.Text = "Color";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.DoubleBuffered = true;
            this.ClientSize = new Size(_CellSize * _CellsPerRow, _CellSize * (256 / _CellsPerRow));

            // The place saved by FormMain_FormClosing; the first time, the top right of the screen.
            EzRegistry myTempFile = new EzRegistry("Tons", "EzRGB");
            myTempFile.Open("WorkTemp");
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(
                myTempFile.GetInt("CONFIG", "COLORBOXPOSX", Screen.PrimaryScreen.WorkingArea.Right - this.Width),
                myTempFile.GetInt("CONFIG", "COLORBOXPOSY", 0));
            // Its finalizer would close its keys, and under Mono that closes FormMain's keys of the
            // same names too, so they are left open.
            GC.SuppressFinalize(myTempFile);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < 256; i++)
            {
                using (Brush b = new SolidBrush(exTools.ConvertByteToColor((byte)i)))
                {
                    e.Graphics.FillRectangle(b, (i % _CellsPerRow) * _CellSize, (i / _CellsPerRow) * _CellSize, _CellSize, _CellSize);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            FormMain.PostMessage(mainformHandler, 0xF010, (e.Y / _CellSize) * _CellsPerRow + e.X / _CellSize, 0);
        }
    }
}
