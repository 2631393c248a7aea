// Stand-in for the outside calculation library (LeoCalc.House_KP): the Krishnamurti (KP) horary
// ascendant and the part of fortune of the active set. Conventions as in Astronomy.cs.
using System.Collections.Generic;

namespace LeoCalc
{
    public class House_KP
    {
        /// <summary>Part of fortune: ascendant plus Moon less Sun; its degrees in the sign and sign 1..12.</summary>
        public void CallFortuna(out double longitude, out byte sign)
        {
            double[] degree = Teva.Chart().PlanetDegree;
            Astrology.SplitSign(Astronomy.Normalize(degree[0] + degree[2] - degree[1]), out longitude, out sign);
        }

        /// <summary>
        /// Puts the active set's ascendant at the start of KP horary number 1..249: the zodiac cut
        /// into the Vimshottari subs of the 27 nakshatras, split again where a sign ends inside a sub.
        /// Other numbers leave the ascendant of the birth time.
        /// </summary>
        public void CuspCal(short kpNumber)
        {
            SetClass set = Teva.Chart();
            List<double> starts = new List<double>();
            double position = 0d;
            for (int nakshatra = 0; nakshatra < 27; nakshatra++)
            {
                for (int sub = 0; sub < 9; sub++)
                {
                    double length = Panchang.NakshatraWidth * Dashas.VimshottariYears[(nakshatra + sub) % 9] / 120d;
                    double signEnd = (System.Math.Floor(position / 30d) + 1d) * 30d;
                    starts.Add(position);
                    if (signEnd > position + 1e-9 && signEnd < position + length - 1e-9)
                        starts.Add(signEnd);
                    position += length;
                }
            }
            if (kpNumber < 1 || kpNumber > starts.Count)
                return;
            set.PlanetDegree[0] = starts[kpNumber - 1];
            set.Rasi[0] = (byte)(starts[kpNumber - 1] / 30d + 1d);
        }
    }
}
