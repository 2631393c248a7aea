// Stand-in for the outside calculation library (LeoCalc): one time slot of the muhurta engine
// (an element of Muhurta.Alf). Written from the program's callers.
namespace LeoCalc
{
    public class MuhurtaSlot
    {
        /// <summary>The panchang of the slot's middle.</summary>
        public MuhurtaPanchang MuArr;

        /// <summary>Universal day number at which the slot ends (the next slot's start).</summary>
        public double ToTime;

        /// <summary>Sign 0..11 of the lagna.</summary>
        public byte Lagna;

        /// <summary>Rejection flags of the slot, 1 where rejected; 53 places, see Muhurta.</summary>
        public byte[] FlagRej;

        /// <summary>Number of benefics (Moon, Mercury, Jupiter, Venus) in an angle or trine from the lagna.</summary>
        public int IshtaGrahNo;

        /// <summary>Strength out of 20: the share of the slot's rejection flags that are clear.</summary>
        public double Vimshopakbala;
    }
}
