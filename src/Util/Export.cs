/*
 * Writes the rows of a Telerik grid to a PDF file as a single table, using iTextSharp. ToPdf opens
 * the document, adds a header row of column captions and then one cell per grid value, and finally
 * adds the table and metadata and closes the document. Footer and metadata texts come from
 * GetMessage, which looks them up by code in this assembly's messages.
 */
namespace Renlaza.AVS.Console.Util
{
    using System;
    using System.Linq;
    using iTextSharp.text.pdf;
    using iTextSharp.text;
    using System.IO;
    using Telerik.WinControls.UI;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using System.Reflection;
    using Renlaza.AVS.Console.UI.Util;

    public class Export
    {
        /// <summary>
        /// Exports the PDF.
        /// </summary>
        /// <param name="dataGridView">The data grid view.</param>
        /// <param name="fileName">Name of the file.</param>
        public static void ToPdf(RadGridView dataGridView, string fileName)
        {
            // Landscape A4 with 30-point margins on every side.
            Document doc = new Document(PageSize.A4.Rotate(), 30f, 30f, 30f, 30f);
            PdfWriter.GetInstance(doc, new FileStream(fileName, FileMode.Create));
            // The footer is set before Open so the first page carries it too.
            doc.Footer = new HeaderFooter(new Phrase(string.Empty), new Phrase(GetMessage("Footer")));
            doc.Open();
            PdfPTable table = new PdfPTable(dataGridView.Columns.Count);
            table.DefaultCell.Padding = 3;
            table.WidthPercentage = 100f;
            table.DefaultCell.BorderWidth = 2;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            foreach (GridViewColumn column in dataGridView.Columns)
            {
                table.AddCell(column.HeaderText);
            }
            // Marking the first row as a header makes iTextSharp repeat it on each page the table
            // spans. The border is then narrowed so that data cells get width 1 and the header
            // keeps 2.
            table.HeaderRows = 1;
            table.DefaultCell.BorderWidth = 1;

            try
            {
                // Any row that is not a GridViewDataRowInfo makes this cast throw, and the catch
                // below hands that error to the policy.
                foreach (GridViewDataRowInfo rowInfo in dataGridView.Rows)
                {
                    for (int i = 0; i < rowInfo.Cells.Count; i++)
                    {
                        if (rowInfo.Cells[i].Value != null)
                        {
                            table.AddCell(rowInfo.Cells[i].Value.ToString());
                        }
                        else
                        {
                            // A null value still takes a cell, which keeps later values under
                            // their own columns.
                            table.AddCell("\t");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The policy decides what is done with the error: a rethrow ends the export with it;
                // otherwise the document is still written with the rows added before it.
                bool rethrow = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (rethrow) throw;
            }

            doc.Add(table);
            doc.AddAuthor(GetMessage("Renlaza"));
            doc.AddCreationDate();
            doc.AddTitle(fileName);
            doc.AddCreationDate();
            doc.AddHeader(fileName, string.Empty);
            doc.AddSubject(GetMessage("Copyright"));
            doc.Close();
        }

        private static string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(Export).Assembly, msgCode);
        }
    }
}
