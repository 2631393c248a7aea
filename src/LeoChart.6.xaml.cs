/*
 * Builds one chart from rows of the ChartDesign table that match a design name and chart style,
 * read in ObjectSeq order. The drawing coordinates in each row are scaled from the stored ChartW
 * and ChartH to the requested width and height, and each row becomes a WPF shape on a new Canvas
 * placed at left and top. After that panel is added to ChartCanvas, DrawChart receives the same
 * scale factors, the first row's PopulationName and the original placement values.
 * EscapeSqlLiteral prepares both names before they are placed in the query text.
 */
#pragma warning disable 1591

namespace SolvoTix {
    
    
    /// <summary>
    /// LeoChart
    /// </summary>
    public sealed partial class LeoChart : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// Draws one chart design inside a fresh Canvas. The fields lineShape, rectangleShape,
        /// ellipseShape and pathShape are overwritten on every matching row, so after the loop each
        /// one holds the last shape of its kind. Each row is first scaled, then dispatched on its
        /// ObjectName.
        /// </summary>
        private void RenderChart(string designName, string chartStyle, double left, double top, double width, double height, double chartValue) {
            System.Windows.Controls.Canvas chartPanel = new System.Windows.Controls.Canvas();
            // Both names go through EscapeSqlLiteral before being concatenated. Because the
            // comparison uses LIKE, any % or _ inside a name acts as a SQL wildcard, so the query
            // can match more than one design.
            string query = "Select * from ChartDesign where DesignName like '" + EscapeSqlLiteral(designName) + "' and ChartStyle like '" + EscapeSqlLiteral(chartStyle) + "' order by ObjectSeq";
            System.Data.DataTable design;
            double scaleX;
            double scaleY;
            design = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);

            // These scale defaults only matter when no rows come back. In that case none of the
            // scale-dependent code runs and DrawChart is skipped.
            scaleX = 1;
            scaleY = 1;
            if (design.Rows.Count > 0) {
                // Each scale is the requested size divided by the design's own size, taken from
                // the first row only. Example: ChartW 200 and width 400 give scaleX 2. A stored
                // size of 0 yields an infinite or NaN scale, and a negative width yields a
                // negative scale.
                scaleX = width / System.Convert.ToDouble(design.Rows[0]["ChartW"]);
                scaleY = height / System.Convert.ToDouble(design.Rows[0]["ChartH"]);
                // Abs keeps the panel size non-negative, since WPF rejects a negative Width or
                // Height when the requested size is negative.
                chartPanel.Width = System.Math.Abs( width);
                chartPanel.Height = System.Math.Abs( height);
                System.Windows.Controls.Canvas.SetTop(chartPanel, top);
                System.Windows.Controls.Canvas.SetLeft(chartPanel, left);
                double x1 = 0;
                double x2 = 0;
                double y1 = 0;
                double y2 = 0;
                for(int i = 0; i < design.Rows.Count; i++) {
                    // Stored coordinates are converted to integers before scaling, so any
                    // fractional value is rounded first. Example: X1 50 with scaleX 2 gives 100.
                    x1 = System.Convert.ToInt32(design.Rows[i]["X1"]) * scaleX;
                    x2 = System.Convert.ToInt32(design.Rows[i]["X2"]) * scaleX;
                    y1 = System.Convert.ToInt32(design.Rows[i]["Y1"]) * scaleY;
                    y2 = System.Convert.ToInt32(design.Rows[i]["Y2"]) * scaleY;
                    // ObjectName is matched by exact, case-sensitive text. A row whose name
                    // matches no branch adds nothing to the panel.
                    if (design.Rows[i]["ObjectName"].ToString() == "line") {

                        lineShape = new System.Windows.Shapes.Line();
                        // The element name joins the object kind and its sequence number, for
                        // example "line3".
                        lineShape.Name = design.Rows[i]["ObjectName"].ToString() + design.Rows[i]["ObjectSeq"].ToString();
                        // For every shape except "Poly", the Polygon column is read as a single
                        // rotation angle in degrees. As a LayoutTransform, the rotation is applied
                        // before layout, so the rotated bounds take part in arranging the shape.
                        lineShape.LayoutTransform = new System.Windows.Media.RotateTransform( System.Convert.ToDouble(design.Rows[i]["Polygon"]));
                        lineShape.Stroke = GetChartBrush(design.Rows[i]["LineColor"].ToString());
                        lineShape.StrokeThickness = System.Convert.ToDouble(design.Rows[i]["LineWidth"].ToString());
                        lineShape.StrokeDashArray = AppSettings.GetDashPattern(design.Rows[i]["LineStyle"].ToString()); 
                        // Line endpoints are used exactly as stored, so the direction of the line
                        // is kept and no min/abs normalisation is needed.
                        lineShape.X1 = x1;
                        lineShape.Y1 = y1;
                        lineShape.X2 = x2;
                        lineShape.Y2 = y2;
                        chartPanel.Children.Add(lineShape);
                        
                    } else if (design.Rows[i]["ObjectName"].ToString() == "Rect") {
                        
                        rectangleShape = new System.Windows.Shapes.Rectangle();
                        rectangleShape.Name = design.Rows[i]["ObjectName"].ToString() + design.Rows[i]["ObjectSeq"].ToString();
                        // A rectangle's position is the smaller coordinate of each pair, and its
                        // size is the absolute difference, so rows drawn in any direction produce
                        // the same box. Example: x1 120 and x2 40 give Left 40 and Width 80.
                        if (x1 < x2) {
                            System.Windows.Controls.Canvas.SetLeft(rectangleShape, x1);
                        } else {
                            System.Windows.Controls.Canvas.SetLeft(rectangleShape, x2);
                        }
                        if (y1 < y2) {
                            System.Windows.Controls.Canvas.SetTop(rectangleShape, y1);
                        } else {
                            System.Windows.Controls.Canvas.SetTop(rectangleShape, y2);
                        }
                        // The rotation is set after the position because it does not change the
                        // Canvas.Left and Canvas.Top already assigned.
                        rectangleShape.LayoutTransform = new System.Windows.Media.RotateTransform( System.Convert.ToDouble(design.Rows[i]["Polygon"]));
                        rectangleShape.Stroke = GetChartBrush(design.Rows[i]["LineColor"].ToString());
                        rectangleShape.StrokeThickness = System.Convert.ToDouble(design.Rows[i]["LineWidth"].ToString());
                        rectangleShape.StrokeDashArray = AppSettings.GetDashPattern(design.Rows[i]["LineStyle"].ToString());
                        rectangleShape.Width = System.Math.Abs(x2 - x1);
                        rectangleShape.Height = System.Math.Abs(y2 - y1);
                        chartPanel.Children.Add(rectangleShape);
                        
                    } else if (design.Rows[i]["ObjectName"].ToString() == "FRect") {
                        
                        // FRect is handled the same way as Rect but with a solid white fill, so it
                        // hides anything drawn beneath it earlier in ObjectSeq order.
                        rectangleShape = new System.Windows.Shapes.Rectangle();
                        rectangleShape.Name = design.Rows[i]["ObjectName"].ToString() + design.Rows[i]["ObjectSeq"].ToString();
                        rectangleShape.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                        if (x1 < x2) {
                            System.Windows.Controls.Canvas.SetLeft(rectangleShape, x1);
                        } else {
                            System.Windows.Controls.Canvas.SetLeft(rectangleShape, x2);
                        }
                        if (y1 < y2) {
                            System.Windows.Controls.Canvas.SetTop(rectangleShape, y1);
                        } else {
                            System.Windows.Controls.Canvas.SetTop(rectangleShape, y2);
                        }
                        rectangleShape.LayoutTransform = new System.Windows.Media.RotateTransform( System.Convert.ToDouble(design.Rows[i]["Polygon"]));
                        rectangleShape.Stroke = GetChartBrush(design.Rows[i]["LineColor"].ToString());
                        rectangleShape.StrokeThickness = System.Convert.ToDouble(design.Rows[i]["LineWidth"].ToString());
                        rectangleShape.StrokeDashArray = AppSettings.GetDashPattern(design.Rows[i]["LineStyle"].ToString());
                        rectangleShape.Width = System.Math.Abs(x2 - x1);
                        rectangleShape.Height = System.Math.Abs(y2 - y1);
                        chartPanel.Children.Add(rectangleShape);
                        
                    } else if (design.Rows[i]["ObjectName"].ToString() == "Circle") {
                        
                        // Circle takes its top-left corner from the smaller coordinates, as Rect
                        // does.
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = design.Rows[i]["ObjectName"].ToString() + design.Rows[i]["ObjectSeq"].ToString();
                        if(x1 < x2) {
                            System.Windows.Controls.Canvas.SetLeft(ellipseShape, x1);
                        } else {
                            System.Windows.Controls.Canvas.SetLeft(ellipseShape, x2);
                        }
                        if(y1 < y2) {
                            System.Windows.Controls.Canvas.SetTop(ellipseShape, y1);
                        } else {
                            System.Windows.Controls.Canvas.SetTop(ellipseShape, y2);
                        }
                        ellipseShape.LayoutTransform = new System.Windows.Media.RotateTransform( System.Convert.ToDouble(design.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetChartBrush(design.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = System.Convert.ToDouble(design.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(design.Rows[i]["LineStyle"].ToString());
                        // Both the width and the height come from the horizontal extent, so a
                        // Circle is always round. Example: x1 10, x2 50, y1 0 and y2 100 give a 40
                        // by 40 circle at (10, 0).
                        ellipseShape.Width = System.Math.Abs( x2 - x1);
                        ellipseShape.Height = System.Math.Abs(x2 - x1);
                        chartPanel.Children.Add(ellipseShape); 
                        
                    } else if (design.Rows[i]["ObjectName"].ToString() == "FCircle") {
                        
                        // FCircle is Circle with a solid white fill. Its diameter is again taken
                        // from the x extent only.
                        ellipseShape =new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = design.Rows[i]["ObjectName"].ToString() + design.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                        if (x1 < x2) {
                            System.Windows.Controls.Canvas.SetLeft(ellipseShape, x1);
                        } else {
                            System.Windows.Controls.Canvas.SetLeft(ellipseShape, x2);
                        }
                        if (y1 < y2) {
                            System.Windows.Controls.Canvas.SetTop(ellipseShape, y1);
                        } else {
                            System.Windows.Controls.Canvas.SetTop(ellipseShape, y2);
                        }
                        ellipseShape.LayoutTransform = new System.Windows.Media.RotateTransform( System.Convert.ToDouble(design.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetChartBrush(design.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness =System.Convert.ToDouble(design.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(design.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = System.Math.Abs( x2 - x1);
                        ellipseShape.Height = System.Math.Abs( x2 - x1);
                        chartPanel.Children.Add(ellipseShape);
                        
                    } else if (design.Rows[i]["ObjectName"].ToString() == "Oval") {
                        
                        // Oval uses both extents independently, so it can be any ellipse that fits
                        // the normalised box.
                        ellipseShape  = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = design.Rows[i]["ObjectName"].ToString() + design.Rows[i]["ObjectSeq"].ToString();
                        if (x1 < x2) {
                            System.Windows.Controls.Canvas.SetLeft(ellipseShape, x1);
                        } else {
                            System.Windows.Controls.Canvas.SetLeft(ellipseShape, x2);
                        }
                        if (y1 < y2) {
                            System.Windows.Controls.Canvas.SetTop(ellipseShape, y1);
                        } else {
                            System.Windows.Controls.Canvas.SetTop(ellipseShape, y2);
                        }
                        ellipseShape.LayoutTransform = new System.Windows.Media.RotateTransform( System.Convert.ToDouble(design.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetChartBrush(design.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = System.Convert.ToDouble(design.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(design.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = System.Math.Abs(x2 - x1);
                        ellipseShape.Height = System.Math.Abs(y2 - y1);
                        chartPanel.Children.Add(ellipseShape);
                        
                    } else if (design.Rows[i]["ObjectName"].ToString() == "FOval") {
                        
                        // FOval is Oval with a solid white fill.
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = design.Rows[i]["ObjectName"].ToString() + design.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                        if (x1 < x2) {
                            System.Windows.Controls.Canvas.SetLeft(ellipseShape, x1);
                        } else {
                            System.Windows.Controls.Canvas.SetLeft(ellipseShape, x2);
                        }
                        if (y1 < y2) {
                            System.Windows.Controls.Canvas.SetTop(ellipseShape, y1);
                        } else {
                            System.Windows.Controls.Canvas.SetTop(ellipseShape, y2);
                        }
                        ellipseShape.LayoutTransform = new System.Windows.Media.RotateTransform( System.Convert.ToDouble(design.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetChartBrush(design.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = System.Convert.ToDouble(design.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppSettings.GetDashPattern(design.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = System.Math.Abs(x2 - x1);
                        ellipseShape.Height = System.Math.Abs(y2 - y1);
                        chartPanel.Children.Add(ellipseShape);
                        
                    } else if (design.Rows[i]["ObjectName"].ToString() == "Poly") {
                        
                        // For "Poly" rows, Polygon holds at least four comma-separated numbers:
                        // the first control point's x and y, then the second control point's x and
                        // y. Fewer than four values raise an index error, and non-numeric text
                        // raises a format error from Convert.
                        string polygonText = design.Rows[i]["Polygon"].ToString();
                        string[] controlValues = polygonText.Split(',');
                        // Control points are scaled by the same factors as the endpoints so the
                        // curve keeps its shape at any chart size.
                        double controlX1 = System.Convert.ToDouble(controlValues[0]) * scaleX;
                        double controlX2 = System.Convert.ToDouble(controlValues[2]) * scaleX;
                        double controlY1 = System.Convert.ToDouble(controlValues[1]) * scaleY;
                        double controlY2 = System.Convert.ToDouble(controlValues[3]) * scaleY;
                        pathShape = new System.Windows.Shapes.Path();
                        pathShape.Name = design.Rows[i]["ObjectName"].ToString() + design.Rows[i]["ObjectSeq"].ToString();
                        System.Windows.Media.PathFigure figure = new System.Windows.Media.PathFigure();
                        figure.StartPoint = new System.Windows.Point(System.Convert.ToDouble(x1), System.Convert.ToDouble(y1));
                        // This builds a single cubic Bezier from (x1, y1) to (x2, y2), bent by the
                        // two control points.
                        System.Windows.Media.BezierSegment bezier = new System.Windows.Media.BezierSegment();
                        bezier.Point1 = new System.Windows.Point(controlX1, controlY1);
                        bezier.Point2 = new System.Windows.Point(controlX2, controlY2);
                        bezier.Point3 = new System.Windows.Point(System.Convert.ToDouble(x2), System.Convert.ToDouble(y2));
                        figure.Segments.Add(bezier);

                        System.Windows.Media.PathGeometry geometry = new System.Windows.Media.PathGeometry();
                        geometry.Figures.Add(figure);
                        pathShape.Stroke = GetChartBrush(design.Rows[i]["LineColor"].ToString());
                        pathShape.StrokeThickness = System.Convert.ToDouble(design.Rows[i]["LineWidth"].ToString());
                        pathShape.StrokeDashArray = AppSettings.GetDashPattern(design.Rows[i]["LineStyle"].ToString());
                        // The path gets no Canvas position and no rotation. Its geometry
                        // coordinates are already relative to the panel's top-left corner.
                        pathShape.Data = geometry;
                        chartPanel.Children.Add(pathShape);
                    } else if (design.Rows[i]["ObjectName"].ToString().StartsWith("Img-")) {
                        System.Windows.Media.ImageBrush background = new System.Windows.Media.ImageBrush();
                        // imageBasePath plus ImgName must form an absolute URI, because this Uri
                        // constructor throws on relative text. The ImageBrush stretches the image
                        // to fill the panel by default.
                        background.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(imageBasePath + design.Rows[i]["ImgName"].ToString()));
                        chartPanel.Background = background;
                    }
                }
            }
            // The panel is added whether or not any rows matched. An empty result leaves an
            // unsized, empty Canvas in ChartCanvas.
            ChartCanvas.Children.Add(chartPanel);
            if (design.Rows.Count > 0) {
                // DrawChart runs only after the design panel is in ChartCanvas. It is given the
                // same scale factors and the first row's PopulationName, together with the
                // original placement values.
                DrawChart(scaleX, scaleY, design.Rows[0]["PopulationName"].ToString(), left, top, width, height, chartValue);
            }
        }

        /// <summary>
        /// Doubles every single quote so that a quote inside a name stays inside the SQL string
        /// literal. Example: O'Neil becomes O''Neil. A null input stays null, and concatenation
        /// then inserts nothing between the quotes.
        /// </summary>
        private static string EscapeSqlLiteral(string value) {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

#pragma warning restore 1591
