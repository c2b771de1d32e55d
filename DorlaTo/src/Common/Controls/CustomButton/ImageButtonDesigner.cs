/*
 * Draws a thin gray outline around an ImageButton on the design surface whenever it has no
 * NormalImage, so a button without an image stays visible while a form is laid out.
 */
using System.Windows.Forms.Design;
using System.Drawing;
using System.Windows.Forms;

namespace DorlaTo.Common.Controls.CustomButton
{
    /// <summary>
    /// 去掉 Control 为 null 警告
    /// </summary>
    public class ImageButtonDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
        {
            // The as cast gives null for any control that is not an ImageButton, and then nothing
            // is drawn.
            ImageButton iBut = Control as ImageButton;
            if (iBut != null)
            {
                if (iBut.NormalImage == null)
                {
                    Rectangle rect = iBut.ClientRectangle;
                    // DrawRectangle with a one-pixel pen puts the right and bottom edges at
                    // x+width and y+height, so shrinking by one keeps them inside the client area;
                    // a 30x30 button is outlined from 0 to 29.
                    rect.Width -= 1;
                    rect.Height -= 1;
                    pe.Graphics.DrawRectangle(Pens.Gray, rect);
                }
            }
        }
    }
}
