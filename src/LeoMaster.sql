CREATE TABLE ayanamsa_master (f2 INTEGER, Value TEXT);
INSERT INTO ayanamsa_master VALUES (1, 'Lahiri;21/3/1900;22.4603;0.01396');
-- LeoCalc.Panchang: festival rules (the tithi kept at sunrise, 0 for the Sun's sign entries; kind
-- 3 is shown by its month).
CREATE TABLE PanchangFestival (ReportName TEXT, Tithi INTEGER, Kind INTEGER, FestivalName TEXT);
INSERT INTO PanchangFestival VALUES ('Masik GaneshChaturthi (S)_FP', 4, 1, 'Vinayaka Chaturthi'),
 ('Masik GaneshChaturthi (K)_FP', 19, 1, 'Sankashti Chaturthi'), ('Masik Shivaratri', 29, 1, 'Masik Shivaratri'),
 ('Masik Durgashtami', 8, 1, 'Masik Durgashtami'), ('Masik Kalashtami', 23, 1, 'Kalashtami'), ('Amavasya', 30, 3, 'Amavasya'),
 ('Pradosh Vrat (S)_FP', 13, 1, 'Shukla Pradosh Vrat'), ('Pradosh Vrat (K)_FP', 28, 1, 'Krishna Pradosh Vrat'),
 ('Purnima Vrat', 15, 3, 'Purnima'), ('Ekadashi Vrat', 11, 1, 'Shukla Ekadashi'), ('Ekadashi Vrat', 26, 1, 'Krishna Ekadashi'),
 ('Shri Satyanarayana Vrat', 15, 1, 'Satyanarayana Vrat'), ('Rasi Sankranti', 0, 1, 'Sankranti');
