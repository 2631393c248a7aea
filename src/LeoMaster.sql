-- LeoMaster: options, fonts, colours, ayanamsas, muhurta input. DBModule builds LeoMaster.db from this script.
CREATE TABLE LeoPalmAO (ID INTEGER PRIMARY KEY, OptName TEXT, Set0 TEXT, Set1 TEXT, Set2 TEXT);
INSERT INTO LeoPalmAO VALUES (1, 'DisplayFlag', '1', '1', '');
INSERT INTO LeoPalmAO VALUES (2, 'AyanamsaName', 'L', 'L', '');
INSERT INTO LeoPalmAO VALUES (3, 'AshtakVarga', '1', '1', '');
INSERT INTO LeoPalmAO VALUES (4, 'UNPFlag', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (5, 'RahuFlag', '1', '1', '');
INSERT INTO LeoPalmAO VALUES (6, 'ChartStyle', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (7, 'MatchingStyle', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (8, 'VarshphalMethod', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (9, 'Reserved09', '', '', '');
INSERT INTO LeoPalmAO VALUES (10, 'DisplayColorScheme', 'Standard', 'Standard', '');
INSERT INTO LeoPalmAO VALUES (11, 'Language', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (12, 'Note', '', '', '');
INSERT INTO LeoPalmAO VALUES (13, 'PrintMode', '', '', '');
INSERT INTO LeoPalmAO VALUES (14, 'BirthDate', '', '', '');
INSERT INTO LeoPalmAO VALUES (15, 'BirthTime', '', '', '');
INSERT INTO LeoPalmAO VALUES (16, 'Country', 'India', 'India', '');
INSERT INTO LeoPalmAO VALUES (17, 'CountryCode', 'Ind.', 'Ind.', '');
INSERT INTO LeoPalmAO VALUES (18, 'State', 'Delhi', 'Delhi', '');
INSERT INTO LeoPalmAO VALUES (19, 'StateCode', 'DL', 'DL', '');
INSERT INTO LeoPalmAO VALUES (20, 'District', 'New Delhi', 'New Delhi', '');
INSERT INTO LeoPalmAO VALUES (21, 'City', 'New Delhi', 'New Delhi', '');
INSERT INTO LeoPalmAO VALUES (22, 'Latitude', '28:39:00:N', '28:39:00:N', '');
INSERT INTO LeoPalmAO VALUES (23, 'Longitude', '77:13:00:E', '77:13:00:E', '');
INSERT INTO LeoPalmAO VALUES (24, 'Zone', '82:30:00:E', '82:30:00:E', '');
INSERT INTO LeoPalmAO VALUES (25, 'TCorString', 'S', 'S', '');
INSERT INTO LeoPalmAO VALUES (26, 'Reserved26', '', '', '');
INSERT INTO LeoPalmAO VALUES (27, 'Reserved27', '', '', '');
INSERT INTO LeoPalmAO VALUES (28, 'EndPageName', '', '', '');
INSERT INTO LeoPalmAO VALUES (29, 'PrinterName', '', '', '');
INSERT INTO LeoPalmAO VALUES (30, 'PageName', 'A4', 'A4', '');
INSERT INTO LeoPalmAO VALUES (31, 'Reserved31', '', '', '');
INSERT INTO LeoPalmAO VALUES (32, 'Paddhati', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (33, 'Reserved33', '', '', '');
INSERT INTO LeoPalmAO VALUES (34, 'AstPlanetOrder', '1', '1', '');
INSERT INTO LeoPalmAO VALUES (35, 'AstRasiOrder', '1', '1', '');
INSERT INTO LeoPalmAO VALUES (36, 'AstHouseAsPer', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (37, 'PrintColorScheme', 'Standard', 'Standard', '');
INSERT INTO LeoPalmAO VALUES (38, 'Package', '1', '1', '');
INSERT INTO LeoPalmAO VALUES (39, 'Model', 'Horoscope', 'Horoscope', '');
INSERT INTO LeoPalmAO VALUES (40, 'DisplayBorder', 'None', 'None', '');
INSERT INTO LeoPalmAO VALUES (41, 'PrintBorder', 'None', 'None', '');
INSERT INTO LeoPalmAO VALUES (42, 'PrintOption', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (43, 'Combust', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (44, 'AshtottariOption', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (45, 'CalanderMode', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (46, 'AyanamsaNameForKP', 'K', 'K', '');
INSERT INTO LeoPalmAO VALUES (47, 'AstrologerColorScheme', 'Standard', 'Standard', '');
INSERT INTO LeoPalmAO VALUES (48, 'AstrologerFontScheme', 'Standard', 'Standard', '');
INSERT INTO LeoPalmAO VALUES (49, 'PageNoCenterFlag', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (50, 'Reserved50', '', '', '');
INSERT INTO LeoPalmAO VALUES (51, 'PrintFontScheme', 'Standard', 'Standard', '');
CREATE TABLE fontmaster (schname TEXT, schlang TEXT, schselect INTEGER, schval TEXT);
INSERT INTO fontmaster VALUES ('Standard', 'English', 1, 'Arial#10#0$Arial#10#1$Arial#9#0$Arial#11#1$Times New Roman#10#0$Arial#9#1$Arial#12#1$Times New Roman#11#0$Arial#8#0$Arial#14#1$Georgia#10#0$Arial#10#2$Arial#9#2$Arial#16#1$Arial#18#1$Arial#10#4$Arial#8#1$Arial#9#0$Georgia#11#0$Arial#12#0$Arial#13#1$Arial#11#0$Arial#7#0');
INSERT INTO fontmaster VALUES ('Web-Style', 'English', 0, 'Verdana#10#0$Verdana#10#1$Verdana#9#0$Verdana#11#1$Times New Roman#10#0$Verdana#9#1$Verdana#12#1$Times New Roman#11#0$Verdana#8#0$Verdana#14#1$Georgia#10#0$Verdana#10#2$Verdana#9#2$Verdana#16#1$Verdana#18#1$Verdana#10#4$Verdana#8#1$Verdana#9#0$Georgia#11#0$Verdana#12#0$Verdana#13#1$Verdana#11#0$Verdana#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Hindi', 1, 'Mangal#10#0$Mangal#10#1$Mangal#9#0$Mangal#11#1$Mangal#10#0$Mangal#9#1$Mangal#12#1$Mangal#11#0$Mangal#8#0$Mangal#14#1$Mangal#10#0$Mangal#10#2$Mangal#9#2$Mangal#16#1$Mangal#18#1$Mangal#10#4$Mangal#8#1$Mangal#9#0$Mangal#11#0$Mangal#12#0$Mangal#13#1$Mangal#11#0$Mangal#7#0');
INSERT INTO fontmaster VALUES ('Web-Style', 'Hindi', 0, 'Mangal#10#0$Mangal#10#1$Mangal#9#0$Mangal#11#1$Mangal#10#0$Mangal#9#1$Mangal#12#1$Mangal#11#0$Mangal#8#0$Mangal#14#1$Mangal#10#0$Mangal#10#2$Mangal#9#2$Mangal#16#1$Mangal#18#1$Mangal#10#4$Mangal#8#1$Mangal#9#0$Mangal#11#0$Mangal#12#0$Mangal#13#1$Mangal#11#0$Mangal#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Gujarati', 1, 'Shruti#10#0$Shruti#10#1$Shruti#9#0$Shruti#11#1$Shruti#10#0$Shruti#9#1$Shruti#12#1$Shruti#11#0$Shruti#8#0$Shruti#14#1$Shruti#10#0$Shruti#10#2$Shruti#9#2$Shruti#16#1$Shruti#18#1$Shruti#10#4$Shruti#8#1$Shruti#9#0$Shruti#11#0$Shruti#12#0$Shruti#13#1$Shruti#11#0$Shruti#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Marathi', 1, 'Mangal#10#0$Mangal#10#1$Mangal#9#0$Mangal#11#1$Mangal#10#0$Mangal#9#1$Mangal#12#1$Mangal#11#0$Mangal#8#0$Mangal#14#1$Mangal#10#0$Mangal#10#2$Mangal#9#2$Mangal#16#1$Mangal#18#1$Mangal#10#4$Mangal#8#1$Mangal#9#0$Mangal#11#0$Mangal#12#0$Mangal#13#1$Mangal#11#0$Mangal#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Tamil', 1, 'Latha#10#0$Latha#10#1$Latha#9#0$Latha#11#1$Latha#10#0$Latha#9#1$Latha#12#1$Latha#11#0$Latha#8#0$Latha#14#1$Latha#10#0$Latha#10#2$Latha#9#2$Latha#16#1$Latha#18#1$Latha#10#4$Latha#8#1$Latha#9#0$Latha#11#0$Latha#12#0$Latha#13#1$Latha#11#0$Latha#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Telugu', 1, 'Gautami#10#0$Gautami#10#1$Gautami#9#0$Gautami#11#1$Gautami#10#0$Gautami#9#1$Gautami#12#1$Gautami#11#0$Gautami#8#0$Gautami#14#1$Gautami#10#0$Gautami#10#2$Gautami#9#2$Gautami#16#1$Gautami#18#1$Gautami#10#4$Gautami#8#1$Gautami#9#0$Gautami#11#0$Gautami#12#0$Gautami#13#1$Gautami#11#0$Gautami#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Thai', 1, 'Tahoma#10#0$Tahoma#10#1$Tahoma#9#0$Tahoma#11#1$Tahoma#10#0$Tahoma#9#1$Tahoma#12#1$Tahoma#11#0$Tahoma#8#0$Tahoma#14#1$Tahoma#10#0$Tahoma#10#2$Tahoma#9#2$Tahoma#16#1$Tahoma#18#1$Tahoma#10#4$Tahoma#8#1$Tahoma#9#0$Tahoma#11#0$Tahoma#12#0$Tahoma#13#1$Tahoma#11#0$Tahoma#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Bengali', 1, 'Vrinda#10#0$Vrinda#10#1$Vrinda#9#0$Vrinda#11#1$Vrinda#10#0$Vrinda#9#1$Vrinda#12#1$Vrinda#11#0$Vrinda#8#0$Vrinda#14#1$Vrinda#10#0$Vrinda#10#2$Vrinda#9#2$Vrinda#16#1$Vrinda#18#1$Vrinda#10#4$Vrinda#8#1$Vrinda#9#0$Vrinda#11#0$Vrinda#12#0$Vrinda#13#1$Vrinda#11#0$Vrinda#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Punjabi', 1, 'Raavi#10#0$Raavi#10#1$Raavi#9#0$Raavi#11#1$Raavi#10#0$Raavi#9#1$Raavi#12#1$Raavi#11#0$Raavi#8#0$Raavi#14#1$Raavi#10#0$Raavi#10#2$Raavi#9#2$Raavi#16#1$Raavi#18#1$Raavi#10#4$Raavi#8#1$Raavi#9#0$Raavi#11#0$Raavi#12#0$Raavi#13#1$Raavi#11#0$Raavi#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Nepali', 1, 'Mangal#10#0$Mangal#10#1$Mangal#9#0$Mangal#11#1$Mangal#10#0$Mangal#9#1$Mangal#12#1$Mangal#11#0$Mangal#8#0$Mangal#14#1$Mangal#10#0$Mangal#10#2$Mangal#9#2$Mangal#16#1$Mangal#18#1$Mangal#10#4$Mangal#8#1$Mangal#9#0$Mangal#11#0$Mangal#12#0$Mangal#13#1$Mangal#11#0$Mangal#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Oriya', 1, 'Kalinga#10#0$Kalinga#10#1$Kalinga#9#0$Kalinga#11#1$Kalinga#10#0$Kalinga#9#1$Kalinga#12#1$Kalinga#11#0$Kalinga#8#0$Kalinga#14#1$Kalinga#10#0$Kalinga#10#2$Kalinga#9#2$Kalinga#16#1$Kalinga#18#1$Kalinga#10#4$Kalinga#8#1$Kalinga#9#0$Kalinga#11#0$Kalinga#12#0$Kalinga#13#1$Kalinga#11#0$Kalinga#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Spanish', 1, 'Arial#10#0$Arial#10#1$Arial#9#0$Arial#11#1$Arial#10#0$Arial#9#1$Arial#12#1$Arial#11#0$Arial#8#0$Arial#14#1$Arial#10#0$Arial#10#2$Arial#9#2$Arial#16#1$Arial#18#1$Arial#10#4$Arial#8#1$Arial#9#0$Arial#11#0$Arial#12#0$Arial#13#1$Arial#11#0$Arial#7#0');
INSERT INTO fontmaster VALUES ('Standard', 'Malayalam', 1, 'Kartika#10#0$Kartika#10#1$Kartika#9#0$Kartika#11#1$Kartika#10#0$Kartika#9#1$Kartika#12#1$Kartika#11#0$Kartika#8#0$Kartika#14#1$Kartika#10#0$Kartika#10#2$Kartika#9#2$Kartika#16#1$Kartika#18#1$Kartika#10#4$Kartika#8#1$Kartika#9#0$Kartika#11#0$Kartika#12#0$Kartika#13#1$Kartika#11#0$Kartika#7#0');
CREATE TABLE colormaster (schname TEXT, schvalue TEXT);
INSERT INTO colormaster VALUES ('Standard', '255#255#255$245#245#235$0#0#0$0#0#128$128#0#0$0#100#0$139#69#19$70#70#70$255#250#240$150#0#0$0#0#0$220#220#220$25#25#112$178#34#34$0#128#128$85#107#47$184#134#11$105#105#105$240#248#255$128#0#128$255#255#255$245#245#235$0#0#0$0#0#128$128#0#0$0#100#0$139#69#19$70#70#70$255#250#240$150#0#0$0#0#0$220#220#220$25#25#112$178#34#34$0#128#128$85#107#47$184#134#11$105#105#105$240#248#255$128#0#128$255#255#255$245#245#235$0#0#0$0#0#128$128#0#0$0#100#0$139#69#19$70#70#70$255#250#240$150#0#0$0#0#0$220#220#220$25#25#112$178#34#34$0#128#128$85#107#47$184#134#11$105#105#105$240#248#255$128#0#128$255#255#255$245#245#235$0#0#0$0#0#128$128#0#0$0#100#0$139#69#19$70#70#70$255#250#240$150#0#0$0#0#0$220#220#220$25#25#112$178#34#34$0#128#128$85#107#47$184#134#11$105#105#105$240#248#255$128#0#128$255#255#255$245#245#235');
CREATE TABLE MuhurtaStrings (MuInputString TEXT);
INSERT INTO MuhurtaStrings VALUES ('');
CREATE TABLE ayanamsa_master (f2 INTEGER, Value TEXT);
INSERT INTO ayanamsa_master VALUES (1, 'Lahiri;21/3/1900;22.4603;0.01396');
INSERT INTO ayanamsa_master VALUES (2, 'Raman;1/1/2000;22.3700;0.01396');
INSERT INTO ayanamsa_master VALUES (3, 'Krishnamurti;1/1/2000;23.7600;0.01396');
INSERT INTO ayanamsa_master VALUES (4, 'Fagan-Bradley;1/1/2000;24.7400;0.01396');
-- Table headers and notes (GlobalFunction.GetTable_Header/Notes)
CREATE TABLE TableTexts (TableName TEXT, Layout INTEGER, Idx INTEGER, Header TEXT, Notes TEXT);
INSERT INTO TableTexts VALUES ('DailyPredictionWithArea', 0, 2, 'Daily Predictions for', '');
INSERT INTO TableTexts VALUES ('MahPhal', 0, 1, 'General', '');
INSERT INTO TableTexts VALUES ('MahPhal', 0, 2, 'Health', '');
INSERT INTO TableTexts VALUES ('MahPhal', 0, 3, 'Finance', '');
INSERT INTO TableTexts VALUES ('MahPhal', 0, 4, 'Career and Business', '');
INSERT INTO TableTexts VALUES ('MahPhal', 0, 5, 'Family', '');
INSERT INTO TableTexts VALUES ('MahPhal', 0, 6, 'Love and Marriage', '');
INSERT INTO TableTexts VALUES ('MahPhal', 0, 7, 'Travel', '');
INSERT INTO TableTexts VALUES ('MahPhal', 0, 8, 'Women and Home', '');
INSERT INTO TableTexts VALUES ('YearlyPredictionNew', 0, 0, 'Yearly Prediction', '');
INSERT INTO TableTexts VALUES ('Horary', 0, 0, 'Horary (Prashna) Judgement', '');
INSERT INTO TableTexts VALUES ('Yoga_Popular', 0, 0, 'Popular Yogas in the Horoscope', '');
INSERT INTO TableTexts VALUES ('Navamsa_Reading', 0, 0, 'Navamsa Reading', '');
INSERT INTO TableTexts VALUES ('Matching1', 0, 1, 'Guna (Ashtakoota) Matching', '');
INSERT INTO TableTexts VALUES ('Matching2', 0, 1, 'Manglik Dosha', '');
INSERT INTO TableTexts VALUES ('Matching3', 0, 1, 'Bhakoot and Nadi Dosha', '');
INSERT INTO TableTexts VALUES ('Matching4', 0, 1, 'Dasha Compatibility', '');
INSERT INTO TableTexts VALUES ('Matching5', 0, 1, 'Conclusion for the Boy', '');
INSERT INTO TableTexts VALUES ('Matching5', 0, 2, 'Conclusion for the Girl', '');
INSERT INTO TableTexts VALUES ('LKDebts', 0, 0, 'Lal Kitab: Debts of the Planets (Rin)', '');
INSERT INTO TableTexts VALUES ('LKDebts', 0, 1, 'Remedies for the Debts', '');
INSERT INTO TableTexts VALUES ('Lalkitab', 0, 0, 'Lal Kitab Readings', '');
INSERT INTO TableTexts VALUES ('Lalkitab', 0, 1, 'Sun', '');
INSERT INTO TableTexts VALUES ('Lalkitab', 0, 2, 'Moon', '');
INSERT INTO TableTexts VALUES ('Lalkitab', 0, 3, 'Mars', '');
INSERT INTO TableTexts VALUES ('Lalkitab', 0, 4, 'Mercury', '');
INSERT INTO TableTexts VALUES ('Lalkitab', 0, 5, 'Jupiter', '');
INSERT INTO TableTexts VALUES ('Lalkitab', 0, 6, 'Venus', '');
INSERT INTO TableTexts VALUES ('Lalkitab', 0, 7, 'Saturn', '');
INSERT INTO TableTexts VALUES ('Lalkitab', 0, 8, 'Rahu', '');
INSERT INTO TableTexts VALUES ('Lalkitab', 0, 9, 'Ketu', '');
INSERT INTO TableTexts VALUES ('LkVarshPred', 0, 0, 'Lal Kitab Varshphal Prediction', 'General reading for the year');
INSERT INTO TableTexts VALUES ('LkVarshPred', 0, 1, 'Sun', '');
INSERT INTO TableTexts VALUES ('LkVarshPred', 0, 2, 'Moon', '');
INSERT INTO TableTexts VALUES ('LkVarshPred', 0, 3, 'Mars', '');
INSERT INTO TableTexts VALUES ('LkVarshPred', 0, 4, 'Mercury', '');
INSERT INTO TableTexts VALUES ('LkVarshPred', 0, 5, 'Jupiter', '');
INSERT INTO TableTexts VALUES ('LkVarshPred', 0, 6, 'Venus', '');
INSERT INTO TableTexts VALUES ('LkVarshPred', 0, 7, 'Saturn', '');
INSERT INTO TableTexts VALUES ('LkVarshPred', 0, 8, 'Rahu', '');
INSERT INTO TableTexts VALUES ('LkVarshPred', 0, 9, 'Ketu', '');
INSERT INTO TableTexts VALUES ('LkVarshPredictSpecial', 0, 1, 'Special Predictions for the Year', '');
INSERT INTO TableTexts VALUES ('LkVarshPredictSpecial', 0, 2, 'Special Lal Kitab Remedies', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 0, '', 'Period from <FromDate> to <ToDate>');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 1, 'Monthly Prediction: Month 1', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 2, 'Monthly Prediction: Month 2', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 3, 'Monthly Prediction: Month 3', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 4, 'Monthly Prediction: Month 4', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 5, 'Monthly Prediction: Month 5', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 6, 'Monthly Prediction: Month 6', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 7, 'Monthly Prediction: Month 7', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 8, 'Monthly Prediction: Month 8', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 9, 'Monthly Prediction: Month 9', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 10, 'Monthly Prediction: Month 10', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 11, 'Monthly Prediction: Month 11', '');
INSERT INTO TableTexts VALUES ('Monthly_Prediction', 0, 12, 'Monthly Prediction: Month 12', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 0, 'Numerology Remedies', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 1, 'Lucky Numbers', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 2, 'Lucky Days', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 3, 'Lucky Dates', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 4, 'Lucky Colours', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 5, 'Lucky Gemstone', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 6, 'Substitute Gemstones', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 7, 'Lucky Metal', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 8, 'Favourable Direction', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 9, 'Ruling Planet', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 10, 'Deity to Worship', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 11, 'Mantra', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 12, 'Fasting Day', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 13, 'Charity', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 14, 'Friendly Numbers', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 15, 'Unfavourable Numbers', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 16, 'Favourable Months', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 17, 'Favourable Years', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 18, 'Health Care', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 19, 'Career', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 20, 'Relationships', '');
INSERT INTO TableTexts VALUES ('Num_Remedies', 0, 21, 'Name Correction', '');
INSERT INTO TableTexts VALUES ('Ratna_Vichar_House', 1, 1, 'माणिक्य (सूर्य)', '');
INSERT INTO TableTexts VALUES ('Planet_In_House_Reading', 1, 1, 'सूर्य', '');
INSERT INTO TableTexts VALUES ('Ratna_Vichar_House', 1, 2, 'मोती (चंद्र)', '');
INSERT INTO TableTexts VALUES ('Planet_In_House_Reading', 1, 2, 'चंद्र', '');
INSERT INTO TableTexts VALUES ('Ratna_Vichar_House', 1, 3, 'मूंगा (मंगल)', '');
INSERT INTO TableTexts VALUES ('Planet_In_House_Reading', 1, 3, 'मंगल', '');
INSERT INTO TableTexts VALUES ('Ratna_Vichar_House', 1, 4, 'पन्ना (बुध)', '');
INSERT INTO TableTexts VALUES ('Planet_In_House_Reading', 1, 4, 'बुध', '');
INSERT INTO TableTexts VALUES ('Ratna_Vichar_House', 1, 5, 'पुखराज (गुरु)', '');
INSERT INTO TableTexts VALUES ('Planet_In_House_Reading', 1, 5, 'गुरु', '');
INSERT INTO TableTexts VALUES ('Ratna_Vichar_House', 1, 6, 'हीरा (शुक्र)', '');
INSERT INTO TableTexts VALUES ('Planet_In_House_Reading', 1, 6, 'शुक्र', '');
INSERT INTO TableTexts VALUES ('Ratna_Vichar_House', 1, 7, 'नीलम (शनि)', '');
INSERT INTO TableTexts VALUES ('Planet_In_House_Reading', 1, 7, 'शनि', '');
INSERT INTO TableTexts VALUES ('Ratna_Vichar_House', 1, 8, 'गोमेद (राहु)', '');
INSERT INTO TableTexts VALUES ('Planet_In_House_Reading', 1, 8, 'राहु', '');
INSERT INTO TableTexts VALUES ('Ratna_Vichar_House', 1, 9, 'लहसुनिया (केतु)', '');
INSERT INTO TableTexts VALUES ('Planet_In_House_Reading', 1, 9, 'केतु', '');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 1, '', 'ग्रहों के बल के अनुसार रत्न');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 2, 'ग्रह दशाओं के अनुसार रत्न', 'कुंडली में प्रत्येक ग्रह की भाव स्थिति और बल के अनुसार उसके रत्न का विचार:');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 4, '', '<DashaPlanet> की दशा में <BestRatna1> धारण करना सबसे शुभ रहेगा।');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 5, '', '<DashaPlanet> की दशा में <BestRatna1> तथा <BestRatna2> धारण करना सबसे शुभ रहेगा।');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 6, '', '<GoodRatna1> भी शुभ फल देगा।');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 7, '', '<GoodRatna1> तथा <GoodRatna2> भी शुभ फल देंगे।');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 8, '', '<BadRatna1> इस दशा में कम फल देगा।');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 9, '', '<BadRatna1> तथा <BadRatna2> इस दशा में कम फल देंगे।');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 10, '', '<WorstRatna1> इस दशा में धारण नहीं करना चाहिए।');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 11, '', '<WorstRatna1> तथा <WorstRatna2> इस दशा में धारण नहीं करने चाहिए।');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 12, '', ' साथ ही ');
INSERT INTO TableTexts VALUES ('GemsPredictionOnStrength', 1, 13, '', ' रत्न किसी योग्य ज्योतिषी की सलाह से ही धारण करें।');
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
-- Page designs (LeoPrint)
-- ModelMaster.value: ';'-list of PageMaster.PageName, each may end in "[n]" (month offset).
-- PageMaster/PageDesign_SetUpMaster: Location ';'-list of "x,y", Sizes ';'-list of "w,h" (one per
-- Value item), Value ';'-list of "Template,set[,args]", PageSize "a;w;h;l;t;r;b";
-- GroupName "Eng", "Eng like", "Hnd", "Hnd like" or "All"; PageType "Horo Start…" or "Match Start…";
-- Border ';'-list, the first a border file, "None" or "Default". ScreenMaster.ScreenSize "unitX,unitY".
CREATE TABLE ModelMaster (ModelName TEXT, value TEXT, PackageNo INTEGER);
CREATE TABLE PageMaster (PageName TEXT, GroupName TEXT, Location TEXT, Sizes TEXT, Value TEXT, PackageNo TEXT, PageSize TEXT, PageHeader TEXT, PageFooter TEXT);
CREATE TABLE PageDesign_SetUpMaster (PaperName TEXT, PageType TEXT, PageSize TEXT, Location TEXT, Sizes TEXT, Value TEXT, Border TEXT);
CREATE TABLE ScreenMaster (Screens TEXT, ScreenSize TEXT);
