/*
 * Draws a chart on ChartCanvas from the layout rows stored for a chart style in the ChartDesign
 * table, scaling each row's stored coordinates to the requested width and height. The rows come
 * back in ObjectSeq order. The first row supplies the stored chart size that both scale ratios are
 * based on. Each row then becomes a line, rectangle, ellipse, Bezier path or canvas background
 * image, or is handed to RenderChart. After every row is handled, the DrawChart overload taking
 * maxSize and the first row's PopulationName runs once, so it sees the canvas with all layout
 * objects already on it.
 */
namespace SolvoTix
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Printing;
    using System.Windows;
    using System.Windows.Annotations;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Imaging;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shapes;
    using LeoCalc;

    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// w and h are the target size in canvas units; maxSize is not used for drawing here and is
        /// only passed on to RenderChart and to the closing DrawChart overload.
        /// </summary>
        private void DrawChart(string chartStyle, double w, double h, double maxSize)
        {
            // These three fields are set before the query, so they change even when the style has
            // no rows and nothing else on the canvas is touched.
            this.chartStyleName = chartStyle;
            this.targetWidth = w;
            this.targetHeight = h;
            // Single quotes in the style are doubled so the text stays inside the SQL literal; a
            // null style becomes an empty pattern. Because the match uses LIKE, any % or _ in
            // chartStyle acts as a wildcard. Only rows with DefaultFlag=1 are read, and ordering
            // by ObjectSeq fixes both the drawing order and which row counts as first.
            string sql = "Select * from ChartDesign where chartStyle like '" + (chartStyle ?? string.Empty).Replace("'", "''") +
                         "' and DefaultFlag=1 order by ObjectSeq";
            // If no row matches, the method does nothing more: the canvas keeps its old children
            // and background, and the closing overload is not called.
            DataTable dtLayout = DBModule.GetDataTable(sql, "ChartMaster", false);
            // Both ratios start at 1, but they are only used inside the row branch below, where
            // they are always recomputed first.
            double settingWRatio = 1;
            double settingHRatio = 1;
            if (dtLayout.Rows.Count > 0)
            {
                // Only row 0 supplies ChartX, ChartY, ChartW and ChartH; the same columns on later
                // rows are ignored.
                this.ChartLeft = Convert.ToDouble(dtLayout.Rows[0]["ChartX"]);
                this.ChartTop = Convert.ToDouble(dtLayout.Rows[0]["ChartY"]);
                // The stored chart height goes into ScaleBase and acts as the source height for
                // the vertical ratio.
                this.sourceWidth = Convert.ToDouble(dtLayout.Rows[0]["ChartW"]);
                this.ScaleBase = Convert.ToDouble(dtLayout.Rows[0]["ChartH"]);
                // Each ratio maps stored units to target units. For example, target width 800 over
                // a ChartW of 400 gives 2, so a stored span of 50 becomes 100. These are double
                // divisions, so a ChartW or ChartH of 0 gives an infinite or NaN ratio instead of
                // an exception.
                settingWRatio = this.targetWidth / this.sourceWidth;
                settingHRatio = this.targetHeight / this.ScaleBase;
                // Clear removes only the child shapes. A background image set by an earlier call
                // stays in place unless a row below replaces it.
                this.ChartCanvas.Children.Clear();
                // These locals are reassigned at the start of every iteration, so no value carries
                // over from the previous row.
                double X1 = 0;
                double X2 = 0;
                double Y1 = 0;
                double Y2 = 0;
                double W = 0;
                double H = 0;
                // Children are added in row order, so a row with a higher ObjectSeq is drawn on
                // top of earlier ones, and a white-filled shape hides whatever lies under it.
                for (int i = 0; i < dtLayout.Rows.Count; i++)
                {
                    // BaseX and BaseY offset the stored point before scaling. For example, with
                    // X1=10, BaseX=5 and a ratio of 2, the canvas X1 is (10+5)*2=30.
                    X1 = (Convert.ToDouble(dtLayout.Rows[i]["X1"]) + this.BaseX) * settingWRatio;
                    X2 = (Convert.ToDouble(dtLayout.Rows[i]["X2"]) + this.BaseX) * settingWRatio;
                    Y1 = (Convert.ToDouble(dtLayout.Rows[i]["Y1"]) + this.BaseY) * settingHRatio;
                    Y2 = (Convert.ToDouble(dtLayout.Rows[i]["Y2"]) + this.BaseY) * settingHRatio;
                    W = Math.Abs(Convert.ToDouble(dtLayout.Rows[i]["X2"]) - Convert.ToDouble(dtLayout.Rows[i]["X1"])) *
                        settingWRatio;
                    H = Math.Abs(Convert.ToDouble(dtLayout.Rows[i]["Y2"]) - Convert.ToDouble(dtLayout.Rows[i]["Y1"])) *
                        settingHRatio;
                    // ObjectName matching is exact and case-sensitive. An unmatched name is not
                    // dropped: it falls through to RenderChart at the end.
                    if (dtLayout.Rows[i]["ObjectName"].ToString() == "line")
                    {
                        // For shapes, the Polygon column holds a rotation angle in degrees. The
                        // line's end points are canvas coordinates directly, so it needs no
                        // Canvas.SetLeft or SetTop. The child name is ObjectName joined to
                        // ObjectSeq, for example "line" and 3 give "line3".
                        this.lineShape = new Line
                                        {
                                            Name = dtLayout.Rows[i]["ObjectName"].ToString() +
                                                   dtLayout.Rows[i]["ObjectSeq"],
                                            LayoutTransform =
                                                new RotateTransform(
                                                    Convert.ToDouble(dtLayout.Rows[i]["Polygon"])),
                                            Stroke =
                                                this.GetChartBrush(dtLayout.Rows[i]["LineColor"].ToString()),
                                            StrokeThickness =
                                                Convert.ToDouble(dtLayout.Rows[i]["LineWidth"].ToString()),
                                            StrokeDashArray =
                                                AppSettings.GetDashPattern(dtLayout.Rows[i]["LineStyle"].ToString()),
                                            X1 = X1,
                                            Y1 = Y1,
                                            X2 = X2,
                                            Y2 = Y2
                                        };
                        // The lineShape field, like the other shape fields, is overwritten on
                        // every matching row and afterwards refers only to the last shape of that
                        // kind.
                        this.ChartCanvas.Children.Add(this.lineShape);
                    }
                    else if (dtLayout.Rows[i]["ObjectName"].ToString() == "Rect")
                    {
                        // The Rect branch draws an outline only, because no Fill is set; its
                        // stroke settings are built the same way as the line's.
                        this.rectangleShape = new Rectangle
                                             {
                                                 Name = dtLayout.Rows[i]["ObjectName"].ToString() +
                                                        dtLayout.Rows[i]["ObjectSeq"],
                                                 LayoutTransform =
                                                     new RotateTransform(
                                                         Convert.ToDouble(dtLayout.Rows[i]["Polygon"])),
                                                 Stroke =
                                                     this.GetChartBrush(dtLayout.Rows[i]["LineColor"].ToString()),
                                                 StrokeThickness =
                                                     Convert.ToDouble(
                                                         dtLayout.Rows[i]["LineWidth"].ToString()),
                                                 StrokeDashArray =
                                                     AppSettings.GetDashPattern(dtLayout.Rows[i]["LineStyle"].ToString())
                                             };

                        // The left and top edges take the smaller of the two coordinates, so a
                        // rectangle whose points were stored in any corner order still covers the
                        // same area. When the two values are equal, the else branch gives the same
                        // result.
                        if (X1 < X2)
                        {
                            Canvas.SetLeft(this.rectangleShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(this.rectangleShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(this.rectangleShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(this.rectangleShape, Y2);
                        }
                        // Width and height come from the absolute spans computed above, not from
                        // the normalized edges, so they stay positive.
                        this.rectangleShape.Width = W;
                        this.rectangleShape.Height = H;
                        this.ChartCanvas.Children.Add(this.rectangleShape);
                    }
                    else if (dtLayout.Rows[i]["ObjectName"].ToString() == "FRect")
                    {
                        // FRect differs from Rect only in its solid white fill, which covers
                        // anything drawn by earlier rows beneath it.
                        this.rectangleShape = new Rectangle
                                             {
                                                 Name = dtLayout.Rows[i]["ObjectName"].ToString() +
                                                        dtLayout.Rows[i]["ObjectSeq"],
                                                 Fill = new SolidColorBrush(Colors.White),
                                                 LayoutTransform =
                                                     new RotateTransform(
                                                         Convert.ToDouble(dtLayout.Rows[i]["Polygon"])),
                                                 Stroke =
                                                     this.GetChartBrush(dtLayout.Rows[i]["LineColor"].ToString()),
                                                 StrokeThickness =
                                                     Convert.ToDouble(
                                                         dtLayout.Rows[i]["LineWidth"].ToString()),
                                                 StrokeDashArray =
                                                     AppSettings.GetDashPattern(dtLayout.Rows[i]["LineStyle"].ToString())
                                             };

                        if (X1 < X2)
                        {
                            Canvas.SetLeft(this.rectangleShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(this.rectangleShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(this.rectangleShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(this.rectangleShape, Y2);
                        }
                        this.rectangleShape.Width = W;
                        this.rectangleShape.Height = H;
                        this.ChartCanvas.Children.Add(this.rectangleShape);
                    }
                    else if (dtLayout.Rows[i]["ObjectName"].ToString() == "Circle")
                    {
                        // Circle is drawn as an outline.
                        this.ellipseShape = new Ellipse
                                           {
                                               Name = dtLayout.Rows[i]["ObjectName"].ToString() +
                                                      dtLayout.Rows[i]["ObjectSeq"],
                                               LayoutTransform =
                                                   new RotateTransform(
                                                       Convert.ToDouble(dtLayout.Rows[i]["Polygon"])),
                                               Stroke =
                                                   this.GetChartBrush(dtLayout.Rows[i]["LineColor"].ToString()),
                                               StrokeThickness =
                                                   Convert.ToDouble(
                                                       dtLayout.Rows[i]["LineWidth"].ToString()),
                                               StrokeDashArray =
                                                   AppSettings.GetDashPattern(dtLayout.Rows[i]["LineStyle"].ToString())
                                           };

                        if (X1 < X2)
                        {
                            Canvas.SetLeft(this.ellipseShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(this.ellipseShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(this.ellipseShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(this.ellipseShape, Y2);
                        }
                        // Both dimensions use the horizontal span W, so the result is always
                        // round. The vertical span is ignored, and only the top edge comes from Y1
                        // or Y2.
                        this.ellipseShape.Width = W;
                        this.ellipseShape.Height = W;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (dtLayout.Rows[i]["ObjectName"].ToString() == "FCircle")
                    {
                        // FCircle is a Circle with a white fill; it also takes W for both width
                        // and height.
                        this.ellipseShape = new Ellipse
                                           {
                                               Name = dtLayout.Rows[i]["ObjectName"].ToString() +
                                                      dtLayout.Rows[i]["ObjectSeq"],
                                               Fill = new SolidColorBrush(Colors.White),
                                               LayoutTransform =
                                                   new RotateTransform(
                                                       Convert.ToDouble(dtLayout.Rows[i]["Polygon"])),
                                               Stroke =
                                                   this.GetChartBrush(dtLayout.Rows[i]["LineColor"].ToString()),
                                               StrokeThickness =
                                                   Convert.ToDouble(
                                                       dtLayout.Rows[i]["LineWidth"].ToString()),
                                               StrokeDashArray =
                                                   AppSettings.GetDashPattern(dtLayout.Rows[i]["LineStyle"].ToString())
                                           };

                        if (X1 < X2)
                        {
                            Canvas.SetLeft(this.ellipseShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(this.ellipseShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(this.ellipseShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(this.ellipseShape, Y2);
                        }
                        this.ellipseShape.Width = W;
                        this.ellipseShape.Height = W;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (dtLayout.Rows[i]["ObjectName"].ToString() == "Oval")
                    {
                        // Oval uses W and H separately, so unlike Circle it stretches to the full
                        // box between the two stored points.
                        this.ellipseShape = new Ellipse
                                           {
                                               Name = dtLayout.Rows[i]["ObjectName"].ToString() +
                                                      dtLayout.Rows[i]["ObjectSeq"],
                                               LayoutTransform =
                                                   new RotateTransform(
                                                       Convert.ToDouble(dtLayout.Rows[i]["Polygon"])),
                                               Stroke =
                                                   this.GetChartBrush(dtLayout.Rows[i]["LineColor"].ToString()),
                                               StrokeThickness =
                                                   Convert.ToDouble(
                                                       dtLayout.Rows[i]["LineWidth"].ToString()),
                                               StrokeDashArray =
                                                   AppSettings.GetDashPattern(dtLayout.Rows[i]["LineStyle"].ToString())
                                           };

                        if (X1 < X2)
                        {
                            Canvas.SetLeft(this.ellipseShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(this.ellipseShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(this.ellipseShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(this.ellipseShape, Y2);
                        }
                        this.ellipseShape.Width = W;
                        this.ellipseShape.Height = H;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (dtLayout.Rows[i]["ObjectName"].ToString() == "FOval")
                    {
                        // FOval is an Oval with a white fill.
                        this.ellipseShape = new Ellipse
                                           {
                                               Name = dtLayout.Rows[i]["ObjectName"].ToString() +
                                                      dtLayout.Rows[i]["ObjectSeq"],
                                               Fill = new SolidColorBrush(Colors.White),
                                               LayoutTransform =
                                                   new RotateTransform(
                                                       Convert.ToDouble(dtLayout.Rows[i]["Polygon"])),
                                               Stroke =
                                                   this.GetChartBrush(dtLayout.Rows[i]["LineColor"].ToString()),
                                               StrokeThickness =
                                                   Convert.ToDouble(
                                                       dtLayout.Rows[i]["LineWidth"].ToString()),
                                               StrokeDashArray =
                                                   AppSettings.GetDashPattern(dtLayout.Rows[i]["LineStyle"].ToString())
                                           };

                        if (X1 < X2)
                        {
                            Canvas.SetLeft(this.ellipseShape, X1);
                        }
                        else
                        {
                            Canvas.SetLeft(this.ellipseShape, X2);
                        }
                        if (Y1 < Y2)
                        {
                            Canvas.SetTop(this.ellipseShape, Y1);
                        }
                        else
                        {
                            Canvas.SetTop(this.ellipseShape, Y2);
                        }
                        this.ellipseShape.Width = W;
                        this.ellipseShape.Height = H;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (dtLayout.Rows[i]["ObjectName"].ToString() == "Poly")
                    {
                        // For Poly rows, the Polygon column is not an angle. It holds four
                        // comma-separated numbers, read as control X1, control Y1, control X2,
                        // control Y2. Fewer than four parts makes the index access throw.
                        string[] pol = dtLayout.Rows[i]["Polygon"].ToString().Split(',');
                        // The control points get the same offset-and-scale treatment as the end
                        // points, so the curve keeps its shape when the chart is resized.
                        double controlX1 = (Convert.ToDouble(pol[0]) + this.BaseX) * settingWRatio;
                        double controlX2 = (Convert.ToDouble(pol[2]) + this.BaseX) * settingWRatio;
                        double controlY1 = (Convert.ToDouble(pol[1]) + this.BaseY) * settingHRatio;
                        double controlY2 = (Convert.ToDouble(pol[3]) + this.BaseY) * settingHRatio;
                        // The path takes no LayoutTransform, so Poly rows are never rotated, and
                        // no Canvas.SetLeft is needed because the geometry already uses canvas
                        // coordinates.
                        this.pathShape = new System.Windows.Shapes.Path
                                            {
                                                Name = dtLayout.Rows[i]["ObjectName"].ToString() +
                                                       dtLayout.Rows[i]["ObjectSeq"]
                                            };
                        // The figure is a single cubic Bezier from (X1,Y1) to (X2,Y2), bent toward
                        // the two control points.
                        var myPathFigure = new PathFigure { StartPoint = new Point(X1, Y1) };
                        var bez = new BezierSegment
                                      {
                                          Point1 = new Point(controlX1, controlY1),
                                          Point2 = new Point(controlX2, controlY2),
                                          Point3 = new Point(X2, Y2)
                                      };
                        myPathFigure.Segments.Add(bez);
                        var myPathGeometry = new PathGeometry();
                        myPathGeometry.Figures.Add(myPathFigure);
                        // The stroke settings are assigned after construction but use the same
                        // columns and helpers as the other shapes.
                        this.pathShape.Stroke = this.GetChartBrush(dtLayout.Rows[i]["LineColor"].ToString());
                        this.pathShape.StrokeThickness = Convert.ToDouble(dtLayout.Rows[i]["LineWidth"].ToString());
                        this.pathShape.StrokeDashArray =
                            AppSettings.GetDashPattern(dtLayout.Rows[i]["LineStyle"].ToString());
                        this.pathShape.Data = myPathGeometry;
                        this.ChartCanvas.Children.Add(this.pathShape);
                    }
                    else if (dtLayout.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        // Image rows are matched by their "Img-" prefix, not by an exact name. The
                        // URI is imageBasePath with ImgName appended directly, with no separator
                        // added between them.
                        var myImageBrush = new ImageBrush
                                               {
                                                   ImageSource =
                                                       new BitmapImage(
                                                           new Uri(this.imageBasePath +
                                                                   dtLayout.Rows[i]["ImgName"].ToString()))
                                               };
                        // The image becomes the canvas background instead of a child, so it sits
                        // behind every shape regardless of its ObjectSeq. If several image rows
                        // exist, the last one processed wins.
                        this.ChartCanvas.Background = myImageBrush;
                    }
                    else
                    {
                        // Any other object name is passed on with its already scaled position and
                        // size, together with the style and maxSize.
                        this.RenderChart(dtLayout.Rows[i]["ObjectName"].ToString(), chartStyle, X1, Y1, W, H, maxSize);
                    }
                }
                // This runs once, after the loop, and only when the style has rows. The population
                // name always comes from the first row, whatever later rows hold.
                this.DrawChart(maxSize, dtLayout.Rows[0]["PopulationName"].ToString());
            }
        }
    }
}
