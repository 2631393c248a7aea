-- Chart designs drawn by LeoChart: the shapes of a design (ChartDesign), the label places of each
-- house by the number of labels in it (ChartPopMaster), and the legend borders (BorderDesign).
-- One design: the north-indian square on a 250 x 250 base.
CREATE TABLE ChartDesign (ChartStyle TEXT, DesignName TEXT, DefaultFlag INTEGER, ObjectSeq INTEGER,
    ChartX REAL, ChartY REAL, ChartW REAL, ChartH REAL, X1 REAL, Y1 REAL, X2 REAL, Y2 REAL,
    ObjectName TEXT, Polygon TEXT, LineColor TEXT, LineWidth REAL, LineStyle TEXT, ImgName TEXT, PopulationName TEXT);
INSERT INTO ChartDesign VALUES ('North', 'North', 1, 1, 0, 0, 250, 250, 0, 0, 250, 250, 'Rect', '0', 'ChartLineColor1', 1, 'Solid', '', 'North');
INSERT INTO ChartDesign VALUES ('North', 'North', 1, 2, 0, 0, 250, 250, 0, 0, 250, 250, 'line', '0', 'ChartLineColor1', 1, 'Solid', '', 'North');
INSERT INTO ChartDesign VALUES ('North', 'North', 1, 3, 0, 0, 250, 250, 250, 0, 0, 250, 'line', '0', 'ChartLineColor1', 1, 'Solid', '', 'North');
INSERT INTO ChartDesign VALUES ('North', 'North', 1, 4, 0, 0, 250, 250, 125, 0, 0, 125, 'line', '0', 'ChartLineColor1', 1, 'Solid', '', 'North');
INSERT INTO ChartDesign VALUES ('North', 'North', 1, 5, 0, 0, 250, 250, 0, 125, 125, 250, 'line', '0', 'ChartLineColor1', 1, 'Solid', '', 'North');
INSERT INTO ChartDesign VALUES ('North', 'North', 1, 6, 0, 0, 250, 250, 125, 250, 250, 125, 'line', '0', 'ChartLineColor1', 1, 'Solid', '', 'North');
INSERT INTO ChartDesign VALUES ('North', 'North', 1, 7, 0, 0, 250, 250, 250, 125, 125, 0, 'line', '0', 'ChartLineColor1', 1, 'Solid', '', 'North');

-- Each house has one set of 13 places (Population13: the sign number and up to 12 bodies) in every
-- language code 0..12; a search for fewer labels moves up to it. Places are a 3 x 5 grid around
-- the middle of the house.
CREATE TABLE ChartPopMaster (PopulationName TEXT, HouseNo TEXT, Population TEXT, LanguageCode INTEGER,
    PopulationNo INTEGER, X INTEGER, Y INTEGER, FontSize INTEGER, Align TEXT);
INSERT INTO ChartPopMaster
SELECT 'North', 'House' || h.No, 'Population13', l.Code, s.No,
       h.X + ((s.No - 1) % 3 - 1) * 20, h.Y + ((s.No - 1) / 3 - 2) * 12, 10, 'Center'
FROM (SELECT 1 AS No, 125 AS X, 62 AS Y UNION ALL SELECT 2, 62, 31 UNION ALL SELECT 3, 31, 62
      UNION ALL SELECT 4, 62, 125 UNION ALL SELECT 5, 31, 188 UNION ALL SELECT 6, 62, 219
      UNION ALL SELECT 7, 125, 188 UNION ALL SELECT 8, 188, 219 UNION ALL SELECT 9, 219, 188
      UNION ALL SELECT 10, 188, 125 UNION ALL SELECT 11, 219, 62 UNION ALL SELECT 12, 188, 31) AS h,
     (SELECT 1 AS No UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5
      UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9 UNION ALL SELECT 10
      UNION ALL SELECT 11 UNION ALL SELECT 12 UNION ALL SELECT 13) AS s,
     (SELECT 0 AS Code UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4
      UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9
      UNION ALL SELECT 10 UNION ALL SELECT 11 UNION ALL SELECT 12) AS l;

CREATE TABLE BorderDesign (SelectedFlag INTEGER, ChartStyle TEXT, BorderName TEXT, BorderW REAL, BorderH REAL, InnerW REAL, InnerH REAL);
INSERT INTO BorderDesign VALUES (1, 'North', 'Plain', 250, 250, 250, 250);
INSERT INTO BorderDesign VALUES (0, 'All', 'None', 250, 250, 250, 250);
