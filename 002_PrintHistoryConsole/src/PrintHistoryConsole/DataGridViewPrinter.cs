using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace PrintHistoryConsole
{
    /// <summary>
    /// Prints a grid as a report: the title, the column headers and the rows, page by page inside
    /// the document's margins. Call DrawDataGridView from PrintPage; it returns true while rows
    /// remain for the next page.
    /// </summary>
    public class DataGridViewPrinter
    {
        private DataGridView grid;
        private PrintDocument document;
        private bool centerOnPage;
        private bool withTitle;
        private string title;
        private Font titleFont;
        private Color titleColor;
        private bool withPaging;
        private int currentRow;
        private int pageNumber;

        public DataGridViewPrinter(DataGridView grid, PrintDocument document, bool centerOnPage, bool withTitle, string title, Font titleFont, Color titleColor, bool withPaging)
        {
            this.grid = grid;
            this.document = document;
            this.centerOnPage = centerOnPage;
            this.withTitle = withTitle;
            this.title = title;
            this.titleFont = titleFont;
            this.titleColor = titleColor;
            this.withPaging = withPaging;
        }

        public bool DrawDataGridView(Graphics g)
        {
            // Drawn in points, so that text and lines share one scale (Mono's printing draws text
            // at another scale than lines in display units); page settings are in 1/100 inch.
            g.PageUnit = GraphicsUnit.Point;
            PageSettings page = document.DefaultPageSettings;
            float left = page.Margins.Left * 0.72f;
            float top = page.Margins.Top * 0.72f;
            float width = (page.Bounds.Width - page.Margins.Left - page.Margins.Right) * 0.72f;
            float bottom = (page.Bounds.Height - page.Margins.Bottom) * 0.72f;
            DataGridViewColumn[] columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToArray();
            // Columns wider than the page are scaled down together to fit.
            float total = columns.Sum(c => (float)c.Width);
            float scale = total > width ? width / total : 1;
            if (centerOnPage)
            {
                left += (width - total * scale) / 2;
            }
            Font font = grid.Font;
            float rowHeight = font.GetHeight(g) + 6;
            float y = top;
            pageNumber++;

            if (withTitle)
            {
                using (Brush brush = new SolidBrush(titleColor))
                {
                    g.DrawString(title, titleFont, brush, left, y);
                }
                y += g.MeasureString(title, titleFont).Height;
            }
            if (withPaging)
            {
                string pageText = pageNumber.ToString();
                g.DrawString(pageText, font, Brushes.Black, left + total * scale - g.MeasureString(pageText, font).Width, top);
            }

            DrawRow(g, columns, c => c.HeaderText, left, y, rowHeight, scale, Brushes.LightGray);
            y += rowHeight;
            while (currentRow < grid.Rows.Count)
            {
                if (y + rowHeight > bottom)
                {
                    return true;
                }
                DataGridViewRow row = grid.Rows[currentRow];
                DrawRow(g, columns, c => Convert.ToString(row.Cells[c.Index].FormattedValue), left, y, rowHeight, scale, null);
                y += rowHeight;
                currentRow++;
            }
            // Done: a later print of the same report starts again from the first row.
            currentRow = 0;
            pageNumber = 0;
            return false;
        }

        private void DrawRow(Graphics g, DataGridViewColumn[] columns, Func<DataGridViewColumn, string> text, float x, float y, float height, float scale, Brush background)
        {
            foreach (DataGridViewColumn column in columns)
            {
                RectangleF cell = new RectangleF(x, y, column.Width * scale, height);
                if (background != null)
                {
                    g.FillRectangle(background, cell);
                }
                g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                // cut to the cell's width; drawn at a point, as Mono's printing draws no text laid out in a rectangle
                string value = text(column);
                while (value.Length > 0 && g.MeasureString(value, grid.Font).Width > cell.Width - 4)
                {
                    value = value.Substring(0, value.Length - 1);
                }
                g.DrawString(value, grid.Font, Brushes.Black, cell.X + 2, cell.Y + 3);
                x += cell.Width;
            }
        }
    }
}
