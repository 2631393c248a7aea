using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// The numerology bar graph of a report page (LeoPrint.AddBarGraph): one bar for each number
    /// 1 to 9, as high as that number's count, with the number under it and the count above.
    /// </summary>
    public class LeoBarPrintGraph : UserControl
    {
        private readonly int[] counts = new int[9];
        private byte gender;
        private bool scaleToMaximum;
        private int barUnits = 1;

        /// <summary>
        /// Counts the numbers of the active set: kind 1 (the only kind the pages ask for) counts
        /// each digit 1-9 of the date of birth, day, month and year.
        /// </summary>
        public void CreateGraphData(int kind)
        {
            DtType birth = GlobalFunction.ActiveSet.DOB;
            Array.Clear(counts, 0, counts.Length);
            foreach (char digit in birth.Day.ToString() + birth.Month + birth.Year)
            {
                if (digit > '0') { counts[digit - '1']++; }
            }
        }

        /// <summary>Chooses the bar colour: ThemeColor05 for 0, ThemeColor10 otherwise.</summary>
        public void passGender(byte value)
        {
            gender = value;
        }

        /// <summary>1: the tallest bar fills the graph; 0: the graph is SetBarHeight counts high.</summary>
        public void MaxvalueOrNot(int value)
        {
            scaleToMaximum = value == 1;
        }

        /// <summary>The number of counts the graph is high when it does not scale to the tallest bar.</summary>
        public void SetBarHeight(int value)
        {
            barUnits = value;
        }

        /// <summary>
        /// Draws the graph into a width by height area, with labels at fontSize and lines scaled
        /// by the page scale (ScaleFactor, at most MaxScale).
        /// </summary>
        public void GraphPrintInitialize(double width, double height, int fontSize, double scaleFactor, double maxScale)
        {
            double scale = scaleFactor > maxScale ? maxScale : scaleFactor;
            int top = barUnits;
            if (scaleToMaximum)
            {
                top = 1;
                foreach (int count in counts) { top = Math.Max(top, count); }
            }
            Canvas canvas = new Canvas();
            canvas.Width = width;
            canvas.Height = height;
            double slot = width / 9;
            double floor = height - 1.5 * fontSize;
            double unit = (floor - 1.5 * fontSize) / top;
            Brush bars = new SolidColorBrush(gender == 0 ? AppSettings.WebTheme.ThemeColor05 : AppSettings.WebTheme.ThemeColor10);
            Brush text = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            for (int number = 0; number < 9; number++)
            {
                double barHeight = Math.Min(counts[number], top) * unit;
                Rectangle bar = new Rectangle();
                bar.Width = slot * 0.6;
                bar.Height = barHeight;
                bar.Fill = bars;
                bar.Stroke = text;
                bar.StrokeThickness = scale;
                Canvas.SetLeft(bar, number * slot + slot * 0.2);
                Canvas.SetTop(bar, floor - barHeight);
                canvas.Children.Add(bar);
                AddLabel(canvas, (number + 1).ToString(), number * slot, floor, slot, fontSize, text);
                AddLabel(canvas, counts[number].ToString(), number * slot, floor - barHeight - 1.5 * fontSize, slot, fontSize, text);
            }
            Line axis = new Line();
            axis.X2 = width;
            axis.Y1 = floor;
            axis.Y2 = floor;
            axis.Stroke = text;
            axis.StrokeThickness = scale;
            canvas.Children.Add(axis);
            Content = canvas;
        }

        private static void AddLabel(Canvas canvas, string value, double left, double top, double width, int fontSize, Brush brush)
        {
            TextBlock label = new TextBlock();
            label.Text = value;
            label.Width = width;
            label.FontSize = fontSize;
            label.TextAlignment = TextAlignment.Center;
            label.Foreground = brush;
            Canvas.SetLeft(label, left);
            Canvas.SetTop(label, top);
            canvas.Children.Add(label);
        }
    }
}
