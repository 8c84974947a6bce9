/*
 * Renders a slip as a PDF with iTextSharp: Fill adds seven paragraphs, a title then one per label
 * and value, and returns the bytes once the document is closed.
 */
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BollettiniPA;

public static class BollettinoPAForm {
    public static byte[] Fill(BollettinoPAData data) {
        MemoryStream stream = new MemoryStream();
        Document document = new Document();
        PdfWriter.GetInstance(document, stream);
        document.Open();
        foreach (string line in new string[] { "Bollettino PA", $"Sul C/C n. {data.ContoCorrente}", $"Intestato a: {data.Intestatario}",
            $"Importo: EUR {data.Importo:F2}", $"Causale: {data.Causale}", $"Codice avviso: {data.CodiceAvviso}", $"Eseguito da: {data.EseguitoDa}" }) {
            document.Add(new Paragraph(line));
        }
        // Close has to come before ToArray because it finishes writing the PDF into the stream.
        document.Close();
        return stream.ToArray();
    }
}
