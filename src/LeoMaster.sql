CREATE TABLE ayanamsa_master (f2 INTEGER, Value TEXT);
INSERT INTO ayanamsa_master VALUES (1, 'Lahiri;21/3/1900;22.4603;0.01396');
-- LeoCalc.Panchang (festival rules: the tithi kept at sunrise, 0 for the Sun's sign entries; kind
-- 3 is shown by its month) and LeoCalc.Muhurta with GlobalFunction.GetSubCategoryFromMuhurtha
-- (muhurta subcategories and their rules: good tithis 1..30, nakshatras 1..27 from Ashwini and
-- weekdays 1..7 from Sunday, empty for all; Rekha 1 where the marriage lines are counted).
CREATE TABLE PanchangFestival (ReportName TEXT, Tithi INTEGER, Kind INTEGER, FestivalName TEXT);
INSERT INTO PanchangFestival VALUES ('Masik GaneshChaturthi (S)_FP', 4, 1, 'Vinayaka Chaturthi'),
 ('Masik GaneshChaturthi (K)_FP', 19, 1, 'Sankashti Chaturthi'), ('Masik Shivaratri', 29, 1, 'Masik Shivaratri'),
 ('Masik Durgashtami', 8, 1, 'Masik Durgashtami'), ('Masik Kalashtami', 23, 1, 'Kalashtami'), ('Amavasya', 30, 3, 'Amavasya'),
 ('Pradosh Vrat (S)_FP', 13, 1, 'Shukla Pradosh Vrat'), ('Pradosh Vrat (K)_FP', 28, 1, 'Krishna Pradosh Vrat'),
 ('Purnima Vrat', 15, 3, 'Purnima'), ('Ekadashi Vrat', 11, 1, 'Shukla Ekadashi'), ('Ekadashi Vrat', 26, 1, 'Krishna Ekadashi'),
 ('Shri Satyanarayana Vrat', 15, 1, 'Satyanarayana Vrat'), ('Rasi Sankranti', 0, 1, 'Sankranti');
CREATE TABLE MuhurtaCategory (CategoryIndex INTEGER, SubIndex INTEGER, SubCategory TEXT, Tithis TEXT, Nakshatras TEXT, Days TEXT, Rekha INTEGER);
INSERT INTO MuhurtaCategory VALUES
 (1, 1, 'Naming ceremony', '1,2,3,5,7,10,11,12,13,16,17,18,20,22,25,26,27,28', '1,4,5,7,8,12,13,14,15,17,21,22,23,24,26,27', '2,4,5,6', 0),
 (1, 2, 'First feeding', '2,3,5,7,10,12,13,15,17,18,20,22,25,27,28', '1,4,5,7,8,12,13,14,15,17,21,22,23,24,26,27', '2,4,5,6', 0),
 (1, 3, 'First haircut', '2,3,5,7,10,11,12,13', '1,5,7,8,13,14,15,22,23,27', '2,4,5,6', 0),
 (1, 4, 'Marriage', '2,3,5,7,10,11,13,17,18,20,22,25,26,28', '4,5,10,12,13,15,17,19,21,26,27', '2,4,5,6', 1),
 (1, 5, 'Sacred thread', '2,3,5,10,11,12', '1,5,7,8,13,14,15,22,23,27', '1,2,4,5,6', 0),
 (2, 1, 'House foundation', '2,3,5,6,7,10,11,13,15', '4,5,12,13,14,15,17,21,22,23,26,27', '2,4,5,6,7', 0),
 (2, 2, 'House warming', '2,3,5,7,10,11,12,13', '4,5,12,14,17,21,22,23,26,27', '2,4,5,6,7', 0),
 (2, 3, 'Buying a vehicle', '1,2,3,5,6,7,10,11,12,13,15', '1,4,5,7,8,13,14,15,17,22,23,27', '2,4,5,6', 0),
 (3, 1, 'Starting a business', '2,3,5,6,7,10,11,12,13', '1,4,5,7,8,12,13,14,15,17,21,22,23,27', '4,5,6', 0),
 (3, 2, 'Travel', '2,3,5,7,10,11,12,13', '1,5,7,8,13,17,22,23,27', '1,2,4,5,6', 0),
 (3, 3, 'Starting education', '2,3,5,6,7,10,11,12', '1,5,7,8,13,14,15,17,22,23,27', '4,5,6', 0);
