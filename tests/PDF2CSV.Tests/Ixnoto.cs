using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PDF2CSV.Tests
{
	/// <summary>
	/// Ixnoto purchase orders as the shipped pdf2csv.ini reads them, and a working folder holding that INI.
	/// </summary>
	static class Ixnoto
	{
		public const string Columnas = "PARTIDA|CODIGO|LINEA|DESCRIPCION|CANTIDAD|PRECIO|DISP|UM";

		static string[] Encabezado(string folio, params string[] lineas)
		{
			return new[] { "IXNOTO S.A. DE C.V.", "ORDEN DE COMPRA", "FOLIO", folio, "FECHA", "01/12/2026", "PARTIDAS" }.Concat(lineas).ToArray();
		}

		/// <summary>OC-1001 over two pages: three items, the first with a two-line description, two with DISP.</summary>
		public static string[][] DosPaginas = {
			Encabezado("OC-1001", "1", "TOR-001", "TORNILLO HEXAGONAL 1/4", "DE ACERO INOXIDABLE", "CANT PRECIO DISP UM", "10 25.50 4 PZA",
				"2", "CAB-002", "CABLE CALIBRE 12", "CANT PRECIO DISP UM", "50 8.75 MT", "Pagina 1 de 2"),
			new[] { "IXNOTO S.A. DE C.V.", "ORDEN DE COMPRA", "FOLIO", "OC-1001", "PARTIDAS",
				"3", "PIN-003", "PINTURA BLANCA", "CANT PRECIO DISP UM", "4 310.00 2 LT", "FIN DE PARTIDAS", "TOTAL 1,932.50", "Pagina 2 de 2" } };

		public static readonly string CsvDosPaginas = Csv(
			" 1| TOR-001| TOR| TORNILLO HEXAGONAL 1/4 DE ACERO INOXIDABLE| 10| 25.50| 4| PZA",
			" 2| CAB-002| CAB| CABLE CALIBRE 12 | 50| 8.75| | MT",
			" 3| PIN-003| PIN| PINTURA BLANCA | 4| 310.00| 2| LT");

		/// <summary>OC-1002 on one page.</summary>
		public static string[][] UnaPagina = {
			Encabezado("OC-1002", "1", "VAL-010", "VALVULA DE PASO", "CANT PRECIO DISP UM", "3 120.00 PZA", "FIN DE PARTIDAS", "Pagina 1 de 1") };

		public static readonly string CsvUnaPagina = Csv(" 1| VAL-010| VAL| VALVULA DE PASO | 3| 120.00| | PZA");

		static string Csv(params string[] filas)
		{
			return Columnas + Environment.NewLine + string.Join("", filas.Select(f => f + Environment.NewLine)) + Environment.NewLine;
		}

		/// <summary>A fresh working folder holding the shipped pdf2csv.ini, made the current folder.</summary>
		public static string Carpeta()
		{
			string dir = Path.Combine(Path.GetTempPath(), "pdf2csv-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pdf2csv.ini"), Path.Combine(dir, "pdf2csv.ini"));
			Environment.CurrentDirectory = dir;
			return dir;
		}

		/// <summary>Writes a PDF whose pages hold the given lines, one text line each.</summary>
		public static string Pdf(string nombre, string[][] paginas)
		{
			var builder = new PdfDocumentBuilder();
			var font = builder.AddStandard14Font(Standard14Font.Helvetica);
			foreach (string[] lineas in paginas)
			{
				var page = builder.AddPage(PageSize.Letter);
				double y = 760;
				foreach (string linea in lineas)
				{
					page.AddText(linea, 9, new PdfPoint(40, y), font);
					y -= 12;
				}
			}
			string ruta = Path.GetFullPath(nombre);
			File.WriteAllBytes(ruta, builder.Build());
			return ruta;
		}

		public static T Control<T>(Form form, string nombre) where T : Control
		{
			return (T)form.Controls.Find(nombre, true)[0];
		}
	}
}
