using System.Windows.Forms;

namespace EzRGB
{
    /// <summary>
    /// A tab page that hands its paint event to xc_CallByOnPaint, so the form can draw on it.
    /// It is double-buffered, so the grid does not flicker when it is redrawn.
    /// </summary>
    public class myPageClass : TabPage
    {
        public delegate void dgCallByOnPaint(PaintEventArgs e);

        public dgCallByOnPaint xc_CallByOnPaint;

        public myPageClass()
        {
            this.DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (xc_CallByOnPaint != null)
            {
                xc_CallByOnPaint(e);
            }
        }
    }
}
