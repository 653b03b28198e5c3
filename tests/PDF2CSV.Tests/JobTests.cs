/*
 * Drives frmProcesaPDF the way its Generar button does: each test makes a fresh working folder
 * holding the INI, writes PDFs there, sets the static file list and the filePDF box, then awaits
 * iniciaProceso and checks the CSVs, the details box and pdf2csv.log. Static fields and the
 * process-wide current folder carry over between tests, so they must not run in parallel.
 */
using System.Drawing;
using System.Threading.Tasks;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PDF2CSV.Tests
{
	/// <summary>The jobs of shared/JOBS.md, run through the form as Generar runs them.</summary>
	public class JobTests
	{
		[Fact]
		public void StartOpensTheWindowAndLoadPreparesThePdfDialog()
		{
			using (var form = new frmProcesaPDF())
			{
				// Showing the form raises its Load event before the checks below run.
				form.Show();
				// dialogPDF is a private instance field, so it is read by reflection.
				var dialog = (OpenFileDialog)typeof(frmProcesaPDF).GetField("dialogPDF", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				Assert.Equal("Procesar PDF", form.Text);
				Assert.True(Ixnoto.Control<RadioButton>(form, "rbtnIxnoto").Checked);
				Assert.Equal("Generar", Ixnoto.Control<Button>(form, "btnGenerar").Text);
				Assert.Equal("Portable document format (*.pdf)|*.pdf", dialog.Filter);
				Assert.True(dialog.Multiselect);
			}
		}

		/// <summary>
		/// Returns the task unawaited, so each test awaits the result string itself.
		/// </summary>
		static Task<string> Generar(frmProcesaPDF form, params string[] archivos)
		{
			// What BtnDialogPDFClick leaves behind once the dialog closes.
			frmProcesaPDF.filenames = archivos;
			// One path a line, joined with CRLF as a multi-line text box shows them.
			Ixnoto.Control<TextBox>(form, "filePDF").Text = string.Join("\r\n", archivos);
			return form.iniciaProceso();
		}

		[Fact]
		public async Task GenerarWritesOneCsvPerPdfIntoTheIniStorageFolder()
		{
			string dir = Ixnoto.Carpeta();
			using (var form = new frmProcesaPDF())
			{
				// Expected names join IXNOTO, the folio and the date without slashes: OC-1001
				// dated 01/12/2026 becomes IXNOTO_OC-1001_01122026.csv.
				string resultado = await Generar(form, Ixnoto.Pdf("dos.pdf", Ixnoto.DosPaginas), Ixnoto.Pdf("una.pdf", Ixnoto.UnaPagina));
				Assert.Equal("Finalizo el proceso", resultado);
				Assert.Equal(Ixnoto.CsvDosPaginas, File.ReadAllText(Path.Combine(dir, "almacen", "IXNOTO_OC-1001_01122026.csv")));
				Assert.Equal(Ixnoto.CsvUnaPagina, File.ReadAllText(Path.Combine(dir, "almacen", "IXNOTO_OC-1002_01122026.csv")));
				Assert.Equal("", Ixnoto.Control<TextBox>(form, "filePDF").Text);
				string detalles = Ixnoto.Control<RichTextBox>(form, "rtxtDetalles").Text;
				Assert.Contains("Inicia Proceso de Archivo: una.pdf", detalles);
				Assert.Contains("Archivo CSV Generado Exitosamente con nombre IXNOTO_OC-1002_01122026.csv", detalles);
			}
		}

		[Fact]
		public async Task AChosenStorageFolderOverridesTheIni()
		{
			string dir = Ixnoto.Carpeta();
			using (var form = new frmProcesaPDF())
			{
				// What BtnAlmacenClick leaves behind once the folder dialog closes.
				frmProcesaPDF.RUTA_ALMACEN = Path.Combine(dir, "elegida");
				Ixnoto.Control<TextBox>(form, "txtAlmacen").Text = frmProcesaPDF.RUTA_ALMACEN;
				await Generar(form, Ixnoto.Pdf("una.pdf", Ixnoto.UnaPagina));
				Assert.Equal(Ixnoto.CsvUnaPagina, File.ReadAllText(Path.Combine(dir, "elegida", "IXNOTO_OC-1002_01122026.csv")));
				// No almacen folder means the INI's folder was never used.
				Assert.False(Directory.Exists(Path.Combine(dir, "almacen")));
			}
		}

		[Fact]
		public async Task BadFilesAreReportedInRedAndLoggedWhileTheOthersConvert()
		{
			string dir = Ixnoto.Carpeta();
			File.WriteAllText("nopdf.pdf", "esto no es un PDF");
			using (var form = new frmProcesaPDF())
			{
				// borrado.pdf is never written, so it is a missing file; the good PDFs on either
				// side of the bad ones must still convert.
				string resultado = await Generar(form, Ixnoto.Pdf("dos.pdf", Ixnoto.DosPaginas), Path.GetFullPath("nopdf.pdf"),
					Path.GetFullPath("borrado.pdf"), Ixnoto.Pdf("una.pdf", Ixnoto.UnaPagina));
				Assert.Equal("Finalizo el proceso", resultado);
				Assert.Equal(Ixnoto.CsvDosPaginas, File.ReadAllText(Path.Combine(dir, "almacen", "IXNOTO_OC-1001_01122026.csv")));
				Assert.Equal(Ixnoto.CsvUnaPagina, File.ReadAllText(Path.Combine(dir, "almacen", "IXNOTO_OC-1002_01122026.csv")));
				var detalles = Ixnoto.Control<RichTextBox>(form, "rtxtDetalles");
				// A position above zero means the error line follows earlier output.
				int error = detalles.Text.IndexOf("Ocurrio un Error en el proceso: ");
				Assert.True(error > 0);
				// Selecting the message's first six characters lets SelectionColor report the
				// colour they were written in.
				detalles.Select(error, 6);
				Assert.Equal(Color.Red.ToArgb(), detalles.SelectionColor.ToArgb());
				Assert.Contains("Error: No se encontro el PDF borrado.pdf", detalles.Text);
				Assert.Contains("No se encuentra el PDF", File.ReadAllText("pdf2csv.log"));
			}
		}

		[Fact]
		public async Task GenerarWithNothingSelectedEndsInAnError()
		{
			Ixnoto.Carpeta();
			using (var form = new frmProcesaPDF())
			{
				frmProcesaPDF.filenames = null;
				// With no files chosen the run returns an error message rather than throwing, and
				// logs it.
				Assert.StartsWith("Ocurrio un error en el proceso, Error: ", await form.iniciaProceso());
				Assert.StartsWith("Error: ", File.ReadAllText("pdf2csv.log"));
			}
		}
	}
}
