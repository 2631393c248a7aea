using System;
using System.Windows;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// The window the start opens. It hosts the report composer and sets it going from the
    /// options: colour and font schemes, border, paper, report language, the selected chart set,
    /// the horary question that set carries, the muhurta input, then the report models.
    /// </summary>
    public class MainWindow : Window
    {
        public MainWindow()
        {
            Title = AppSettings.ProductName;
            Width = 900;
            Height = 1000;
            LeoPrint report = new LeoPrint();
            Content = report;
            report.SetModelName(AppSettings.PrintColorScheme);
            report.SetConfigName(AppSettings.PrintFontScheme);
            report.SetHeaderText(AppSettings.PrintBorder);
            report.SetCompactLayout(AppSettings.LanguageCodeFromName(AppSettings.TableLangName));
            SetClass chart = AppSettings.CurrentSet;
            report.SetChartSettings(chart);
            report.SetCopyCount(chart.HoraryCategoryNo);
            report.SetPagesPerSheet(chart.HoraryQuestionNo);
            report.SetTitle(chart.HoraryQuestion);
            report.SetBackgroundBytes(chart.HoraryHouse);
            report.SetTemplateBytes(chart.HoraryPlanet);
            report.SetMuhurtaInput(OptionsSet(), AppSettings.LoadMuhurtaInput());
            report.SetPredictionText(AppSettings.ModelName);
        }

        /// <summary>
        /// A chart set at the date, time and place of the options (the load sets the date and
        /// time to the current clock): the muhurta search starts there.
        /// </summary>
        private static SetClass OptionsSet()
        {
            SetClass set = new SetClass();
            set.Name = AppSettings.City;
            set.DOB = AppSettings.BirthDate;
            set.TOB = AppSettings.BirthTime;
            set.City = AppSettings.City;
            set.State = AppSettings.State;
            set.District = AppSettings.District;
            set.Country = AppSettings.CountryName;
            set.CountryCode = AppSettings.CountryCode;
            set.Latitude = AppSettings.BirthLatitude;
            set.Longitude = AppSettings.BirthLongitude;
            set.Zone = AppSettings.BirthZone;
            set.TCorString = AppSettings.TimeCorrectionString;
            set.TCor = GlobalFunction.GetTCorValFromIndex(GlobalFunction.GetTCorListIndex(Convert.ToChar(set.TCorString)));
            return set;
        }
    }
}
