/*
 * Rounds the corners of a form or button by clipping it to a rounded-rectangle Region of its size.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Hack_The_Password_
{
    public static class RoundCorners
    {
        public static void Form(Form form)
        {
            // The region is cut from the form's current Size, so it keeps its old shape if the
            // form is later resized, until this is called again.
            form.Region = new Region(RoundedRectangle(form.Size, 20));
        }

        public static void Button(Button button)
        {
            button.Region = new Region(RoundedRectangle(button.Size, 10));
        }

        private static GraphicsPath RoundedRectangle(Size size, int radius)
        {
            // A radius of 10 gives a 20-pixel arc box in each corner. For a 100x30 button, the
            // right-hand arcs start at x = 80 and the bottom arcs at y = 10.
            int diameter = radius * 2;
            GraphicsPath path = new GraphicsPath();
            // The arcs run clockwise, top-left, top-right, bottom-right, bottom-left. AddArc joins
            // each arc to the previous one with a straight edge, and CloseFigure adds the last
            // edge from bottom-left back to top-left.
            path.AddArc(0, 0, diameter, diameter, 180, 90);
            path.AddArc(size.Width - diameter, 0, diameter, diameter, 270, 90);
            path.AddArc(size.Width - diameter, size.Height - diameter, diameter, diameter, 0, 90);
            path.AddArc(0, size.Height - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
