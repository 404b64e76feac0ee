/*
 * A custom appointment type whose timetable drawing is handed to LetterViewer through the
 * ItemViewer attribute. The viewer draws a shared letter image at the item's top-left corner. It
 * then draws the start time and header, and below them the description, each tilted four degrees.
 * When the item starts above the visible area, its bounds are first pushed upward so the picture
 * stays tied to the item's real start.
 */
using System;
using System.Drawing;
using MindFusion.Drawing;
using MindFusion.Scheduling;

namespace MindFusion.Scheduling.WinForms.Samples.CS.CustomViewers
{
    [ItemViewer(typeof(LetterViewer))]
    class MyItem : Appointment
    {
    }

    class LetterViewer : IItemViewer
    {
        /// <summary>
        /// Loaded once by the static constructor and shared by every drawn item.
        /// </summary>
        static Image Image;

        static LetterViewer()
        {
            Image = Resource.GetImage("Letter");
        }
        
        public void Draw(ItemDrawContext context)
        {
            Calendar calendar = context.Calendar;
            IGraphics g = context.Graphics;

            Rectangle rect = context.Bounds;
            // When the item starts before the first visible time, Bounds begins at the top of the
            // view. The hidden span is rounded up to whole cells and the rect is moved up by that
            // much. E.g. 45 minutes hidden, 30-minute cells, 20-pixel cells: ceil(1.5) = 2, so the
            // rect moves up 40.
            if (!context.StartsHere)
            {
                TimetableSettings settings = calendar.TimetableSettings;
                TimeSpan diff = calendar.GetFirstVisibleDate() - context.Item.StartTime;
                int height = (int)System.Math.Ceiling(diff.TotalMinutes / settings.CellTime.TotalMinutes) * 
                    settings.CellSize;
                rect.Y -= height;
                rect.Height += height;
            }

            g.DrawImage(Image, rect.X, rect.Y);

            // Fixed pixel offsets from the image's corner; they do not scale with the item's size.
            RectangleF captionBounds = new RectangleF(
                rect.X + 35, rect.Y + 52, 135, 25);

            // Rotates 4 degrees about the caption's top-left corner: translate there, rotate,
            // translate back. Save and Restore undo the transform so the description block starts
            // from an unrotated state.
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.TranslateTransform(captionBounds.X, captionBounds.Y);
            g.RotateTransform(4);
            g.TranslateTransform(-captionBounds.X, -captionBounds.Y);

            string text = context.Item.StartTime.ToString("h:mm") +
                "\n" + context.Item.HeaderText;
            g.DrawString(
                text, context.Style.HeaderFont, Brushes.Black, captionBounds, StringFormat.GenericDefault);

            g.Restore(state);

            RectangleF innerBounds = new RectangleF(
                rect.X + 35, rect.Y + 80, 135, 140);

            // Same rotation as the caption, but pivoted on the description box's own corner.
            state = g.Save();
            g.TranslateTransform(innerBounds.X, innerBounds.Y);
            g.RotateTransform(4);
            g.TranslateTransform(-innerBounds.X, -innerBounds.Y);

            g.DrawString(
                context.Item.DescriptionText,
                context.Style.Font, Brushes.DimGray, innerBounds, StringFormat.GenericDefault);

            g.Restore(state);
        }
    }
}
