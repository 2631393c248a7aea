-- LeoMaster: options, fonts, colours, ayanamsas, muhurta input. DBModule builds LeoMaster.db from this script.
CREATE TABLE LeoPalmAO (ID INTEGER PRIMARY KEY, OptName TEXT, Set0 TEXT, Set1 TEXT, Set2 TEXT);
INSERT INTO LeoPalmAO VALUES (1, 'DisplayFlag', '1', '1', '');
INSERT INTO LeoPalmAO VALUES (2, 'AyanamsaName', 'L', 'L', '');
INSERT INTO LeoPalmAO VALUES (3, 'AshtakVarga', '1', '1', '');
INSERT INTO LeoPalmAO VALUES (4, 'UNPFlag', '0', '0', '');
INSERT INTO LeoPalmAO VALUES (5, 'RahuFlag', '1', '1', '');
INSERT INTO LeoPalmAO VALUES (6, 'ChartStyle', '1', '1', '');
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
INSERT INTO LeoPalmAO VALUES (39, 'Model', 'Horoscope,Matching,Varshphal', 'Horoscope,Matching,Varshphal', '');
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
INSERT INTO MuhurtaStrings VALUES ('1#4#31/12/2028');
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
-- Models: Horoscope (PackageNo 12, the package every licence has), Matching (2, activeMode 2) and
-- Varshphal (3, activeMode 3); the ModelName option names all three. Pages and covers are 794 by
-- 1123 units (A4 at 96 per inch) with 38-unit margins; each ScreenSize is its item's own size.
INSERT INTO ModelMaster VALUES
 ('Horoscope', 'Basic Details;Karakas;Calendar;Charts;Dasha Tables;Friendship;Friendship M;Shadbal;Ishtaphal;Bhinnashtak;Ashtakvarga;Ashtakvarga M;Aspects;Navamsa Reading;Navamsa Reading M;Navamsa Reading S;Yoga Reading;Yoga Reading M;Monthly Reading;Daily Reading;Daily Reading New;Monthly Reading New;User Text;Gems;Gems Reading;Gems M;Gem Stones;Gem Remedies;Gem Remedies M;Gem Remedies S;Sadesati;Sadesati Reading;Sadesati Reading M;Sadesati Remedies;Sadesati Remedies M;Sadesati Remedies S;LK Title;LK Tables;LK Tables M;LK Dasha;LK Debts;LK Debts M;LK Planets;LK Planets M;LK Teva;LK Teva M;LK Varshphal;LK Varshphal M;LK Notes;LK Notes M;Sai LK Introduction;Sai LK Precautions;Numerology;Num Remedies;Num Remedies M;Num Graph;Num Graph M;Horary;Horary M;Muhurta Dates;Muhurta Times;Muhurta Grades;Lagna Patrika;Muhurta Note;Ephemeris;Retrogression;Sunrise Sunset;Sunrise Latitudes;Festivals;Sign Entries', 12),
 ('Matching', 'Match Tables;Match Tables Girl;Match Points;Match Reading;Match Reading M;Match Details;Match Details M', 2),
 ('Varshphal', 'Varsh Month', 3);
INSERT INTO PageMaster VALUES
 ('Basic Details', 'All', '0,0;0,40;0,90;0,140;0,190;0,240;0,520;0,800', '718,30;718,40;718,40;718,40;718,40;718,270;718,270;718,237', 'PrintDate,0;NativeName,0;HoroHeader,0;BirthChartsHeader,0;LagnaChartsWithDashaHeader,0;Mandi,0;Fortuna,0;Gulika,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Karakas', 'All', '0,0;0,510', '718,500;718,537', 'KarakAwasthaRashmi,0;M-KarakAwasthaRashmi,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Calendar', 'All', '0,0', '718,700', 'Calendar,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Charts', 'All', '0,0;0,280;244,0;488,0', '230,260;718,767;230,260;230,260', 'LKVarshChart,0,0,1;TevaHindiText,0;TevaHLagnaChart,0,0;TevaHMoonChart,0,64', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Dasha Tables', 'All', '0,0;368,0;0,432;368,432;0,864', '350,420;350,420;350,420;350,420;718,183', 'Dasha-Pratyantar,0,0,3,0,0;Dasha-CurrentPratyantar,0,0,3,0,0;Dasha-Sookshma,0,0,4,0,0;Dasha-CurrentSookshma,0,0,4,0,0;Dasha-YoginiComment,0,0,1,7,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Friendship', 'All', '0,0;0,260;0,520;0,780', '718,250;718,250;718,250;718,267', 'ParmanentFriendship,0;TemporaryFriendship,0;FiveFoldFriendship,0;M-VimsopakaStrength,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Friendship M', 'All', '0,0;0,340;0,680;0,730', '718,330;718,330;718,40;718,317', 'M-ParmanentFriendship,0;M-FiveFoldFriendship,0;S-PermanentFriendshipHeader,0;S-PermanentFriendship,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Shadbal', 'All', '0,0;0,340;0,680', '718,330;718,330;718,367', 'Shadbal,0;M-Shadbal,0;S-Shadbal,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Ishtaphal', 'All', '0,0;0,310;0,620', '718,300;718,300;718,427', 'IshtaPhal,0;YogaKarakStrength,0;YogaKarak,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Bhinnashtak', 'All', '0,0;368,0;0,264;368,264;0,528;368,528;0,792;368,792', '350,252;350,252;350,252;350,252;350,252;350,252;350,252;350,252', 'M-Bhinnashtak-Ascendant,0,0;M-Bhinnashtak-Sun,0,1;M-Bhinnashtak-Moon,0,2;M-Bhinnashtak-Mars,0,3;M-Bhinnashtak-Mercury,0,4;M-Bhinnashtak-Jupiter,0,5;M-Bhinnashtak-Venus,0,6;M-Bhinnashtak-Saturn,0,7', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Ashtakvarga', 'All', '0,0;0,50;0,380;0,710', '718,40;718,320;718,320;718,337', 'AshtakVargaHeader,0;BeforeReduction,0;AfterTrikonaReduction,0;AfterEkadhipatyaReduction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Ashtakvarga M', 'All', '0,0;0,350;0,700', '718,340;718,340;718,347', 'M-AfterTrikonaReduction,0;M-AfterEkadhipatyaReduction,0;SodyaPindas,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Aspects', 'All', '0,0;0,350;0,550', '718,340;718,190;718,187', 'M-SodyaPindas,0;TripapChakra,0;M-TripapChakra,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Navamsa Reading', 'All', '0,0;0,50', '718,40;718,997', 'NavamsaPredictionHeader,0;NavamsaPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Navamsa Reading M', 'All', '0,0', '718,1047', 'M-NavamsaPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Navamsa Reading S', 'All', '0,0', '718,1047', 'S-NavamsaPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Yoga Reading', 'All', '0,0;0,50', '718,40;718,997', 'YogaPredictionHeader,0;YogaPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Yoga Reading M', 'All', '0,0', '718,1047', 'M-YogaPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Monthly Reading', 'All', '0,0', '718,1047', 'TransitPredictionMonth,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Daily Reading', 'All', '0,0;0,70', '718,60;718,977', 'TransitReadingDailyHeader,0;TransitPredictionDaily,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Daily Reading New', 'All', '0,0', '718,1047', 'TransitPredictionDailyNew,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Monthly Reading New', 'All', '0,0', '718,1047', 'TransitPredictionMonthlyNew,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('User Text', 'All', '0,0', '718,1047', 'UserPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Gems', 'All', '0,0;0,510', '718,500;718,537', 'GemSelectionPrediction,0;RatnaPower,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Gems Reading', 'All', '0,0', '718,1047', 'RatnaVicharPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Gems M', 'All', '0,0;0,340;0,680', '718,330;718,330;718,367', 'M-FavourableGems,0;S-GemSelectionPrediction,0;M-GemSelectionPrediction-I,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Gem Stones', 'All', '0,0;0,340;0,680', '718,330;718,330;718,367', 'M-GemStoneNakshatra,0;GemStoneMantra,0;M-GemStoneMantra,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Gem Remedies', 'All', '0,0;0,50;0,100', '718,40;718,40;718,947', 'GemWearingIntroHeader,0;GemRemedieTextHeader,0;GemRemedieText,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Gem Remedies M', 'All', '0,0', '718,1047', 'M-GemRemedieText,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Gem Remedies S', 'All', '0,0', '718,1047', 'S-GemRemedieText,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sadesati', 'All', '0,0;0,50;0,380;0,710', '718,40;718,320;718,320;718,337', 'S-SadeSatiPeriodHeader,0;SadeSatiPeriod,0;SadeSatiPeriod3,0;S-SadeSatiPeriod,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sadesati Reading', 'All', '0,0;0,50', '718,40;718,997', 'SadesatiPeriodTextHeader,0;SadesatiPeriodText,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sadesati Reading M', 'All', '0,0', '718,1047', 'M-SadesatiPeriodText,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sadesati Remedies', 'All', '0,0;0,50', '718,40;718,997', 'SadesatiRemedieHeader,0;SadeSatiPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sadesati Remedies M', 'All', '0,0', '718,1047', 'M-SadeSatiPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sadesati Remedies S', 'All', '0,0', '718,1047', 'S-SadeSatiPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Title', 'All', '0,0;0,310;0,380;0,450;0,520', '718,300;718,60;718,60;718,60;718,60', 'LKGaneshPhoto,0;LKGaneshShloka,0;LKShubhLaabh,0;LKHoroHeader,0;SaiLKTopHead,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Tables', 'All', '0,0;0,340;0,680', '718,330;718,330;718,367', 'LKHousePosition,0;LKFriendship,0;LKGrahRasiPhal,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Tables M', 'All', '0,0;0,510', '718,500;718,537', 'M-LKFriendship,0;M-LKGrahRasiPhal,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Dasha', 'All', '0,0;0,50;0,660', '718,40;718,600;718,387', 'LKVarshCurrentAgeHeader,0;Dasha-LalKitab,0,0,1,11,0;Dasha-LKComment,0,0,1,11,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Debts', 'All', '0,0;0,50', '718,40;718,997', 'LKDebtsPredictionHeader,0;LKDebtsPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Debts M', 'All', '0,0', '718,1047', 'M-LKDebtsPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Planets', 'All', '0,0;0,50', '718,40;718,997', 'LKPlanetaryPredictionHeader,0;LKPlanetaryPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Planets M', 'All', '0,0', '718,1047', 'M-LKPlanetaryPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Teva', 'All', '0,0;0,50', '718,40;718,997', 'LKTevaHeader,0;LKTeva,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Teva M', 'All', '0,0', '718,1047', 'M-LKTeva,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Varshphal', 'All', '0,0;0,50;0,100', '718,40;718,40;718,947', 'LKVarshChartsHeader,0;LKVarshPredictionHeader,0;LKVarshPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Varshphal M', 'All', '0,0', '718,1047', 'M-LKVarshPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Notes', 'All', '0,0;0,50', '718,40;718,997', 'LKNotePredictionHeader,0;LKNotePrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('LK Notes M', 'All', '0,0', '718,1047', 'M-LKNotePrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sai LK Introduction', 'All', '0,0', '718,1047', 'SaiLKIntroduction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sai LK Precautions', 'All', '0,0', '718,1047', 'SaiLKPrecautionPrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Numerology', 'All', '0,0;0,410', '718,400;718,637', 'NumRadical,0;NumAgeYear,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Num Remedies', 'All', '0,0;0,50', '718,40;718,997', 'NumRemediesPredictionHeader,0;NumRemediePrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Num Remedies M', 'All', '0,0', '718,1047', 'M-NumRemediePrediction,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Num Graph', 'All', '0,0;0,460;0,510', '718,450;718,40;718,537', 'NumGraph,0;NumerologyLifeGraphTextHeader,0;NumGraphText,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Num Graph M', 'All', '0,0', '718,1047', 'M-NumGraphText,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Horary', 'All', '0,0', '718,1047', 'HoraryAnalysis,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Horary M', 'All', '0,0', '718,1047', 'M-HoraryAnalysis,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Muhurta Dates', 'All', '0,0', '718,1047', 'MuReport0,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Muhurta Times', 'All', '0,0', '718,1047', 'MuBestTimes,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Muhurta Grades', 'All', '0,0', '718,1047', 'MuGradeDetails,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Lagna Patrika', 'All', '0,0;0,60;368,60;0,110;368,110;0,160;368,160;0,290;0,700;368,700', '718,50;350,40;350,40;350,40;350,40;350,120;350,120;718,400;350,347;350,347', 'MuLagnaPatrikaHeader,0;MuGaneshMantraHeader,0;MuGaneshInvitationMantraHeader,0;MuBaanTelMale,0;MuBaanTelFemale,0;MuLagnaPatrikaSanjoyaMale,0;MuLagnaPatrikaSanjoyaFemale,0;LagnaPatrikaHindiText,0;Chart-LagnaPatrika,0,0;LagnaPatrikaHindiTextBottom,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Muhurta Note', 'All', '0,0', '718,300', 'MuhurtaTextFixed,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Ephemeris', 'All', '0,0;0,70;0,977', '718,60;718,897;718,70', 'PanchangReport4TemplateHeader,0;EphemeriesPlanetReportTemplate,0;PanchBottom,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Retrogression', 'All', '0,0', '718,1047', 'PlanetRetroCombustTemplate,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sunrise Sunset', 'All', '0,0', '718,1047', 'PanchSRSSReport,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sunrise Latitudes', 'All', '0,0', '718,1047', 'PanchSROnLatitude,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Festivals', 'All', '0,0', '718,1047', 'MasikParv_FP,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Sign Entries', 'All', '0,0', '718,1047', 'RasiEntryRetroCombust_FP,0', '12', '0;794;1123;38;38;38;38', '', ''),
 ('Match Tables', 'All', '0,0;0,50;0,380;0,710', '718,48;718,320;718,320;718,337', 'MDetailsHeader,0;MFiveFoldFriendship,0;MSodyaPindas,0;MBeforeRed,0', '2', '0;794;1123;38;38;38;38', '', ''),
 ('Match Tables Girl', 'All', '0,0;0,50;0,380;0,710', '718,48;718,320;718,320;718,337', 'MDetailsHeader,1;MFiveFoldFriendship,1;MSodyaPindas,1;MBeforeRed,1', '2', '0;794;1123;38;38;38;38', '', ''),
 ('Match Points', 'All', '0,0', '718,500', 'MFavourablePoints,0', '2', '0;794;1123;38;38;38;38', '', ''),
 ('Match Reading', 'All', '0,0', '718,1047', 'MatchingPrediction,0', '2', '0;794;1123;38;38;38;38', '', ''),
 ('Match Reading M', 'All', '0,0', '718,1047', 'M-MatchingPrediction,0', '2', '0;794;1123;38;38;38;38', '', ''),
 ('Match Details', 'All', '0,0', '718,1047', 'MDetails,0', '2', '0;794;1123;38;38;38;38', '', ''),
 ('Match Details M', 'All', '0,0', '718,1047', 'M-MDetailsPrediction,0', '2', '0;794;1123;38;38;38;38', '', ''),
 ('Varsh Month', 'All', '0,0;0,130', '718,120;718,120', 'VMonthNumber,0;M-VMonthNumber,0', '3', '0;794;1123;38;38;38;38', '', '');
INSERT INTO PageDesign_SetUpMaster VALUES
 ('A4', 'Horo Start 1', '0;794;1123;38;38;38;38', '0,0', '718,30', 'PrintDate,0', 'Default'),
 ('A4', 'Match Start 1', '0;794;1123;38;38;38;38', '0,0', '718,30', 'PrintDate,0', 'Default');
INSERT INTO ScreenMaster VALUES
 ('PrintDate', '718,30'), ('NativeName', '718,40'), ('HoroHeader', '718,40'),
 ('BirthChartsHeader', '718,40'), ('LagnaChartsWithDashaHeader', '718,40'), ('Mandi', '718,270'),
 ('Fortuna', '718,270'), ('Gulika', '718,237'), ('KarakAwasthaRashmi', '718,500'),
 ('M-KarakAwasthaRashmi', '718,537'), ('Calendar', '718,700'), ('LKVarshChart', '230,260'),
 ('TevaHindiText', '718,767'), ('TevaHLagnaChart', '230,260'), ('TevaHMoonChart', '230,260'),
 ('Dasha-Pratyantar', '350,420'), ('Dasha-CurrentPratyantar', '350,420'),
 ('Dasha-Sookshma', '350,420'), ('Dasha-CurrentSookshma', '350,420'),
 ('Dasha-YoginiComment', '718,183'), ('ParmanentFriendship', '718,250'),
 ('TemporaryFriendship', '718,250'), ('FiveFoldFriendship', '718,250'),
 ('M-VimsopakaStrength', '718,267'), ('M-ParmanentFriendship', '718,330'),
 ('M-FiveFoldFriendship', '718,330'), ('S-PermanentFriendshipHeader', '718,40'),
 ('S-PermanentFriendship', '718,317'),
 ('Shadbal', '718,330'), ('M-Shadbal', '718,330'), ('S-Shadbal', '718,317'),
 ('IshtaPhal', '718,300'), ('YogaKarakStrength', '718,300'), ('YogaKarak', '718,427'),
 ('M-Bhinnashtak-Ascendant', '350,252'), ('M-Bhinnashtak-Sun', '350,252'),
 ('M-Bhinnashtak-Moon', '350,252'), ('M-Bhinnashtak-Mars', '350,252'),
 ('M-Bhinnashtak-Mercury', '350,252'), ('M-Bhinnashtak-Jupiter', '350,252'),
 ('M-Bhinnashtak-Venus', '350,252'), ('M-Bhinnashtak-Saturn', '350,252'),
 ('AshtakVargaHeader', '718,40'), ('BeforeReduction', '718,320'),
 ('AfterTrikonaReduction', '718,320'), ('AfterEkadhipatyaReduction', '718,337'),
 ('M-AfterTrikonaReduction', '718,340'), ('M-AfterEkadhipatyaReduction', '718,340'),
 ('SodyaPindas', '718,347'), ('M-SodyaPindas', '718,340'),
 ('TripapChakra', '718,190'), ('M-TripapChakra', '718,187'), ('NavamsaPredictionHeader', '718,40'),
 ('NavamsaPrediction', '718,997'), ('M-NavamsaPrediction', '718,1047'),
 ('S-NavamsaPrediction', '718,1047'), ('YogaPredictionHeader', '718,40'),
 ('YogaPrediction', '718,997'), ('M-YogaPrediction', '718,1047'),
 ('TransitPredictionMonth', '718,1047'),
 ('TransitReadingDailyHeader', '718,60'), ('TransitPredictionDaily', '718,977'),
 ('TransitPredictionDailyNew', '718,1047'), ('TransitPredictionMonthlyNew', '718,1047'),
 ('UserPrediction', '718,1047'), ('GemSelectionPrediction', '718,500'), ('RatnaPower', '718,537'),
 ('RatnaVicharPrediction', '718,1047'), ('M-FavourableGems', '718,330'),
 ('S-GemSelectionPrediction', '718,330'), ('M-GemSelectionPrediction-I', '718,367'),
 ('M-GemStoneNakshatra', '718,330'), ('GemStoneMantra', '718,330'),
 ('M-GemStoneMantra', '718,367'), ('GemWearingIntroHeader', '718,40'),
 ('GemRemedieTextHeader', '718,40'), ('GemRemedieText', '718,947'),
 ('M-GemRemedieText', '718,1047'), ('S-GemRemedieText', '718,1047'),
 ('S-SadeSatiPeriodHeader', '718,40'), ('SadeSatiPeriod', '718,320'),
 ('SadeSatiPeriod3', '718,320'), ('S-SadeSatiPeriod', '718,337'),
 ('SadesatiPeriodTextHeader', '718,40'), ('SadesatiPeriodText', '718,997'),
 ('M-SadesatiPeriodText', '718,1047'), ('SadesatiRemedieHeader', '718,40'),
 ('SadeSatiPrediction', '718,997'), ('M-SadeSatiPrediction', '718,1047'),
 ('S-SadeSatiPrediction', '718,1047'), ('LKGaneshPhoto', '718,300'), ('LKGaneshShloka', '718,60'),
 ('LKShubhLaabh', '718,60'), ('LKHoroHeader', '718,60'), ('SaiLKTopHead', '718,60'),
 ('LKHousePosition', '718,330'), ('LKFriendship', '718,330'), ('LKGrahRasiPhal', '718,367'),
 ('M-LKFriendship', '718,500'), ('M-LKGrahRasiPhal', '718,537'),
 ('LKVarshCurrentAgeHeader', '718,40'), ('Dasha-LalKitab', '718,600'),
 ('Dasha-LKComment', '718,387'), ('LKDebtsPredictionHeader', '718,40'),
 ('LKDebtsPrediction', '718,997'), ('M-LKDebtsPrediction', '718,1047'),
 ('LKPlanetaryPredictionHeader', '718,40'), ('LKPlanetaryPrediction', '718,997'),
 ('M-LKPlanetaryPrediction', '718,1047'), ('LKTevaHeader', '718,40'), ('LKTeva', '718,997'),
 ('M-LKTeva', '718,1047'), ('LKVarshChartsHeader', '718,40'),
 ('LKVarshPredictionHeader', '718,40'), ('LKVarshPrediction', '718,947'),
 ('M-LKVarshPrediction', '718,1047'), ('LKNotePredictionHeader', '718,40'),
 ('LKNotePrediction', '718,997'), ('M-LKNotePrediction', '718,1047'),
 ('SaiLKIntroduction', '718,1047'),
 ('SaiLKPrecautionPrediction', '718,1047'), ('NumRadical', '718,400'), ('NumAgeYear', '718,637'),
 ('NumRemediesPredictionHeader', '718,40'), ('NumRemediePrediction', '718,997'),
 ('M-NumRemediePrediction', '718,1047'), ('NumGraph', '718,450'),
 ('NumerologyLifeGraphTextHeader', '718,40'), ('NumGraphText', '718,537'),
 ('M-NumGraphText', '718,1047'), ('HoraryAnalysis', '718,1047'), ('M-HoraryAnalysis', '718,1047'),
 ('MuReport0', '718,1047'), ('MuBestTimes', '718,1047'), ('MuGradeDetails', '718,1047'),
 ('MuLagnaPatrikaHeader', '718,50'), ('MuGaneshMantraHeader', '350,40'),
 ('MuGaneshInvitationMantraHeader', '350,40'), ('MuBaanTelMale', '350,40'),
 ('MuBaanTelFemale', '350,40'), ('MuLagnaPatrikaSanjoyaMale', '350,120'),
 ('MuLagnaPatrikaSanjoyaFemale', '350,120'), ('LagnaPatrikaHindiText', '718,400'),
 ('Chart-LagnaPatrika', '350,347'), ('LagnaPatrikaHindiTextBottom', '350,347'),
 ('MuhurtaTextFixed', '718,300'), ('PanchangReport4TemplateHeader', '718,60'),
 ('EphemeriesPlanetReportTemplate', '718,897'), ('PanchBottom', '718,70'),
 ('PlanetRetroCombustTemplate', '718,1047'), ('PanchSRSSReport', '718,1047'),
 ('PanchSROnLatitude', '718,1047'), ('MasikParv_FP', '718,1047'),
 ('RasiEntryRetroCombust_FP', '718,1047'), ('MDetailsHeader', '718,48'),
 ('MFiveFoldFriendship', '718,320'), ('MSodyaPindas', '718,320'), ('MBeforeRed', '718,337'),
 ('MFavourablePoints', '718,500'), ('MatchingPrediction', '718,1047'),
 ('M-MatchingPrediction', '718,1047'), ('MDetails', '718,1047'),
 ('M-MDetailsPrediction', '718,1047'), ('VMonthNumber', '718,120'), ('M-VMonthNumber', '718,120');
-- Texts of the engine stand-ins Prediction, Remedies, LalKitab, Numerology and Matrimony
-- (stubs/LeoCalc): sentence templates by topic, layout (0 English, 1 Hindi) and code.
CREATE TABLE CalcTexts (Topic TEXT, Layout INTEGER, Code INTEGER, Txt TEXT);
INSERT INTO CalcTexts VALUES ('Planet', 1, 0, 'लग्न');
INSERT INTO CalcTexts VALUES ('Planet', 1, 1, 'सूर्य');
INSERT INTO CalcTexts VALUES ('Planet', 1, 2, 'चंद्र');
INSERT INTO CalcTexts VALUES ('Planet', 1, 3, 'मंगल');
INSERT INTO CalcTexts VALUES ('Planet', 1, 4, 'बुध');
INSERT INTO CalcTexts VALUES ('Planet', 1, 5, 'गुरु');
INSERT INTO CalcTexts VALUES ('Planet', 1, 6, 'शुक्र');
INSERT INTO CalcTexts VALUES ('Planet', 1, 7, 'शनि');
INSERT INTO CalcTexts VALUES ('Planet', 1, 8, 'राहु');
INSERT INTO CalcTexts VALUES ('Planet', 1, 9, 'केतु');
INSERT INTO CalcTexts VALUES ('Sign', 1, 1, 'मेष');
INSERT INTO CalcTexts VALUES ('Sign', 1, 2, 'वृषभ');
INSERT INTO CalcTexts VALUES ('Sign', 1, 3, 'मिथुन');
INSERT INTO CalcTexts VALUES ('Sign', 1, 4, 'कर्क');
INSERT INTO CalcTexts VALUES ('Sign', 1, 5, 'सिंह');
INSERT INTO CalcTexts VALUES ('Sign', 1, 6, 'कन्या');
INSERT INTO CalcTexts VALUES ('Sign', 1, 7, 'तुला');
INSERT INTO CalcTexts VALUES ('Sign', 1, 8, 'वृश्चिक');
INSERT INTO CalcTexts VALUES ('Sign', 1, 9, 'धनु');
INSERT INTO CalcTexts VALUES ('Sign', 1, 10, 'मकर');
INSERT INTO CalcTexts VALUES ('Sign', 1, 11, 'कुंभ');
INSERT INTO CalcTexts VALUES ('Sign', 1, 12, 'मीन');
INSERT INTO CalcTexts VALUES ('Day', 0, 0, 'Sunday');
INSERT INTO CalcTexts VALUES ('Day', 0, 1, 'Monday');
INSERT INTO CalcTexts VALUES ('Day', 0, 2, 'Tuesday');
INSERT INTO CalcTexts VALUES ('Day', 0, 3, 'Wednesday');
INSERT INTO CalcTexts VALUES ('Day', 0, 4, 'Thursday');
INSERT INTO CalcTexts VALUES ('Day', 0, 5, 'Friday');
INSERT INTO CalcTexts VALUES ('Day', 0, 6, 'Saturday');
INSERT INTO CalcTexts VALUES ('Day', 1, 0, 'रविवार');
INSERT INTO CalcTexts VALUES ('Day', 1, 1, 'सोमवार');
INSERT INTO CalcTexts VALUES ('Day', 1, 2, 'मंगलवार');
INSERT INTO CalcTexts VALUES ('Day', 1, 3, 'बुधवार');
INSERT INTO CalcTexts VALUES ('Day', 1, 4, 'गुरुवार');
INSERT INTO CalcTexts VALUES ('Day', 1, 5, 'शुक्रवार');
INSERT INTO CalcTexts VALUES ('Day', 1, 6, 'शनिवार');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 1, 'The Moon passes house <House> from your Moon sign and brings a fresh start and good health.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 2, 'The Moon passes house <House> from your Moon sign and brings expenses; guard your words and your money.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 3, 'The Moon passes house <House> from your Moon sign and brings courage and success in efforts.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 4, 'The Moon passes house <House> from your Moon sign and brings unrest at home; rest and be patient.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 5, 'The Moon passes house <House> from your Moon sign and brings worries about children and plans; avoid risks.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 6, 'The Moon passes house <House> from your Moon sign and brings victory over rivals and good health.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 7, 'The Moon passes house <House> from your Moon sign and brings company, partnership and pleasant meetings.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 8, 'The Moon passes house <House> from your Moon sign and brings obstacles and fatigue; avoid disputes.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 9, 'The Moon passes house <House> from your Moon sign and brings delays in luck; keep to your duties.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 10, 'The Moon passes house <House> from your Moon sign and brings success at work and recognition.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 11, 'The Moon passes house <House> from your Moon sign and brings gains and the fulfilment of wishes.');
INSERT INTO CalcTexts VALUES ('MoonHouse', 0, 12, 'The Moon passes house <House> from your Moon sign and brings losses and travel; spend with care.');
INSERT INTO CalcTexts VALUES ('Tara', 0, 1, 'Janma tara: a day of mixed results; go slowly.');
INSERT INTO CalcTexts VALUES ('Tara', 0, 2, 'Sampat tara: a day of wealth and gains.');
INSERT INTO CalcTexts VALUES ('Tara', 0, 3, 'Vipat tara: a day of dangers; postpone important work.');
INSERT INTO CalcTexts VALUES ('Tara', 0, 4, 'Kshema tara: a day of well-being.');
INSERT INTO CalcTexts VALUES ('Tara', 0, 5, 'Pratyak tara: a day of obstacles; avoid new starts.');
INSERT INTO CalcTexts VALUES ('Tara', 0, 6, 'Sadhana tara: a day of achievement.');
INSERT INTO CalcTexts VALUES ('Tara', 0, 7, 'Naidhana tara: a difficult day; take care of health.');
INSERT INTO CalcTexts VALUES ('Tara', 0, 8, 'Mitra tara: a friendly and helpful day.');
INSERT INTO CalcTexts VALUES ('Tara', 0, 9, 'Parama Mitra tara: a very favourable day.');
INSERT INTO CalcTexts VALUES ('DayArea', 0, 1, 'Work and money (Moon in house <House>):');
INSERT INTO CalcTexts VALUES ('DayArea', 0, 2, 'Family and relations (Moon in house <House>):');
INSERT INTO CalcTexts VALUES ('DayArea', 0, 3, 'Health and mind (Moon in house <House>):');
INSERT INTO CalcTexts VALUES ('Rating', 0, 0, 'The results are good.');
INSERT INTO CalcTexts VALUES ('Rating', 0, 1, 'The results are mixed.');
INSERT INTO CalcTexts VALUES ('Rating', 0, 2, 'The results are weak; be careful.');
INSERT INTO CalcTexts VALUES ('MahTransit', 0, 0, 'This month the Sun transits house <House1> and Jupiter house <House2> from your Moon sign.');
INSERT INTO CalcTexts VALUES ('MahSection', 0, 1, 'In general matters this month:');
INSERT INTO CalcTexts VALUES ('MahSection', 0, 2, 'In health this month:');
INSERT INTO CalcTexts VALUES ('MahSection', 0, 3, 'In finance this month:');
INSERT INTO CalcTexts VALUES ('MahSection', 0, 4, 'In career and business this month:');
INSERT INTO CalcTexts VALUES ('MahSection', 0, 5, 'In family matters this month:');
INSERT INTO CalcTexts VALUES ('MahSection', 0, 6, 'In love and marriage this month:');
INSERT INTO CalcTexts VALUES ('MahSection', 0, 7, 'In travel this month:');
INSERT INTO CalcTexts VALUES ('MahSection', 0, 8, 'In home affairs this month:');
INSERT INTO CalcTexts VALUES ('RatnaIntro', 0, 0, 'Gemstones strengthen the planets whose rays they carry. The stones below are ranked by the strength of their planets in your horoscope.');
INSERT INTO CalcTexts VALUES ('RatnaIntro', 1, 0, 'रत्न अपने ग्रह की किरणों को बल देते हैं। आपकी कुंडली में ग्रहों के बल के अनुसार रत्नों का क्रम नीचे दिया गया है।');
INSERT INTO CalcTexts VALUES ('RatnaIntro', 0, 1, 'A stone of a strong and favourable planet may be worn; a stone of a weak or unfavourable planet should be avoided.');
INSERT INTO CalcTexts VALUES ('RatnaIntro', 1, 1, 'बलवान और शुभ ग्रह का रत्न धारण किया जा सकता है; निर्बल या अशुभ ग्रह का रत्न नहीं पहनना चाहिए।');
INSERT INTO CalcTexts VALUES ('RatnaIntro', 0, 2, 'Wear a stone only after checking it in your own horoscope.');
INSERT INTO CalcTexts VALUES ('RatnaIntro', 1, 2, 'रत्न अपनी कुंडली के अनुसार जांच कर ही धारण करें।');
INSERT INTO CalcTexts VALUES ('RatnaHouse', 0, 0, '<Planet> is strong in house <House>; its stone supports the matters of this house.');
INSERT INTO CalcTexts VALUES ('RatnaHouse', 0, 1, '<Planet> is weak in house <House>; its stone may trouble the matters of this house.');
INSERT INTO CalcTexts VALUES ('RatnaHouse', 1, 0, '<Planet> <House> भाव में बलवान है; इसका रत्न इस भाव के फलों को बढ़ाएगा।');
INSERT INTO CalcTexts VALUES ('RatnaHouse', 1, 1, '<Planet> <House> भाव में निर्बल है; इसका रत्न इस भाव के फलों में बाधा दे सकता है।');
INSERT INTO CalcTexts VALUES ('RatnaLagna', 0, 0, 'For the <Sign> ascendant <Planet> rules a trine and is a benefic; its stone is favourable.');
INSERT INTO CalcTexts VALUES ('RatnaLagna', 1, 0, '<Sign> लग्न के लिए <Planet> त्रिकोण का स्वामी और शुभ है; इसका रत्न अनुकूल है।');
INSERT INTO CalcTexts VALUES ('RatnaLagna', 0, 1, 'For the <Sign> ascendant <Planet> rules an angle; its stone gives mixed results.');
INSERT INTO CalcTexts VALUES ('RatnaLagna', 1, 1, '<Sign> लग्न के लिए <Planet> केंद्र का स्वामी है; इसका रत्न मिश्रित फल देगा।');
INSERT INTO CalcTexts VALUES ('RatnaLagna', 0, 2, 'For the <Sign> ascendant <Planet> rules a house of loss or illness; avoid its stone.');
INSERT INTO CalcTexts VALUES ('RatnaLagna', 1, 2, '<Sign> लग्न के लिए <Planet> त्रिक भाव का स्वामी है; इसका रत्न न पहनें।');
INSERT INTO CalcTexts VALUES ('RatnaLagna', 0, 3, 'For the <Sign> ascendant <Planet> rules no key house; wear its stone only when the planet is strong.');
INSERT INTO CalcTexts VALUES ('RatnaLagna', 1, 3, '<Sign> लग्न के लिए <Planet> किसी मुख्य भाव का स्वामी नहीं है; ग्रह बलवान हो तभी इसका रत्न पहनें।');
INSERT INTO CalcTexts VALUES ('RatnaWear', 0, 0, 'Wear the stone of <Planet> on a <Day> morning of the bright fortnight, after a prayer to <Planet>.');
INSERT INTO CalcTexts VALUES ('RatnaWear', 1, 0, '<Planet> का रत्न शुक्ल पक्ष के किसी <Day> की सुबह <Planet> की प्रार्थना के बाद धारण करें।');
INSERT INTO CalcTexts VALUES ('RatnaBand', 0, 1, 'most favourable');
INSERT INTO CalcTexts VALUES ('RatnaBand', 1, 1, 'सबसे शुभ');
INSERT INTO CalcTexts VALUES ('RatnaBand', 0, 2, 'favourable');
INSERT INTO CalcTexts VALUES ('RatnaBand', 1, 2, 'शुभ');
INSERT INTO CalcTexts VALUES ('RatnaBand', 0, 3, 'weak');
INSERT INTO CalcTexts VALUES ('RatnaBand', 1, 3, 'कमजोर');
INSERT INTO CalcTexts VALUES ('RatnaBand', 0, 4, 'unfavourable');
INSERT INTO CalcTexts VALUES ('RatnaBand', 1, 4, 'अशुभ');
INSERT INTO CalcTexts VALUES ('RatnaForm', 0, 0, '<Ratna1> is the <Band> stone for you.');
INSERT INTO CalcTexts VALUES ('RatnaForm', 1, 0, '<Ratna1> आपके लिए <Band> रत्न है।');
INSERT INTO CalcTexts VALUES ('RatnaForm', 0, 1, '<Ratna1> and <Ratna2> are the <Band> stones for you.');
INSERT INTO CalcTexts VALUES ('RatnaForm', 1, 1, '<Ratna1> तथा <Ratna2> आपके लिए <Band> रत्न हैं।');
INSERT INTO CalcTexts VALUES ('RatnaForm', 0, 2, '<LifeStone> is also your life stone, of the lord of your ascendant.');
INSERT INTO CalcTexts VALUES ('RatnaForm', 1, 2, '<LifeStone> आपका जीवन रत्न भी है, जो लग्नेश का रत्न है।');
INSERT INTO CalcTexts VALUES ('RatnaForm', 0, 3, '<LuckyStone> is also your lucky stone, of the lord of your ninth house.');
INSERT INTO CalcTexts VALUES ('RatnaForm', 1, 3, '<LuckyStone> आपका भाग्य रत्न भी है, जो नवमेश का रत्न है।');
INSERT INTO CalcTexts VALUES ('RatnaForm', 0, 4, '<Karak1> is the stone of the significator of your chart.');
INSERT INTO CalcTexts VALUES ('RatnaForm', 1, 4, '<Karak1> आपकी कुंडली के कारक ग्रह का रत्न है।');
INSERT INTO CalcTexts VALUES ('RatnaForm', 0, 5, '<Karak1> and <Karak2> are the stones of the significators of your chart.');
INSERT INTO CalcTexts VALUES ('RatnaForm', 1, 5, '<Karak1> तथा <Karak2> आपकी कुंडली के कारक ग्रहों के रत्न हैं।');
INSERT INTO CalcTexts VALUES ('RatnaForm', 0, 6, 'This stone may be worn for a long time.');
INSERT INTO CalcTexts VALUES ('RatnaForm', 1, 6, 'यह रत्न लंबे समय तक धारण किया जा सकता है।');
INSERT INTO CalcTexts VALUES ('RatnaForm', 0, 7, 'These stones may be worn together.');
INSERT INTO CalcTexts VALUES ('RatnaForm', 1, 7, 'ये रत्न साथ में धारण किए जा सकते हैं।');
INSERT INTO CalcTexts VALUES ('RatnaForm', 0, 255, 'No stone falls in the <Band> group.');
INSERT INTO CalcTexts VALUES ('RatnaForm', 1, 255, '<Band> वर्ग में कोई रत्न नहीं है।');
INSERT INTO CalcTexts VALUES ('Reading', 0, 0, 'Your ascendant is <Sign>. Its lord <Planet> stands in house <House>, so the matters of that house shape your life.');
INSERT INTO CalcTexts VALUES ('Reading', 0, 1, 'Your Moon is in <Sign>, in nakshatra <Nakshatra>; it colours your mind and feelings.');
INSERT INTO CalcTexts VALUES ('Reading', 0, 2, '<Planet> is in <Sign> in house <House>.');
INSERT INTO CalcTexts VALUES ('Dignity', 0, 0, 'It is exalted and gives its best results.');
INSERT INTO CalcTexts VALUES ('Dignity', 0, 1, 'It is in its own sign and is strong.');
INSERT INTO CalcTexts VALUES ('Dignity', 0, 2, 'It is in a friendly sign and does well.');
INSERT INTO CalcTexts VALUES ('Dignity', 0, 3, 'It is in a neutral sign and gives average results.');
INSERT INTO CalcTexts VALUES ('Dignity', 0, 4, 'It is in an enemy''s sign and struggles.');
INSERT INTO CalcTexts VALUES ('Dignity', 0, 5, 'It is debilitated and needs care.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 1, 'Your lucky numbers are <Number> and its friends <Friends>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 3, 'Start important work on <Day>, the day of <Planet>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 4, 'Your lucky dates are <Dates> of every month.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 5, 'Wear the colours of <Planet>; they suit number <Number>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 6, 'Wear the gemstone of <Planet>, the ruler of number <Number>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 7, 'When the main stone of <Planet> cannot be had, wear a substitute stone of <Planet>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 8, 'The metal of <Planet> helps number <Number>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 9, 'Face the direction of <Planet> for study and prayer.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 10, 'Number <Number> is ruled by <Planet>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 11, 'Worship the deity of <Planet>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 12, 'Recite the mantra of <Planet> on <Day>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 13, 'Fast on <Day> to strengthen <Planet>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 14, 'Give the things of <Planet> in charity on <Day>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 15, 'People born under <Friends> get on well with you.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 16, 'Be careful with the numbers <Enemies>.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 17, 'The months whose number reduces to <Number> favour you.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 18, 'The years of your life that reduce to <Number> bring progress.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 19, 'Keep to a regular routine; <Planet> rules your health.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 20, 'Work in the fields of <Planet> brings success.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 21, 'Partners of the numbers <Friends> suit you.');
INSERT INTO CalcTexts VALUES ('NumRemedy', 0, 22, 'Spell your name so that it reduces to <Number> or one of <Friends>.');
INSERT INTO CalcTexts VALUES ('DashaNote', 0, 0, 'lord of <Houses>, in house <House>');
INSERT INTO CalcTexts VALUES ('DashaNote', 0, 1, 'in house <House>');
INSERT INTO CalcTexts VALUES ('LKDebtName', 0, 1, 'Debt of the self');
INSERT INTO CalcTexts VALUES ('LKDebtName', 0, 2, 'Debt of the mother');
INSERT INTO CalcTexts VALUES ('LKDebtName', 0, 3, 'Debt of the brothers');
INSERT INTO CalcTexts VALUES ('LKDebtName', 0, 4, 'Debt of the sister and daughter');
INSERT INTO CalcTexts VALUES ('LKDebtName', 0, 5, 'Debt of the forefathers');
INSERT INTO CalcTexts VALUES ('LKDebtName', 0, 6, 'Debt of the wife');
INSERT INTO CalcTexts VALUES ('LKDebtName', 0, 7, 'Debt of cruelty');
INSERT INTO CalcTexts VALUES ('LKDebtName', 0, 8, 'Debt of the unborn');
INSERT INTO CalcTexts VALUES ('LKDebtName', 0, 9, 'Debt of speech');
INSERT INTO CalcTexts VALUES ('LKDebt', 0, 0, 'This debt belongs to <Planet>. It arises when an enemy of <Planet> sits in its permanent house, house <House>.');
INSERT INTO CalcTexts VALUES ('LKDebtYes', 0, 0, 'An enemy of <Planet> occupies its permanent house: the debt of <Planet> shows in this horoscope. Serve and feed the people <Planet> stands for and keep its things clean.');
INSERT INTO CalcTexts VALUES ('LKDebtNo', 0, 0, 'No enemy of <Planet> occupies its permanent house: this debt does not show in this horoscope.');
INSERT INTO CalcTexts VALUES ('LKPlanet', 0, 1, '<Planet> in house <House>. The Sun stands for government, father and self-respect.');
INSERT INTO CalcTexts VALUES ('LKPlanet', 0, 2, '<Planet> in house <House>. The Moon stands for mother, mind and peace.');
INSERT INTO CalcTexts VALUES ('LKPlanet', 0, 3, '<Planet> in house <House>. Mars stands for brothers, courage and property.');
INSERT INTO CalcTexts VALUES ('LKPlanet', 0, 4, '<Planet> in house <House>. Mercury stands for speech, sisters and trade.');
INSERT INTO CalcTexts VALUES ('LKPlanet', 0, 5, '<Planet> in house <House>. Jupiter stands for teachers, wisdom and forefathers.');
INSERT INTO CalcTexts VALUES ('LKPlanet', 0, 6, '<Planet> in house <House>. Venus stands for wife, comfort and art.');
INSERT INTO CalcTexts VALUES ('LKPlanet', 0, 7, '<Planet> in house <House>. Saturn stands for labour, machines and the law.');
INSERT INTO CalcTexts VALUES ('LKPlanet', 0, 8, '<Planet> in house <House>. Rahu stands for in-laws, electricity and sudden events.');
INSERT INTO CalcTexts VALUES ('LKPlanet', 0, 9, '<Planet> in house <House>. Ketu stands for sons, travel and dogs.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 1, 'The first house is the throne: the planet here rules the native''s life.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 2, 'The second house is the temple of wealth and family.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 3, 'The third house gives brothers and courage.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 4, 'The fourth house is the sea of peace, mother and home.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 5, 'The fifth house gives children and learning.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 6, 'The sixth house holds enemies, illness and service.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 7, 'The seventh house is marriage and partnership.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 8, 'The eighth house is the house of death and hidden trouble.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 9, 'The ninth house is luck and the forefathers'' blessing.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 10, 'The tenth house is work and the father''s standing.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 11, 'The eleventh house gives income and gains.');
INSERT INTO CalcTexts VALUES ('LKHouse', 0, 12, 'The twelfth house is the bed of expenses, sleep and faraway places.');
INSERT INTO CalcTexts VALUES ('LKYear', 0, 0, 'In year <Year> of life the first house of the year chart holds: <Planets>.');
INSERT INTO CalcTexts VALUES ('LKYear', 0, 1, 'In year <Year> <Planet> moves to house <House> of the year chart.');
INSERT INTO CalcTexts VALUES ('LKYear', 0, 2, 'no planet');
INSERT INTO CalcTexts VALUES ('LKSpecial', 0, 14, 'Year <Year>: the planets of the first house of the year chart (<Planets>) rule this year.');
INSERT INTO CalcTexts VALUES ('LKSpecial', 0, 15, 'Year <Year>: the planets of the eighth house of the year chart (<Planets>) call for remedies this year.');
INSERT INTO CalcTexts VALUES ('LKSpecialPlanet', 0, 14, 'Keep <Planet> strong this year: honour what it stands for.');
INSERT INTO CalcTexts VALUES ('LKSpecialPlanet', 0, 15, 'Pacify <Planet> this year: give away its things on its weekday.');
INSERT INTO CalcTexts VALUES ('Match', 0, 0, 'Guna matching of <Name.1> and <Name.2>: varna <Varna>, vashya <Vashya>, tara <Tara>, yoni <Yoni>, graha maitri <Maitri>, gana <Gana>, bhakoot <Bhakoot>, nadi <Nadi>; in all <Total> of 36 points. <Verdict>');
INSERT INTO CalcTexts VALUES ('Match', 0, 1, 'Bhakoot gives <Bhakoot> of 7 points and nadi <Nadi> of 8 points.');
INSERT INTO CalcTexts VALUES ('Match', 0, 2, 'Mars is checked in the houses 1, 2, 4, 7, 8 and 12 of both horoscopes.');
INSERT INTO CalcTexts VALUES ('Match', 0, 3, 'The major period of <Planet1> runs for <Name.1> and that of <Planet2> for <Name.2>.');
INSERT INTO CalcTexts VALUES ('Match', 0, 4, 'For <Name.1>: the match gives <Total> of 36 points. <Verdict>');
INSERT INTO CalcTexts VALUES ('Match', 0, 5, 'For <Name.2>: the match gives <Total> of 36 points. <Verdict>');
INSERT INTO CalcTexts VALUES ('Match', 0, 6, '<Name.1> and <Name.2> agree in <Count> of the 8 kootas, with <Total> of 36 points.');
INSERT INTO CalcTexts VALUES ('Match', 0, 7, 'Can the boy and the girl marry? <Verdict>');
INSERT INTO CalcTexts VALUES ('MatchVerdict', 0, 0, 'The match is acceptable.');
INSERT INTO CalcTexts VALUES ('MatchVerdict', 0, 1, 'The match is below the 18 points needed and is not advised.');
INSERT INTO CalcTexts VALUES ('MatchVashya', 0, 1, 'The Moon of <Who> is in the first half of its sign.');
INSERT INTO CalcTexts VALUES ('MatchVashya', 0, 2, 'The Moon of <Who> is in the second half of its sign.');
INSERT INTO CalcTexts VALUES ('MatchDosha', 0, 0, 'There is bhakoot dosha.');
INSERT INTO CalcTexts VALUES ('MatchDosha', 0, 1, 'There is no bhakoot dosha.');
INSERT INTO CalcTexts VALUES ('MatchDosha', 0, 2, 'There is nadi dosha: both have the same nadi.');
INSERT INTO CalcTexts VALUES ('MatchDosha', 0, 3, 'There is no nadi dosha.');
INSERT INTO CalcTexts VALUES ('MatchManglik', 0, 0, 'Neither is manglik.');
INSERT INTO CalcTexts VALUES ('MatchManglik', 0, 1, '<Name.2> is manglik and <Name.1> is not.');
INSERT INTO CalcTexts VALUES ('MatchManglik', 0, 2, '<Name.1> is manglik and <Name.2> is not.');
INSERT INTO CalcTexts VALUES ('MatchManglik', 0, 3, 'Both are manglik, so the dosha cancels.');
INSERT INTO CalcTexts VALUES ('MatchDasha', 0, 1, 'The period lords are friends: a harmonious time together.');
INSERT INTO CalcTexts VALUES ('MatchDasha', 0, 2, 'The period lords are neutral: an ordinary time together.');
INSERT INTO CalcTexts VALUES ('MatchDasha', 0, 3, 'The period lords are enemies: a time of friction.');

-- Chart styles (LeoChart)
CREATE TABLE chartstyle (ChartStyleName TEXT, Active INTEGER, N TEXT, S TEXT, B TEXT, O TEXT, W TEXT);
INSERT INTO chartstyle VALUES ('style1', 1, '0,0,250,250', '0,0,250,250', '0,0,250,250', '0,0,250,250', '0,0,250,250');
INSERT INTO chartstyle VALUES ('style2', 0, '0,0,250,250', '0,0,250,250', '0,0,250,250', '0,0,250,250', '0,0,250,250');
