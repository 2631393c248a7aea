/*
 * Builds one chart as a child Canvas of ChartCanvas from shape rows stored in the ChartDesign
 * table, scaling design coordinates to a requested size. DrawChart queries the rows for a design
 * name and style, ordered by ObjectSeq. It derives scale factors from the first row's ChartW and
 * ChartH, then turns each row into a Line, Rectangle, Ellipse, Bezier Path or background image.
 * The members lineShape, rectangleShape, ellipseShape and pathShape are reassigned for each
 * matching row, so after a call they refer to the last shape of each kind. Once the canvas is
 * added, DrawPopulation is handed the same scale factors.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Data;
using System.Printing;
using System.Windows.Xps.Packaging;

namespace SolvoTix
{ 
    /// <summary>
    /// LeoChart.xaml에 대한 상호 작용 논리
    /// </summary>
    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// Left and Top place the new canvas inside ChartCanvas, and W and H are the target size in
        /// its units. The n argument is used only by being passed through to DrawPopulation.
        /// </summary>
        private void DrawChart(byte n, string myDesign, string Style, double Left, double Top, double W, double H, double FnSize)
        {
            Canvas cas = new Canvas();

            // Quotes in the design name and style are doubled so they stay inside the SQL
            // literals, and a null argument becomes an empty pattern. Because the query uses like,
            // % and _ in either argument act as wildcards. Sorting by ObjectSeq sets the drawing
            // order: later rows are added later and paint on top of earlier ones.
            string strSQL = "Select * from ChartDesign where DesignName like '" + (myDesign ?? "").Replace("'", "''") + "' and ChartStyle like '" + (Style ?? "").Replace("'", "''") + "' order by ObjectSeq";
            DataTable tb1 = LeoCalc.DBModule.GetDataTable(strSQL, "ChartMaster", false);

            // SW and SH map design units to target units. For example, ChartW 400 with W 200 gives
            // SW 0.5.
            double SW = 1, SH = 1;
            if (tb1.Rows.Count > 0)
            {
                SW = W / Convert.ToDouble(tb1.Rows[0]["ChartW"]);
                SH = H / Convert.ToDouble(tb1.Rows[0]["ChartH"]);
                // Canvas sizes must not be negative, so the absolute value is used. A negative W
                // or H still leaves SW or SH negative, which mirrors every shape coordinate.
                cas.Width = Math.Abs(W);
                cas.Height =  Math.Abs(H);
                Canvas.SetTop(cas, Top);
                Canvas.SetLeft(cas, Left);

                double x1, x2, y1, y2;
                x1 = 0; y1 = 0; x2 = 0; y2 = 0;

                for (int i = 0; i < tb1.Rows.Count; i++)
                {
                    // Stored coordinates are converted to Int32 before scaling, so fractional
                    // values are rounded first. For example, X1 = 120 with SW = 0.5 gives x1 = 60.
                    x1 = Convert.ToInt32(tb1.Rows[i]["X1"]) * SW;
                    x2 = Convert.ToInt32(tb1.Rows[i]["X2"]) * SW;
                    y1 = Convert.ToInt32(tb1.Rows[i]["Y1"]) * SH;
                    y2 = Convert.ToInt32(tb1.Rows[i]["Y2"]) * SH;

                    // ObjectName is matched exactly and case-sensitively. Any row whose name
                    // matches no branch draws nothing.
                    if (tb1.Rows[i]["ObjectName"].ToString() == "line")
                    {
                        lineShape = new Line();
                        // Each shape's Name is ObjectName followed by ObjectSeq, such as line3.
                        lineShape.Name = tb1.Rows[i]["ObjectName"].ToString() + tb1.Rows[i]["ObjectSeq"].ToString() ;
                        // For every shape except Poly, the Polygon column is read as a rotation
                        // angle in degrees.
                        lineShape.LayoutTransform = new RotateTransform(Convert.ToDouble(tb1.Rows[i]["Polygon"]));        //<++회전
                        lineShape.Stroke = new SolidColorBrush(Colors.Black);
                        lineShape.StrokeThickness = Convert.ToDouble(tb1.Rows[i]["LineWidth"].ToString());      //<-- 선굵기
                        lineShape.StrokeDashArray = AppSettings.GetDashPattern(tb1.Rows[i]["LineStyle"].ToString());        //<--선모양

                        // A line is not positioned with SetLeft or SetTop, so its endpoints are
                        // measured from the inner canvas origin.
                        lineShape.X1 = x1; lineShape.Y1 = y1; lineShape.X2 = x2; lineShape.Y2 = y2;                            //<--- 선위치
                        cas.Children.Add(lineShape);
                    }
                    else if (tb1.Rows[i]["ObjectName"].ToString() == "Rect")
                    {
                        rectangleShape = new Rectangle();
                        rectangleShape.Name = tb1.Rows[i]["ObjectName"].ToString() + tb1.Rows[i]["ObjectSeq"].ToString() ;
                        // The smaller coordinate becomes the top-left corner and the width comes
                        // from the absolute difference, so reversed corners draw the same box. For
                        // example, x1 = 80 and x2 = 20 give Left 20 and Width 60.
                        if (x1 < x2) Canvas.SetLeft(rectangleShape, x1); else Canvas.SetLeft(rectangleShape, x2);
                        if (y1 < y2) Canvas.SetTop(rectangleShape, y1); else Canvas.SetTop(rectangleShape, y2);

                        rectangleShape.LayoutTransform = new RotateTransform(Convert.ToDouble(tb1.Rows[i]["Polygon"]));        //<-- 회전
                        rectangleShape.Stroke = new SolidColorBrush(Colors.Black);
                        rectangleShape.StrokeThickness = Convert.ToDouble(tb1.Rows[i]["LineWidth"].ToString());                  //<- 선 두께
                        rectangleShape.StrokeDashArray = AppSettings.GetDashPattern(tb1.Rows[i]["LineStyle"].ToString());         //<- 선스타일
                        rectangleShape.Width = Math.Abs(x2 - x1); rectangleShape.Height = Math.Abs(y2 - y1);           // <- 크기
                        cas.Children.Add(rectangleShape);
                    }
                    else if (tb1.Rows[i]["ObjectName"].ToString() == "FRect")
                    {
                        rectangleShape = new Rectangle();
                        rectangleShape.Name = tb1.Rows[i]["ObjectName"].ToString() + tb1.Rows[i]["ObjectSeq"].ToString() ;
                        // FRect matches Rect except for the white fill, which covers anything
                        // drawn beneath it by earlier rows.
                        rectangleShape.Fill = new SolidColorBrush(Colors.White);
                        if (x1 < x2) Canvas.SetLeft(rectangleShape, x1); else Canvas.SetLeft(rectangleShape, x2);
                        if (y1 < y2) Canvas.SetTop(rectangleShape, y1); else Canvas.SetTop(rectangleShape, y2);
                        rectangleShape.LayoutTransform = new RotateTransform(Convert.ToDouble(tb1.Rows[i]["Polygon"]));        //<++회전
                        rectangleShape.Stroke = new SolidColorBrush(Colors.Black);
                        rectangleShape.StrokeThickness = Convert.ToDouble(tb1.Rows[i]["LineWidth"].ToString());      //<-- 선굵기
                        rectangleShape.StrokeDashArray = AppSettings.GetDashPattern(tb1.Rows[i]["LineStyle"].ToString());        //<--선모양

                        rectangleShape.Width = Math.Abs(x2 - x1); rectangleShape.Height = Math.Abs(y2 - y1);           // <-크기
                        cas.Children.Add(rectangleShape);

                    }
                    else if (tb1.Rows[i]["ObjectName"].ToString() == "Circle")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = tb1.Rows[i]["ObjectName"].ToString() + tb1.Rows[i]["ObjectSeq"].ToString() ;
                        if (x1 < x2) Canvas.SetLeft(ellipseShape, x1); else Canvas.SetLeft(ellipseShape, x2);
                        if (y1 < y2) Canvas.SetTop(ellipseShape, y1); else Canvas.SetTop(ellipseShape, y2);
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(tb1.Rows[i]["Polygon"]));        //<++회전
                        ellipseShape.Stroke = new SolidColorBrush(Colors.Black);
                        ellipseShape.StrokeThickness = Convert.ToDouble(tb1.Rows[i]["LineWidth"].ToString());      //<-- 선굵기
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(tb1.Rows[i]["LineStyle"].ToString());        //<--선모양

                        // Both width and height come from the horizontal span, so a Circle is
                        // always round. For example, x1 = 10 and x2 = 50 give a 40 by 40 ellipse,
                        // while Y2 only affects which value is used as Top.
                        ellipseShape.Width = Math.Abs(x2 - x1); ellipseShape.Height = Math.Abs(x2 - x1);              //<-크기
                        cas.Children.Add(ellipseShape);
                    }
                    else if (tb1.Rows[i]["ObjectName"].ToString() == "FCircle")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = tb1.Rows[i]["ObjectName"].ToString() + tb1.Rows[i]["ObjectSeq"].ToString();
                        // FCircle is the Circle branch with a white fill, sized from the
                        // horizontal span in the same way.
                        ellipseShape.Fill= new SolidColorBrush(Colors.White);
                        if (x1 < x2) Canvas.SetLeft(ellipseShape, x1); else Canvas.SetLeft(ellipseShape, x2);
                        if (y1 < y2) Canvas.SetTop(ellipseShape, y1); else Canvas.SetTop(ellipseShape, y2);
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(tb1.Rows[i]["Polygon"]));        
                        ellipseShape.Stroke = new SolidColorBrush(Colors.Black);
                        ellipseShape.StrokeThickness = Convert.ToDouble(tb1.Rows[i]["LineWidth"].ToString());      
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(tb1.Rows[i]["LineStyle"].ToString());        
                        ellipseShape.Width = Math.Abs(x2 - x1); ellipseShape.Height = Math.Abs(x2 - x1);             
                        cas.Children.Add(ellipseShape);
                    }
                    else if (tb1.Rows[i]["ObjectName"].ToString() == "Oval")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = tb1.Rows[i]["ObjectName"].ToString() + tb1.Rows[i]["ObjectSeq"].ToString() ;
                        if (x1 < x2) Canvas.SetLeft(ellipseShape, x1); else Canvas.SetLeft(ellipseShape, x2);
                        if (y1 < y2) Canvas.SetTop(ellipseShape, y1); else Canvas.SetTop(ellipseShape, y2);
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(tb1.Rows[i]["Polygon"]));        //<++회전
                        ellipseShape.Stroke = new SolidColorBrush(Colors.Black);
                        ellipseShape.StrokeThickness = Convert.ToDouble(tb1.Rows[i]["LineWidth"].ToString());      //<-- 선굵기
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(tb1.Rows[i]["LineStyle"].ToString());        //<--선모양

                        // Unlike Circle, Oval uses the horizontal span for its width and the
                        // vertical span for its height.
                        ellipseShape.Width = Math.Abs(x2 - x1); ellipseShape.Height = Math.Abs(y2 - y1);
                        cas.Children.Add(ellipseShape);
                    }
                    else if (tb1.Rows[i]["ObjectName"].ToString() == "FOval")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = tb1.Rows[i]["ObjectName"].ToString() + tb1.Rows[i]["ObjectSeq"].ToString() ;
                        // FOval is the Oval branch with a white fill.
                        ellipseShape.Fill = new SolidColorBrush(Colors.White);
                        if (x1 < x2) Canvas.SetLeft(ellipseShape, x1); else Canvas.SetLeft(ellipseShape, x2);
                        if (y1 < y2) Canvas.SetTop(ellipseShape, y1); else Canvas.SetTop(ellipseShape, y2);
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(tb1.Rows[i]["Polygon"]));        //<++회전
                        ellipseShape.Stroke = new SolidColorBrush(Colors.Black);
                        ellipseShape.StrokeThickness = Convert.ToDouble(tb1.Rows[i]["LineWidth"].ToString());      //<-- 선굵기
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(tb1.Rows[i]["LineStyle"].ToString());        //<--선모양

                        ellipseShape.Width = Math.Abs(x2 - x1); ellipseShape.Height = Math.Abs(y2 - y1);
                        cas.Children.Add(ellipseShape);
                    }
                    else if (tb1.Rows[i]["ObjectName"].ToString() == "Poly")
                    {
                        // For Poly rows, Polygon holds comma-separated numbers instead of an
                        // angle. Entries 0 and 1 are the first control point and entries 2 and 3
                        // the second, each scaled like the corner coordinates. Fewer than four
                        // entries throws IndexOutOfRangeException, and parsing follows the current
                        // culture.
                        string[] pXY = tb1.Rows[i]["Polygon"].ToString().Split(',');

                        double p2X = Convert.ToDouble(pXY[0]) * SW;
                        double p3X = Convert.ToDouble(pXY[2]) * SW;
                        double p2Y = Convert.ToDouble(pXY[1]) * SH;
                        double p3Y = Convert.ToDouble(pXY[3]) * SH;

                        pathShape = new System.Windows.Shapes.Path();
                        pathShape.Name = tb1.Rows[i]["ObjectName"].ToString() + tb1.Rows[i]["ObjectSeq"].ToString() ;
                        PathFigure myPathFigure = new PathFigure();
                        // The curve is a single cubic Bezier from (x1, y1) to (x2, y2), bent by
                        // the two control points. No rotation transform is applied to it.
                        myPathFigure.StartPoint = new Point(Convert.ToDouble(x1), Convert.ToDouble(y1));

                        BezierSegment myBezierSegment = new BezierSegment();
                        myBezierSegment.Point1 = new Point(p2X, p2Y);
                        myBezierSegment.Point2 = new Point(p3X, p3Y);

                        myBezierSegment.Point3 = new Point(Convert.ToDouble(x2), Convert.ToDouble(y2));
                        myPathFigure.Segments.Add(myBezierSegment);

                        PathGeometry myPathGeometry = new PathGeometry();
                        myPathGeometry.Figures.Add(myPathFigure);

                        pathShape.Stroke = new SolidColorBrush(Colors.Black);
                        pathShape.StrokeThickness = Convert.ToDouble(tb1.Rows[i]["LineWidth"].ToString());      //<-- 선굵기
                        pathShape.StrokeDashArray = AppSettings.GetDashPattern(tb1.Rows[i]["LineStyle"].ToString());        //<--선모양

                        pathShape.Data = myPathGeometry;
                        cas.Children.Add(pathShape);
                    }
                    else if (tb1.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        // An Img- row replaces the canvas background instead of adding a child,
                        // and its coordinates are ignored. If several such rows exist, the last
                        // one wins. The path is imageBasePath joined with ImgName and must form an
                        // absolute URI, or the Uri constructor throws.
                        ImageBrush ib = new ImageBrush();
                        ib.ImageSource = new BitmapImage(new Uri(imageBasePath + tb1.Rows[i]["ImgName"].ToString()));
                        cas.Background = ib; 
                    }

                }
            }

            // The canvas is added even when the query returns no rows; in that case it stays empty
            // with no size or position set.
            ChartCanvas.Children.Add(cas);
            // With no rows no population is drawn; with rows present, the population name comes
            // from the first row in ObjectSeq order.
            if (tb1.Rows.Count > 0)
                DrawPopulation(n, SW, SH, tb1.Rows[0]["PopulationName"].ToString(), Left, Top, W, H, FnSize);
        }
}
}
