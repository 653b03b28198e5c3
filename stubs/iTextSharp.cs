// Stand-in for the iTextSharp library (not served by NuGet here): only the members that
// LeePDF calls. Opening the PDF and extracting its text are handed on to PdfPig.
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace iTextSharp.text.pdf
{
	public class PdfReader
	{
		internal readonly PdfDocument Document;

		public PdfReader(string filename)
		{
			Document = PdfDocument.Open(filename);
		}

		public int NumberOfPages
		{
			get { return Document.NumberOfPages; }
		}

		public void Close()
		{
			Document.Dispose();
		}
	}
}

namespace iTextSharp.text.pdf.parser
{
	public interface ITextExtractionStrategy
	{
	}

	public class SimpleTextExtractionStrategy : ITextExtractionStrategy
	{
	}

	public static class PdfTextExtractor
	{
		/// <summary>
		/// The page's text in content order, one text line a line, joined by '\n' with no trailing newline.
		/// </summary>
		public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
		{
			string text = ContentOrderTextExtractor.GetText(reader.Document.GetPage(pageNumber));
			return text.Replace("\r\n", "\n").TrimEnd('\n');
		}
	}
}
