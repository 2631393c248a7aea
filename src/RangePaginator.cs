using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SolvoTix
{
    /// <summary>
    /// Pages PageFrom..PageTo (1-based) of another paginator, so that PrintDocument prints only
    /// that range. Pages past the end of the inner document are left out.
    /// </summary>
    public class RangePaginator : DocumentPaginator
    {
        private readonly DocumentPaginator inner;
        private readonly int firstPage;
        private readonly int count;

        public RangePaginator(DocumentPaginator inner, PageRange range)
        {
            this.inner = inner;
            firstPage = range.PageFrom - 1;
            count = Math.Max(0, Math.Min(range.PageTo, inner.PageCount) - firstPage);
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            return inner.GetPage(firstPage + pageNumber);
        }

        public override bool IsPageCountValid
        {
            get { return true; }
        }

        public override int PageCount
        {
            get { return count; }
        }

        public override Size PageSize
        {
            get { return inner.PageSize; }
            set { inner.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return inner.Source; }
        }
    }
}
