CREATE TABLE ayanamsa_master (f2 INTEGER, Value TEXT);
INSERT INTO ayanamsa_master VALUES (1, 'Lahiri;21/3/1900;22.4603;0.01396');

-- Chart styles (LeoChart)
CREATE TABLE chartstyle (ChartStyleName TEXT, Active INTEGER, N TEXT, S TEXT, B TEXT, O TEXT, W TEXT);
INSERT INTO chartstyle VALUES ('style1', 1, '0,0,250,250', '0,0,250,250', '0,0,250,250', '0,0,250,250', '0,0,250,250');
INSERT INTO chartstyle VALUES ('style2', 0, '0,0,250,250', '0,0,250,250', '0,0,250,250', '0,0,250,250', '0,0,250,250');
