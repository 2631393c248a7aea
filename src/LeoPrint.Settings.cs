namespace SolvoTix
{
    public partial class LeoPrint
    {
        /// <summary>Centre the page number in the footer (LeoPalmAO ID 49, AppSettings).</summary>
        public static bool PageNoCenterFlag;

        /// <summary>Report style of the order (ClientOrderDetails field 32, AppSettings).</summary>
        public static byte ReportStyle = 1;
    }
}
