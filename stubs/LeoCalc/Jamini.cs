// Stand-in for the outside calculation library (LeoCalc.Jamini): Jaimini chara karakas, the
// avasthas (states) and the rashmis (rays) of the Sun..Ketu of the active set, indexed 1..9.
// Conventions as in Astronomy.cs.
namespace LeoCalc
{
    public class Jamini
    {
        // Rays of the Sun..Saturn at exaltation.
        private static readonly double[] MaximumRays = { 0, 10, 9, 5, 5, 7, 8, 5 };

        // Deeptadi state of each dignity code: Deepta, Swastha, Shanta, Dina, Dukhita, Khala.
        private static readonly sbyte[] DeeptadiStates = { 0, 1, 3, 4, 5, 7 };

        /// <summary>
        /// Chara karakas 1 (atma) .. 8 (dara) of the Sun..Rahu by degrees within the sign, highest
        /// first (Rahu counted backwards from the end of the sign); Ketu shares Rahu's.
        /// </summary>
        public void CallKarakCalc(out short[] karakIds)
        {
            double[] degree = Teva.Chart().PlanetDegree;
            double[] inSign = new double[9];
            for (int body = 1; body <= 8; body++)
                inSign[body] = body == 8 ? 30d - degree[8] % 30d : degree[body] % 30d;
            karakIds = new short[10];
            for (int body = 1; body <= 8; body++)
            {
                karakIds[body] = 1;
                for (int other = 1; other <= 8; other++)
                {
                    if (inSign[other] > inSign[body] || inSign[other] == inSign[body] && other < body)
                        karakIds[body]++;
                }
            }
            karakIds[9] = karakIds[8];
        }

        /// <summary>
        /// Baladi (0 infant .. 4 dead, by fifths of the sign, reversed in even signs), Jagradadi
        /// (0 awake in exaltation or own sign, 1 dreaming with friends or neutrals, 2 asleep) and
        /// Deeptadi (by dignity, 8 Kopa when combust) states.
        /// </summary>
        public void CallAvasthaCalc(out sbyte[] baladi, out sbyte[] jagradadi, out sbyte[] deeptadi)
        {
            SetClass set = Teva.Chart();
            baladi = new sbyte[10];
            jagradadi = new sbyte[10];
            deeptadi = new sbyte[10];
            for (int body = 1; body <= 9; body++)
            {
                int sixth = (int)(set.PlanetDegree[body] % 30d / 6d);
                int dignity = Astronomy.Dignity(body, set.Rasi[body]);
                baladi[body] = (sbyte)(set.Rasi[body] % 2 == 0 ? 4 - sixth : sixth);
                jagradadi[body] = (sbyte)(dignity <= 1 ? 0 : dignity <= 3 ? 1 : 2);
                deeptadi[body] = set.Combust[body] == 1 ? (sbyte)8 : DeeptadiStates[dignity];
            }
        }

        /// <summary>Rays of the Sun..Saturn, full at exaltation and none at debilitation, and each one's share of all rays in percent.</summary>
        public void CallRashmiCalc(out float[] values, out float[] percents)
        {
            double[] degree = Teva.Chart().PlanetDegree;
            values = new float[10];
            percents = new float[10];
            float total = 0f;
            for (int body = 1; body <= 7; body++)
            {
                values[body] = (float)(MaximumRays[body] * (180d - Astronomy.Separation(degree[body], Astronomy.ExaltDegrees[body])) / 180d);
                total += values[body];
            }
            for (int body = 1; body <= 7; body++)
                percents[body] = values[body] * 100f / total;
        }
    }
}
