/*
 * Builds a closed GraphicsPath for a rectangle with rounded corners, then strokes or fills it on
 * the wrapped Graphics. DrawRoundRectangle and FillRoundRectangle each build the path through
 * GetRoundedRect and dispose it afterwards. They switch to anti-aliasing for that one call only,
 * then put back the caller's smoothing mode.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace K700PCGateway
{
    /// <summary>
    /// Draws rounded rectangles on a Graphics: fourRound rounds every corner, twoRound only the two
    /// top corners (the shape of a tab).
    /// </summary>
    public class ExtendedGraphics
    {
        private Graphics graphics;

        public ExtendedGraphics(Graphics graphics)
        {
            this.graphics = graphics;
        }

        public Graphics Graphics
        {
            get { return graphics; }
        }

        public void DrawRoundRectangle(Pen pen, float x, float y, float width, float height, float radius, GraphicsRounds rounds)
        {
            using (GraphicsPath path = GetRoundedRect(x, y, width, height, radius, rounds))
            {
                SmoothingMode mode = graphics.SmoothingMode;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawPath(pen, path);
                graphics.SmoothingMode = mode;
            }
        }

        public void FillRoundRectangle(Brush brush, float x, float y, float width, float height, float radius, GraphicsRounds rounds)
        {
            using (GraphicsPath path = GetRoundedRect(x, y, width, height, radius, rounds))
            {
                SmoothingMode mode = graphics.SmoothingMode;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.FillPath(brush, path);
                graphics.SmoothingMode = mode;
            }
        }

        private static GraphicsPath GetRoundedRect(float x, float y, float width, float height, float radius, GraphicsRounds rounds)
        {
            GraphicsPath path = new GraphicsPath();
            // A radius larger than half the rectangle would make the arcs overlap.
            radius = System.Math.Max(0f, System.Math.Min(radius, System.Math.Min(width, height) / 2));
            // Example: width 100, height 30, radius 20 clamps to 15, so d is 30 and the corner
            // arcs span the full height; a radius of 0 or less gives a plain rectangle.
            float d = radius * 2;
            if (d <= 0)
            {
                path.AddRectangle(new RectangleF(x, y, width, height));
                return path;
            }
            // Each arc is a quarter circle in its corner's d-by-d square, traced clockwise
            // starting at the top-left.
            path.AddArc(x, y, d, d, 180, 90);
            path.AddArc(x + width - d, y, d, d, 270, 90);
            if (rounds == GraphicsRounds.fourRound)
            {
                path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
                path.AddArc(x, y + height - d, d, d, 90, 90);
            }
            else
            {
                // In twoRound mode the path runs straight from the end of the top-right arc down
                // to this line's start, then along the bottom; CloseFigure draws the left edge
                // back up to the first arc.
                path.AddLine(x + width, y + height, x, y + height);
            }
            path.CloseFigure();
            return path;
        }
    }
}
