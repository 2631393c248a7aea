CREATE TABLE ayanamsa_master (f2 INTEGER, Value TEXT);
INSERT INTO ayanamsa_master VALUES (1, 'Lahiri;21/3/1900;22.4603;0.01396');
