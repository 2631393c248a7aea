-- LeoStar: the client orders. DBModule builds LeoStar.db from this script.
CREATE TABLE ClientOrderDetails (orderno TEXT, horostring TEXT);
INSERT INTO ClientOrderDetails VALUES ('112920', '112920#;$13/12/2026#;$Astro Services#;$Horoscope+ Match Report#;$#;$English#;$Ravi Kumar#;$0#;$15/08/1985#;$10:30:00#;$India#;$Maharashtra#;$Mumbai#;$Mumbai#;$19:04:00:N#;$72:52:00:E#;$82:30:00:E#;$S#;$#;$Priya Sharma#;$1#;$22/03/1988#;$06:15:00#;$India#;$Delhi#;$New Delhi#;$New Delhi#;$28:39:00:N#;$77:13:00:E#;$82:30:00:E#;$S#;$#;$1#;$1');
