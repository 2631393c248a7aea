// Stand-in for the outside calculation library (LeoCalc): one chart "set", its birth input, its
// options and the results the engines fill in. Written from the program's callers.
namespace LeoCalc
{
    public class SetClass
    {
        // Birth input.
        public string Name;
        public byte Sex;
        public DtType DOB;
        public TmType TOB;
        public string City;
        public string State;
        public string District;
        public string Country;
        public string CountryCode;
        public string CountryTimeCorr;
        public LatLongType Latitude;
        public LatLongType Longitude;
        public LatLongType Zone;
        public string TCorString;
        public double TCor;
        public int GroupId;
        public string GroupName;
        public string GroupPathArray;

        // Horary and KP input.
        public int HoraryCategoryNo;
        public int HoraryQuestionNo;
        public string HoraryQuestion;
        // The houses (three) and planets (two) of the horary question; 0 is none chosen.
        public byte[] HoraryHouse = new byte[3];
        public byte[] HoraryPlanet = new byte[2];
        public byte KPNo;

        // Options of this set; a new set takes the ashtakavarga options loaded into GlobalFunction.
        public short OptPredictionYear;
        public bool OptAshtakVarga = GlobalFunction.OptAshtakVarga;
        public byte OptAstPlanetOrd = GlobalFunction.OptAstPlanetOrd;
        public byte OptAstRasiOrd = GlobalFunction.OptAstRasiOrd;

        // Results.
        public bool InitReq = true;
        public bool BCFlag;
        public bool PlanetDegreeCalcFlag;
        public double DayNum;
        public double Dayan;
        public double dZone;
        public double[] PlanetDegree;
        public byte[] Rasi;
        public byte[] Combust;
        public byte[] Retro;
        public int[,] Ekadhipatya;
        public int[,] Trikona;
        public int[] GRAHAPINDA;
        public int[] RASHIPINDA;
        public int[] SHODYAPINDA;
        public int[][][] PPOS;
        public double[][] SHAD;
        public int[][] SarvAshtak;
        public int[] MaleArr;
        public int[] FemaleArr;

        /// <summary>Copies the birth input of the given set into this one.</summary>
        public void CopyInputVars(ref SetClass source)
        {
            Name = source.Name;
            Sex = source.Sex;
            DOB = source.DOB;
            TOB = source.TOB;
            City = source.City;
            State = source.State;
            District = source.District;
            Country = source.Country;
            CountryCode = source.CountryCode;
            CountryTimeCorr = source.CountryTimeCorr;
            Latitude = source.Latitude;
            Longitude = source.Longitude;
            Zone = source.Zone;
            TCorString = source.TCorString;
            TCor = source.TCor;
            GroupId = source.GroupId;
            GroupName = source.GroupName;
            GroupPathArray = source.GroupPathArray;
            InitReq = true;
        }

        /// <summary>Copies the per-set options of the given set into this one.</summary>
        public void CopyAstroOptions(ref SetClass source)
        {
            OptPredictionYear = source.OptPredictionYear;
            OptAshtakVarga = source.OptAshtakVarga;
            OptAstPlanetOrd = source.OptAstPlanetOrd;
            OptAstRasiOrd = source.OptAstRasiOrd;
        }

        /// <summary>Copies the calculated results of the given set into this one.</summary>
        public void CopyCalculations(ref SetClass source)
        {
            InitReq = source.InitReq;
            BCFlag = source.BCFlag;
            PlanetDegreeCalcFlag = source.PlanetDegreeCalcFlag;
            DayNum = source.DayNum;
            Dayan = source.Dayan;
            dZone = source.dZone;
            PlanetDegree = source.PlanetDegree;
            Rasi = source.Rasi;
            Combust = source.Combust;
            Retro = source.Retro;
            Ekadhipatya = source.Ekadhipatya;
            Trikona = source.Trikona;
            GRAHAPINDA = source.GRAHAPINDA;
            RASHIPINDA = source.RASHIPINDA;
            SHODYAPINDA = source.SHODYAPINDA;
            PPOS = source.PPOS;
            SHAD = source.SHAD;
            SarvAshtak = source.SarvAshtak;
            MaleArr = source.MaleArr;
            FemaleArr = source.FemaleArr;
        }

        /// <summary>Copies the horary and KP input of the given set into this one.</summary>
        public void CopyHoraryData(ref SetClass source)
        {
            HoraryCategoryNo = source.HoraryCategoryNo;
            HoraryQuestionNo = source.HoraryQuestionNo;
            HoraryQuestion = source.HoraryQuestion;
            HoraryHouse = source.HoraryHouse;
            HoraryPlanet = source.HoraryPlanet;
            KPNo = source.KPNo;
        }
    }
}
