// Stand-in for the outside country table (CityDB.Country): a small real table of countries read
// from the shipped Countries.txt ("code,name,zone meridian#time-correction code" per line).
using System;
using System.Collections.Generic;
using System.IO;

namespace CityDB
{
    public class Country
    {
        public string[] CountryCode;
        private string[] CountryName;
        /// <summary>"zone meridian#time-correction code" per country.</summary>
        public string[] CountryData;

        /// <summary>The key the program passes is kept by the table it stands for; this one needs none.</summary>
        public Country(int key)
        {
            List<string[]> rows = new List<string[]>();
            using (Stream stream = typeof(Country).Assembly.GetManifestResourceStream("CityDB.Countries.txt"))
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length > 0)
                        rows.Add(line.Split(','));
                }
            }
            CountryCode = new string[rows.Count];
            CountryName = new string[rows.Count];
            CountryData = new string[rows.Count];
            for (int i = 0; i < rows.Count; i++)
            {
                CountryCode[i] = rows[i][0];
                CountryName[i] = rows[i][1];
                CountryData[i] = rows[i][2];
            }
        }

        /// <summary>-1 when no country has that code.</summary>
        public int GetCountryIndexOnCountryCode(string countryCode)
        {
            return Array.FindIndex(CountryCode, code => string.Equals(code, countryCode, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>-1 when no country has that name.</summary>
        public int GetCountryIndexOnCountryName(string countryName)
        {
            return Array.FindIndex(CountryName, name => string.Equals(name, countryName == null ? null : countryName.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>"" when no country has that code.</summary>
        public string GetCountryOnCountryCode(string countryCode)
        {
            int index = GetCountryIndexOnCountryCode(countryCode);
            return index < 0 ? "" : CountryName[index];
        }
    }
}
