// Stand-in for the outside calculation library (LeoCalc): the panchang of a muhurta moment (the
// MuArr of a Muhurta.Alf slot and the elements of Muhurta.MuhurtaArray). Written from the
// program's callers; numbers as in Panchang.
namespace LeoCalc
{
    public class MuhurtaPanchang
    {
        /// <summary>Tithi 1..30.</summary>
        public byte Tithi;

        /// <summary>Weekday 0..6 from Sunday of the sunrise-to-sunrise day.</summary>
        public byte Vaar;

        /// <summary>Solar month: the Sun's sign 0..11.</summary>
        public byte Mah;

        /// <summary>Yoga 0..26.</summary>
        public byte Yoga;

        /// <summary>Karan 0..10.</summary>
        public byte Karan;

        /// <summary>Sign 0..11 of every body (Astronomy's numbers: 0 lagna, 1 Sun, 2 Moon ...).</summary>
        public byte[] Rasi;

        /// <summary>Nakshatra 0..26 of every body.</summary>
        public byte[] Nakshatra;

        /// <summary>Rejection flags, 1 where rejected; 53 places, see Muhurta.</summary>
        public byte[] FlagRej;
    }
}
