/*
 * Shows an image instead of text as a control's tooltip. SetTipImage stores the image and its size
 * in the control's Tag, the Popup handler sizes the tip to match, and the Draw handler paints the
 * image over it. OwnerDraw must be on for Draw to fire, and SetTipImage must run before the tip
 * shows, because both handlers cast Tag to the private struct.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Utility
{
    ///////////////  exTooltip  ///////////////

    class exTooltip : ToolTip
    {
        public exTooltip()
        {
            this.OwnerDraw = true;
            this.Popup += this.OnPopup;
            this.Draw += this.OnDraw;
        }
        ///////////////  SetTipImage  ///////////////
        public void SetTipImage(Control ctrlObj, Image img)
        {
            // The struct replaces any earlier Tag on the control and keeps a reference to img.
            imgTagInfo imageTag = new imgTagInfo();
            imageTag.imageData = img;
            imageTag.imgSize = img.Size;
            ctrlObj.Tag =  imageTag ;
        }
        ///////////////  OnPopup  ///////////////
        private void OnPopup(object sender, PopupEventArgs e)
        {
            Control control = e.AssociatedControl;
            // An unboxing cast, so a control whose Tag is null or of another type throws here.
            var imageTag = (imgTagInfo)control.Tag;
            e.ToolTipSize = imageTag.imgSize;
        }
        ///////////////  OnDraw  ///////////////
        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            Graphics g = e.Graphics;
            var imageTag = (imgTagInfo)e.AssociatedControl.Tag;
            // A TextureBrush tiles from the origin, so the image fills the tip at its own size,
            // which OnPopup set.
            TextureBrush myBrush =  new TextureBrush(imageTag.imageData);
            g.FillRectangle(myBrush, e.Bounds);
            myBrush.Dispose();
        }

        private struct imgTagInfo
        {
            public Size imgSize;
            public Image imageData;
        }
    }
}
