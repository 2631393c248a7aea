using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using LeoCalc;

namespace SolvoTix
{
    public partial class LeoPrint
    {
        /// <summary>
        /// True while a cover page (StartAlternatingPage) is being filled, so that its items take
        /// the alternative layout.
        /// </summary>
        private bool alternatingPage;

        /// <summary>
        /// The text that the UserHeader, UserPrediction and Text items print (SetFooterText).
        /// </summary>
        private string userText = "";

        /// <summary>
        /// Starts an empty document of the same page size, and forgets the pages, their labels and
        /// the page counters of the last build.
        /// </summary>
        private void ResetDocument()
        {
            Size pageSize = OutputDocument.DocumentPaginator.PageSize;
            OutputDocument = new FixedDocument();
            OutputDocument.DocumentPaginator.PageSize = pageSize;
            Pages.Clear();
            PageLabels.Clear();
            pageNumber = 0;
            itemsPrinted = 0;
        }

        /// <summary>
        /// Fits the page design onto the page just started. The design (designWidth by
        /// designHeight units, from the page's PageSize) covers the whole page, and its left and
        /// top paddings move every item by the same amount.
        /// </summary>
        private void SetupPageLayout()
        {
            alternatingPage = false;
            canvasWidth = fixedPage.Width;
            canvasHeight = fixedPage.Height;
            leftOffset = leftPadding * canvasWidth / designWidth;
            topOffset = marginTop * canvasHeight / designHeight;
        }

        /// <summary>
        /// Cover pages draw on the whole page; the paddings of the design row are added by
        /// PaddedX and PaddedY.
        /// </summary>
        private void ApplyOddPageMargins()
        {
            alternatingPage = true;
            altCanvasWidth = fixedPage.Width;
            altCanvasHeight = fixedPage.Height;
        }

        /// <summary>
        /// Even cover pages take the same canvas as odd ones.
        /// </summary>
        private void ApplyEvenPageMargins()
        {
            ApplyOddPageMargins();
        }

        /// <summary>
        /// Keeps the text that the UserHeader, UserPrediction and Text items print.
        /// </summary>
        private void CreatePPHeadingTwo(string heading)
        {
            userText = heading;
        }

        /// <summary>
        /// Draws one page item. A cover page's date goes to the alternative layout; every other
        /// item goes to DispatchReport, the user text items with the text they print.
        /// </summary>
        private void PrintItem(string value, string location, string size)
        {
            string name = value.Split(',')[0];
            if (alternatingPage && name == "PrintDate")
            {
                string[] unit = FindNamedRow("Select Screens, ScreenSize from [ScreenMaster]", "Screens", name)["ScreenSize"].ToString().Split(',');
                string[] at = location.Split(',');
                string[] wh = size.Split(',');
                altUnitX = Convert.ToDouble(unit[0]);
                altUnitY = Convert.ToDouble(unit[1]);
                Padding = 0;
                AddDateStampAlt(Convert.ToDouble(at[0]), 0, Convert.ToDouble(at[1]), 0, Convert.ToDouble(wh[0]), Convert.ToDouble(wh[1]));
            }
            else if (name == "UserHeader" || name == "UserPrediction" || name == "Text")
            {
                DispatchReport(value, location, size, userText);
            }
            else
            {
                DispatchReport(value, location, size, "");
            }
        }

        /// <summary>
        /// The first row whose column matches name the way LIKE without wildcards does (ignoring
        /// case), or null. The name is compared here, so it never becomes part of the SQL text.
        /// </summary>
        private static DataRow FindNamedRow(string sql, string column, string name)
        {
            foreach (DataRow row in DBModule.GetDataTable(sql, "LeoMaster", true).Rows)
            {
                if (string.Equals(row[column].ToString(), name, StringComparison.OrdinalIgnoreCase))
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the pages of the models already chosen; before SetPredictionText there are none.
        /// </summary>
        private void CreatePageList()
        {
            if (predictionText != null)
                PNavigations(predictionText);
        }

        /// <summary>
        /// Builds the report for a comma separated list of ModelMaster names, as OnExportClick
        /// builds its text: the cover pages first, then every page of every model (a page name
        /// may end in "[n]", the month offset), each in the language group of LayoutMode and
        /// drawn item by item. The finished document is shown and can then be printed.
        /// </summary>
        private void PNavigations(string modelNames)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                ResetDocument();
                pageCount = 1;
                LoadPageDesigns();
                // The languages the text export looks up under "Hnd"; all others use "Eng".
                int group = (LayoutMode == 1 || LayoutMode == 2 || LayoutMode == 3 || (LayoutMode >= 7 && LayoutMode <= 10)) ? 1 : 0;
                string groupName = "";
                string[] models = modelNames.Split(',');
                for (int m = 0; m < models.Length; m++)
                {
                    DataRow model = FindNamedRow("Select ModelName, [value] from ModelMaster", "ModelName", models[m]);
                    if (model == null)
                        continue;
                    string[] pageNames = model["value"].ToString().Split(';');
                    for (int p = 0; p < pageNames.Length; p++)
                    {
                        monthOffset = 0;
                        if (pageNames[p].Contains("["))
                        {
                            string[] xpage = pageNames[p].Split('[');
                            pageNames[p] = xpage[0];
                            monthOffset = Convert.ToInt32(xpage[1].Substring(0, xpage[1].Length - 1));
                        }
                        DataTable pageTable = FindPageMaster(pageNames[p], group, ref groupName);
                        if (pageTable.Rows.Count == 0)
                            continue;
                        DataRow page = pageTable.Rows[0];
                        for (int i = 0; i < packageNumbers.Length; i++)
                        {
                            if (packageNumbers[i] == page["PackageNo"].ToString())
                                activeMode = AppSettings.ChartTokenSequence[i];
                        }
                        // PageSize is "a;w;h;l;t;r;b", as for the cover pages (LoadPageDesigns).
                        double[] sizes = page["PageSize"].ToString().Split(';').Select(s => Convert.ToDouble(s)).ToArray();
                        designWidth = sizes[1];
                        designHeight = sizes[2];
                        leftPadding = sizes[3];
                        marginTop = sizes[4];
                        marginRight = sizes[5];
                        marginBottom = sizes[6];
                        PageTitle = pageNames[p];
                        pageNumber = 1;
                        // Pages are numbered after the cover pages: StartPageWithRemaining takes
                        // the cover pages (itemsPrinted) off the pages made with this one.
                        TotalPages = Pages.Count + 1;
                        StartPageWithRemaining();
                        PageLabels.Add(pageCount, PageTitle + "-[" + pageNumber + "]");
                        ApplyPageItems(page["Location"].ToString().Split(';'), page["Sizes"].ToString().Split(';'), page["Value"].ToString().Split(';'), "Default");
                        AddCurrentPage();
                    }
                }
                // Print ranges and manual duplex count every page of the document, the cover pages too.
                pageCount = OutputDocument.Pages.Count;
                documentViewer.Document = OutputDocument;
                PrintButton.Visibility = Visibility.Visible;
                Mouse.OverrideCursor = null;
            }
            catch (Exception r)
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show(r.Message);
            }
        }
    }
}
