// Stand-in for the outside calculation library's muhurta engine, which the program reaches through
// its field MuhurtaEngine (the type's own name never appears there): the auspicious times at the
// active set's place from its date of birth to the last date of the stored muhurta input. A plain
// engine written from the program's callers, not the maker's engine.
//
// - The muhurta input (table MuhurtaStrings of LeoMaster, kept by AppSettings.SaveMuhurtaInput)
//   reads "category#subIndex#last date dd/MM/yyyy"; category and subIndex pick the rules row of
//   table MuhurtaCategory. Without a row every tithi, nakshatra and weekday is allowed; without a
//   last date the range is the first date alone.
// - A day runs from sunrise to sunrise and is cut into slots where the lagna changes sign. Alf[0]
//   is the sunrise; Alf[k] is slot k - 1, which starts at Alf[k - 1].ToTime.
// - Rejection flags (1 = rejected) of a slot's panchang: 0 nakshatra, 1 tithi, 3 weekday outside the
//   rules; 2 a bad yoga; 4 the Vishti karan; 11 the Sun in Sagittarius or Pisces; 51 the Moon in
//   Scorpio; of the slot: 52 the Moon in the 6th, 8th or 12th sign from the lagna. A slot is of kind
//   1 (rejected) when the rules reject it, 0 (good) with no flag set, else 2; its score is the share
//   of these eight flags clear, in percent. A date's quality is the best kind of its slots.
using System;
using System.Collections.Generic;
using System.Data;

namespace LeoCalc
{
    public class Muhurta
    {
        /// <summary>The sunrise and the slots of the loaded day.</summary>
        public MuhurtaSlot[] Alf;

        /// <summary>The marriage lines of each Alf place; null unless the rules count them.</summary>
        public _VivahArray[] VivahArray;

        /// <summary>Eight places of panchang records, set by SetRecForMuArr.</summary>
        public MuhurtaPanchang[] MuhurtaArray = new MuhurtaPanchang[8];

        private static readonly int[] BadYogas = { 0, 5, 8, 9, 12, 14, 16, 18, 26 };
        private static readonly int[] GoodHouses = { 1, 4, 5, 7, 9, 10 };

        // Nakshatras counted on from each body's own (Sun..Rahu) that its kick (latta) falls on; counts
        // of the Moon's nakshatra from the Sun's that bring upagraha; the dagdha tithi of each Sun sign.
        private static readonly int[] LattaSteps = { 0, 11, 0, 2, -6, 5, -4, 7, -8, 0 };
        private static readonly int[] UpagrahaCounts = { 5, 7, 8, 10, 14, 15, 18, 19, 21, 22, 23, 24, 25 };
        private static readonly int[] DagdhaTithis = { 6, 4, 8, 6, 10, 8, 12, 10, 2, 12, 4, 2 };

        private readonly List<double> dates = new List<double>();
        private readonly Dictionary<double, object[]> filled = new Dictionary<double, object[]>();
        private DataRow rules;
        private double first, loaded = double.NaN;
        private byte[] kinds;
        private int[] scores;

        /// <summary>
        /// Reads the muhurta input and lists the dates of its range: Date ("dd/MM/yyyy"), Day (weekday)
        /// and Quality (the best slot kind). Mode 0 lists every date, mode 1 those with a slot not rejected.
        /// </summary>
        public DataTable CallFillDates(byte mode)
        {
            string[] input = Convert.ToString(DBModule.GetExecuteScalar("select MuInputString from MuhurtaStrings", "LeoMaster", true)).Split('#');
            rules = null;
            foreach (DataRow row in DBModule.GetDataTable("select * from MuhurtaCategory", "LeoMaster", true).Rows)
            {
                if (input.Length > 1 && row["CategoryIndex"].ToString() == input[0].Trim() && row["SubIndex"].ToString() == input[1].Trim())
                    rules = row;
            }
            first = Panchang.Midnight(GlobalFunction.ActiveSet.DOB);
            double last = first;
            if (input.Length > 2)
            {
                DtType to = new DtType();
                to.StrToDtType(input[2]);
                last = Panchang.Midnight(to);
            }
            DataTable table = new DataTable();
            table.Columns.Add("Date", typeof(string));
            table.Columns.Add("Day", typeof(int));
            table.Columns.Add("Quality", typeof(byte));
            dates.Clear();
            filled.Clear();
            loaded = double.NaN;
            for (double day = first; day <= last; day++)
            {
                Fill(day);
                byte quality = (byte)(Array.IndexOf(kinds, (byte)0) >= 0 ? 0 : Array.IndexOf(kinds, (byte)2) >= 0 ? 2 : 1);
                if (mode != 0 && quality == 1)
                    continue;
                table.Rows.Add(Remedies.DateText(day - Panchang.Offset()), Panchang.Weekday(day), quality);
                dates.Add(day);
            }
            return table;
        }

        /// <summary>
        /// Loads a listed date (past the list: the range's first date and days on) and gives its slots:
        /// start and end ("HH:mm"), score and lagna sign; each slot's kind and its place in Alf.
        /// </summary>
        public DataTable CallFillTime(int day, out byte[] rowKinds, out int[] rowOffsets)
        {
            Load(day);
            DataTable table = new DataTable();
            table.Columns.Add("Start", typeof(string));
            table.Columns.Add("End", typeof(string));
            table.Columns.Add("Score", typeof(int));
            table.Columns.Add("Lagna", typeof(int));
            TmType time = new TmType();
            rowOffsets = new int[kinds.Length];
            for (int slot = 0; slot < kinds.Length; slot++)
            {
                rowOffsets[slot] = slot + 1;
                table.Rows.Add(time.TimeStr(Alf[slot].ToTime), time.TimeStr(Alf[slot + 1].ToTime), scores[slot], Alf[slot + 1].Lagna);
            }
            rowKinds = (byte[])kinds.Clone();
            return table;
        }

        /// <summary>The chart of a slot, the sign 0..11 of every body at its middle, and the slot's place in Alf.</summary>
        public void ShowTimesKundli(int day, int slot, out byte[] kundli, out int muhurtaIndex)
        {
            Load(day);
            muhurtaIndex = slot + 1;
            kundli = Alf[muhurtaIndex].MuArr.Rasi;
        }

        /// <summary>Sets the place of MuhurtaArray given by kind (0..7) to the panchang of a slot; returns that place.</summary>
        public int SetRecForMuArr(byte kind, int day, int slot)
        {
            Load(day);
            MuhurtaArray[kind] = Alf[slot + 1].MuArr;
            return kind;
        }

        private void Load(int day)
        {
            double date = day < dates.Count ? dates[day] : first + day;
            if (date != loaded)
                Fill(date);
        }

        /// <summary>Cuts a local date into its slots and fills Alf, VivahArray and the slots' kinds and scores (once a date).</summary>
        private void Fill(double midnight)
        {
            loaded = midnight;
            object[] day;
            if (filled.TryGetValue(midnight, out day))
            {
                Alf = (MuhurtaSlot[])day[0];
                VivahArray = (_VivahArray[])day[1];
                kinds = (byte[])day[2];
                scores = (int[])day[3];
                return;
            }
            double rise = Panchang.RiseSet(midnight, 1, true), next = Panchang.RiseSet(midnight + 1d, 1, true);
            List<double> cuts = Panchang.Changes(rise, next, 1d / 144d, t => (int)(Panchang.Sidereal(t)[0] / 30d));
            cuts.Insert(0, rise);
            cuts.Add(next);
            int count = cuts.Count - 1, weekday = Panchang.Weekday(midnight);
            Alf = new MuhurtaSlot[count + 1];
            VivahArray = rules != null && Convert.ToInt32(rules["Rekha"]) == 1 ? new _VivahArray[count + 1] : null;
            kinds = new byte[count];
            scores = new int[count];
            for (int k = 0; k <= count; k++)
            {
                double[] l = Panchang.Sidereal(k == 0 ? rise : (cuts[k - 1] + cuts[k]) / 2d);
                byte[] signs = Array.ConvertAll(l, x => (byte)(x / 30d)), stars = Array.ConvertAll(l, x => (byte)Panchang.Nakshatra(x));
                int tithi = Panchang.Tithi(l), yoga = Panchang.Yoga(l), karan = Panchang.Karan(Panchang.Elongation(l)), house = Astronomy.House(signs[2], signs[0]);
                MuhurtaPanchang panchang = new MuhurtaPanchang
                {
                    Tithi = (byte)tithi, Vaar = (byte)weekday, Mah = signs[1], Yoga = (byte)yoga, Karan = (byte)karan, Rasi = signs, Nakshatra = stars, FlagRej = new byte[53],
                };
                panchang.FlagRej[0] = Rejects("Nakshatras", stars[2] + 1);
                panchang.FlagRej[1] = Rejects("Tithis", tithi);
                panchang.FlagRej[2] = Flag(Array.IndexOf(BadYogas, yoga) >= 0);
                panchang.FlagRej[3] = Rejects("Days", weekday + 1);
                panchang.FlagRej[4] = Flag(karan == 6);
                panchang.FlagRej[11] = Flag(signs[1] == 8 || signs[1] == 11);
                panchang.FlagRej[51] = Flag(signs[2] == 7);
                MuhurtaSlot slot = Alf[k] = new MuhurtaSlot { MuArr = panchang, ToTime = cuts[k], Lagna = signs[0], FlagRej = new byte[53] };
                slot.FlagRej[52] = Flag(house == 6 || house == 8 || house == 12);
                foreach (int body in new[] { 2, 4, 5, 6 })
                {
                    if (Array.IndexOf(GoodHouses, Astronomy.House(signs[body], signs[0])) >= 0)
                        slot.IshtaGrahNo++;
                }
                int rejected = panchang.FlagRej[0] + panchang.FlagRej[1] + panchang.FlagRej[3];
                int clear = 8 - rejected - panchang.FlagRej[2] - panchang.FlagRej[4] - panchang.FlagRej[11] - panchang.FlagRej[51] - slot.FlagRej[52];
                slot.Vimshopakbala = clear * 20d / 8d;
                if (VivahArray != null)
                    VivahArray[k] = Rekhas(signs, stars, tithi, yoga);
                if (k > 0)
                {
                    scores[k - 1] = clear * 100 / 8;
                    kinds[k - 1] = (byte)(rejected > 0 ? 1 : clear == 8 ? 0 : 2);
                }
            }
            filled[midnight] = new object[] { Alf, VivahArray, kinds, scores };
        }

        /// <summary>1 when the rules row lists values in the column and not this one.</summary>
        private byte Rejects(string column, int value)
        {
            string list = rules == null ? "" : rules[column].ToString().Trim();
            return Flag(list.Length > 0 && Array.IndexOf(list.Split(','), value.ToString()) < 0);
        }

        private static byte Flag(bool set)
        {
            return (byte)(set ? 1 : 0);
        }

        /// <summary>
        /// The ten marriage lines of a moment, each given when its factor is free of the fault: 0 latta
        /// (a planet's kick falls on the Moon's nakshatra), 1 pata (Vyatipata or Vaidhriti yoga), 2 yuti
        /// (a planet in the Moon's sign), 3 vedha (in its nakshatra), 4 yamitra (in the 7th sign from
        /// it), 5 bana (a rikta tithi: 4, 9, 14), 6 ekargala (a bad yoga), 7 upagraha (the Moon's
        /// nakshatra counted from the Sun's), 8 kranti samya (Sun and Moon in signs of equal
        /// declination), 9 dagdha tithi (of the Sun's sign).
        /// </summary>
        private static _VivahArray Rekhas(byte[] signs, byte[] stars, int tithi, int yoga)
        {
            _VivahArray vivah = new _VivahArray { Rekhaye = new int[10], RekhaPlanet = new int[12] };
            int[] found = new int[4];
            for (int body = 1; body <= 9; body++)
            {
                if (body == 2)
                    continue;
                bool[] faults =
                {
                    LattaSteps[body] != 0 && (stars[body] + LattaSteps[body] + 27) % 27 == stars[2], signs[body] == signs[2],
                    stars[body] == stars[2], signs[body] == (signs[2] + 6) % 12,
                };
                for (int group = 0; group < 4; group++)
                {
                    if (faults[group] && found[group] < 3)
                        vivah.RekhaPlanet[3 * group + found[group]++] = body;
                }
            }
            int day = (tithi - 1) % 15 + 1;
            bool[] free =
            {
                found[0] == 0, yoga != 16 && yoga != 26, found[1] == 0, found[2] == 0, found[3] == 0, day % 5 != 4,
                Array.IndexOf(BadYogas, yoga) < 0, Array.IndexOf(UpagrahaCounts, (stars[2] - stars[1] + 27) % 27 + 1) < 0,
                (signs[1] + signs[2]) % 12 != 5, day != DagdhaTithis[signs[1]],
            };
            for (int i = 0; i < 10; i++)
            {
                vivah.Rekhaye[i] = free[i] ? 1 : 0;
                vivah.RekhaTotal += vivah.Rekhaye[i];
            }
            return vivah;
        }
    }
}
