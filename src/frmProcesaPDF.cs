/*
 * Converts the text of selected PDF files into pipe-separated CSV files, driven by sections of
 * ./pdf2csv.ini. For each chosen file, generaIxnoto reads the PDF text and fills the output name
 * from header lines found by getValTxt. It then narrows the detail lines with strextract and
 * delRangoString, groups them into rows with strsplit, maps those rows to the configured columns
 * in getDetalle and writes them with generaCSV. Values reach getFuncion through the static _VALOR
 * and KEY_ACTUAL fields, and the CSV text builds up in the static _BODY, so files must be
 * processed one at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;


namespace PDF2CSV
{
	public partial class frmProcesaPDF : Form
	{
		public frmProcesaPDF()
		{
			InitializeComponent();
		}
		#region Event Load
		void Form1Load(object sender, EventArgs e)
		{
			// Set at load rather than in the designer; with Multiselect, FileNames holds every
			// file picked in one dialog session.
			dialogPDF.Filter = "Portable document format (*.pdf)|*.pdf";
			dialogPDF.Multiselect = true;
		}
		#region Funcionalidad IXNOTO
		#region "Método Procesa PDF type IXNOTO"
		/// <summary>
		/// Nothing in this method is awaited, so it runs to completion on the calling UI thread;
		/// the Refresh calls are what make each progress line appear before the next step starts.
		/// </summary>
		public async Task generaIxnoto(string archivo)
		{
			if (File.Exists(archivo))
			{
				try
				{
					pintaRichTxtBox(Color.Blue);
					rtxtDetalles.AppendText("\r\nInicia Proceso de Archivo: " + Path.GetFileName(archivo));
					rtxtDetalles.SelectionColor = rtxtDetalles.ForeColor;
					rtxtDetalles.Refresh();
					rtxtDetalles.AppendText("\r\nCargando Configuración de INI...");
					rtxtDetalles.Refresh();
					// Re-read for every file, so the <<key>> placeholders replaced below start
					// fresh each time.
					NOMBRE_ARCHIVO = LeeIni.GetValue("./pdf2csv.ini", "PDF_READER", "NOMBRE_ARCHIVO", "");
					// When the box has text, RUTA_ALMACEN keeps the value set by the folder button
					// instead of the INI value.
					if (txtAlmacen.Text.Trim().Equals(""))
					{
						RUTA_ALMACEN = LeeIni.GetValue("./pdf2csv.ini", "PDF_READER", "RUTA_ALMACEN", "");
					}

					RUTA_TMP = LeeIni.GetValue("./pdf2csv.ini", "PDF_READER", "RUTA_TMP", "");
					//EXTRAE Y_ELIMINA RANGO DE DETALLE DEL PDF
					string[] eti_detalle_ini = LeeIni.GetValue("./pdf2csv.ini", "RANGO_DETALLE", "ETIQUETA_INICIAL", "").Split('|');
					string[] eti_detalle_fin = LeeIni.GetValue("./pdf2csv.ini", "RANGO_DETALLE", "ETIQUETA_FINAL", "").Split('|');
					string[] eti_parser_detalle = LeeIni.GetValue("./pdf2csv.ini", "RANGO_DETALLE", "ETIQUETA_SEPARA_DETALLE", "").Split('|');
					string[] eti_elimina_rango = LeeIni.GetValue("./pdf2csv.ini", "RANGO_DETALLE", "ETIQUETAS_ELIMINA_RANGO", "").Split('|');
					string addLineas = LeeIni.GetValue("./pdf2csv.ini", "RANGO_DETALLE", "AGREGA_LINEAS", "");
					// Each half of ETIQUETAS_ELIMINA_RANGO is "tag+number"; only the tags and the
					// second number affect delRangoString's output.
					string[] eti_agrega_lineas_ini = eti_elimina_rango[0].Split('+');
					string[] eti_agrega_lineas_fin = eti_elimina_rango[1].Split('+');

					//RECORRE LLAVES EXISTENTES EN EL INI
					List<string> keys = LeeIni.GetKeys("./pdf2csv.ini", "COLUMNAS_DETALLE");
					List<string> keysHeader = LeeIni.GetKeys("./pdf2csv.ini", "ENCABEZADO");
					//AGREGA CABECERAS
					_BODY.Clear();
					// The header line is the COLUMNAS_DETALLE key names joined by '|', in the
					// order GetKeys returns them.
					foreach (string Col in keys)
					{
						if (_BODY.Length == 0)
							_BODY.Append(Col);
						else
							_BODY.Append("|" + Col);
					}
					rtxtDetalles.AppendText("\r\nCargando PDF...");
					rtxtDetalles.Refresh();
					string content_pdf = LeePDF(archivo);
					rtxtDetalles.AppendText("\r\nTermina Carga de PDF...");
					rtxtDetalles.Refresh();
					
					rtxtDetalles.AppendText("\r\nExtrayendo Información de Encabezado del Documento...");
					rtxtDetalles.Refresh();
					//OBTIENE ENCABEZADO DE DOCUMENTO
					foreach (string headKey in keysHeader)
					{
						// Each ENCABEZADO value is "line|offset|chain": the line is located with
						// getValTxt and the chain is split on '.', with every part after the first
						// applied in turn by getFuncion to _VALOR. For example,
						// "Total|1|VAL.Trim()" takes the line right after "Total", trims it and
						// puts it into <<key>> in the file name.
						string headKeyVal = LeeIni.GetValue("./pdf2csv.ini", "ENCABEZADO", headKey, "");
						string[] orden = headKeyVal.Split('|');
						_VALOR = getValTxt(content_pdf, orden[0], int.Parse(orden[1]));
						
						string[] llamadaFuncion = orden[2].Split('.');
						if (llamadaFuncion.Length >= 2)
						{
							for (int i = 1; i < llamadaFuncion.Length; i++)
							{
								_VALOR = getFuncion(llamadaFuncion[i]);
							}
						}
						NOMBRE_ARCHIVO = NOMBRE_ARCHIVO.Replace("<<" + headKey + ">>", _VALOR);
					}
					rtxtDetalles.AppendText("\r\nExtrayendo Información de Detalle del Documento...");
					rtxtDetalles.Refresh();
					string valores = strextract(content_pdf, eti_detalle_ini, eti_detalle_fin);
					// The start tag's number is parsed but not used by delRangoString; the end
					// tag's number sets how many lines after the end tag are also dropped.
					string _out = delRangoString(valores, eti_agrega_lineas_ini[0], int.Parse(eti_agrega_lineas_ini[1]), eti_agrega_lineas_fin[0], int.Parse(eti_agrega_lineas_fin[1]));
					DataTable _sp_out = strsplit(_out, eti_parser_detalle, keys, int.Parse(addLineas));
					DataTable dt = getDetalle(_sp_out, keys);
					rtxtDetalles.AppendText("\r\nGenerando CSV del Archivo " + Path.GetFileName(archivo) + "...");
					rtxtDetalles.Refresh();
					generaCSV(dt);
					rtxtDetalles.AppendText("\r\nArchivo CSV Generado Exitosamente con nombre " + NOMBRE_ARCHIVO + "...");
					rtxtDetalles.Refresh();
					//LIMPIA EL BODY
					_BODY.Clear();
					// Removes the processed file's line from the box.
					if (filePDF.Lines.Count() > 1)
					{
						// Remove drops only the first line exactly equal to the processed path.
						List<string> pendientes = filePDF.Lines.ToList();
						pendientes.Remove(archivo);
						filePDF.Lines = pendientes.ToArray();
					}
					else
					{
						filePDF.Clear();
					}
					filePDF.Refresh();
				}
				catch (Exception ex)
				{
					// Errors in one file are logged and shown, and the caller continues with the
					// next file.
					escribeArchivo("Error: " + ex.Message, "./pdf2csv.log");
					pintaRichTxtBox(Color.Red);
					rtxtDetalles.AppendText("\r\nOcurrio un Error en el proceso: " + ex.Message);
					rtxtDetalles.SelectionColor = rtxtDetalles.ForeColor;
				}
			}
			else
			{
				escribeArchivo("No se encuentra el PDF: " + archivo, "pdf2csv.log");
				pintaRichTxtBox(Color.Red);
				rtxtDetalles.AppendText("\r\nError: No se encontro el PDF " + Path.GetFileName(archivo));
				rtxtDetalles.SelectionColor = rtxtDetalles.ForeColor;
				rtxtDetalles.Refresh();
			}
			return;
		}
		#endregion
		#region " Métodos Generales "
		#region  Añade Texto con Diferentes Mensajed en RichTxtBox
		/// <summary>
		/// Método que prepara el color y la fuente en negrita del siguiente texto del cuadro de detalle
		/// </summary>
		/// <param name="color">Color a presentar</param>
		private void pintaRichTxtBox(Color color)
		{
			// Moves the caret to the end so the colour and bold font apply only to text appended
			// next; callers restore SelectionColor afterwards.
			rtxtDetalles.SelectionStart = rtxtDetalles.TextLength;
			rtxtDetalles.SelectionLength = 0;
			rtxtDetalles.SelectionColor = color;
			var font = rtxtDetalles.SelectionFont;
			var style = FontStyle.Bold;//you may also use FontStyle.Italic or something else
			rtxtDetalles.SelectionFont = new Font(font.FontFamily, font.Size, style);
		}
		#endregion
		/// <summary>
		/// Builds the output table with one string column per COLUMNAS_DETALLE key. A key's INI
		/// value is a list of "column|chain" parts joined by "&gt;&gt;", where column is one of
		/// strsplit's "0".."9" names. Each part's cell is passed through its chain, and the results
		/// are concatenated, each preceded by a space. For example,
		/// "3|VAL.Trim()&gt;&gt;4|VAL.Trim()" with cells "A " and " B" gives " A B". An empty INI
		/// value gives "".
		/// </summary>
		public static DataTable getDetalle(DataTable sDetalleFile, List<string> keys)
		{
			DataTable dtRe = new DataTable();
			bool first = true;
			foreach (DataRow detalle_val in sDetalleFile.Rows)
			{
				if (dtRe.Columns.Count > 0)
					first = false;
				int i = 0;
				// One value per COLUMNAS_DETALLE key. Columns are added only on the first row,
				// whose values set the column order.
				string[] dets = new string[keys.Count];
				foreach (string key in keys)
				{
					// Published so getWordNum in getFuncion can handle the DISP and UM keys
					// specially.
					KEY_ACTUAL = key;
					string value_leeini = LeeIni.GetValue("./pdf2csv.ini", "COLUMNAS_DETALLE", key, "");
					string[] pos_vals = value_leeini.Split(new string[] { ">>" }, StringSplitOptions.RemoveEmptyEntries);

					string res_val = "";
					foreach (string posic in pos_vals)
					{
						string[] ini = posic.Split('|');
						_VALOR = detalle_val[ini[0]].ToString();
						_VALOR_F = ini[1];
						string[] llamadaFuncion = _VALOR_F.Split('.');
						if (llamadaFuncion.Length >= 2)
						{
							for (int i2 = 1; i2 < llamadaFuncion.Length; i2++)
							{
								_VALOR = getFuncion(llamadaFuncion[i2]);
							}
						}
						res_val = res_val + " " + _VALOR;
						
					}
					dets[i] = res_val;
					i++;
					if (first)
						dtRe.Columns.Add(key, typeof(string));
				}
				dtRe.Rows.Add(dets);
				Array.Clear(dets, 0, dets.Length);
			}
			return dtRe;
		}

		public static string getValTxt(string texto, string buscar, int pos)
		{
			List<string> res = texto.Split('\n').ToList();
			int y = 0;
			bool IniReader = false;
			foreach (string linea in res)
			{
				// Exact whole-line match. Counting starts on the matching line, so pos 0 returns
				// the tag line itself and pos 2 returns the second line after it. A missing tag
				// gives "".
				if (linea.Equals(buscar))
				{
					IniReader = true;
				}
				if (IniReader && y == pos)
					return linea;
				if (IniReader == true)
					y++;
			}
			return "";
		}
		#region TRANSFORMAR A CSV
		/// <summary>
		/// Writes only the first eight columns of each row, so the table needs at least eight keys;
		/// any extra are ignored. Existing files with the same name are deleted first because
		/// escribeArchivo appends and File.Move fails when the destination already exists.
		/// </summary>
		public static void generaCSV(DataTable dt)
		{
			_BODY.AppendLine("");
			foreach (DataRow row in dt.Rows)
			{
				_BODY.AppendLine(row[0] + "|"
					+ row[1] + "|"
					+ row[2] + "|"
					+ row[3] + "|"
					+ row[4] + "|"
					+ row[5] + "|"
					+ row[6] + "|"
					+ row[7]);
			}
			if (!Directory.Exists(RUTA_TMP))
			{
				Directory.CreateDirectory(RUTA_TMP);
			}
			if (!Directory.Exists(RUTA_ALMACEN))
			{
				Directory.CreateDirectory(RUTA_ALMACEN);
			}
			if (File.Exists(RUTA_TMP + "/" + NOMBRE_ARCHIVO))
				File.Delete(RUTA_TMP + "/" + NOMBRE_ARCHIVO);
			if (File.Exists(RUTA_ALMACEN + "/" + NOMBRE_ARCHIVO))
				File.Delete(RUTA_ALMACEN + "/" + NOMBRE_ARCHIVO);
			escribeArchivo(_BODY.ToString(), RUTA_TMP + "/" + NOMBRE_ARCHIVO);
			File.Move(RUTA_TMP + "/" + NOMBRE_ARCHIVO, RUTA_ALMACEN + "/" + NOMBRE_ARCHIVO);
		}
		#endregion
		/// <summary>
		/// Applies one function call written as text to the static _VALOR and returns the result;
		/// anything unrecognised, or given an unexpected number of arguments, returns "". For
		/// example, with _VALOR "ABCDEFG", "Substring(2,3)" gives "CDE" and "Replace("C","x")"
		/// gives "ABxDEFG". Quotes are stripped from arguments, and only the first character of
		/// getWordNum's separator is used.
		/// </summary>
		public static string getFuncion(string VAL)
		{
			//FUNCION PARA OBTENER RANGOS DE SUBSTRING
			if (VAL.IndexOf("Substring(") != -1)
			{
				VAL = VAL.Replace("Substring(", "").Replace(")", "");
				string[] sublen = VAL.Split(',');
				if (sublen.Length == 1)
					return _VALOR.Substring(int.Parse(sublen[0]));
				if (sublen.Length == 2)
					return _VALOR.Substring(int.Parse(sublen[0]), int.Parse(sublen[1]));
			}
			if (VAL.IndexOf("Replace(") != -1)
			{
				VAL = VAL.Replace("Replace(", "").Replace(")", "");
				string[] RepVal = VAL.Split(',');
				RepVal[0] = RepVal[0].Replace("\"", "");
				RepVal[1] = RepVal[1].Replace("\"", "");
				if (RepVal.Length == 2)
					return _VALOR.Replace(RepVal[0], RepVal[1]);
			}
			if (VAL.IndexOf("getWordNum(") != -1)
			{
				VAL = VAL.Replace("getWordNum(", "").Replace(")", "");
				string[] SplitVal = VAL.Split(',');
				SplitVal[0] = SplitVal[0].Replace("\"", "");
				char[] Reg = SplitVal[0].ToCharArray(0, 1);
				int posicion = int.Parse(SplitVal[1]);
				string[] countPos = _VALOR.Split(Reg[0]);
				// For the DISP key, a value with three or fewer pieces yields empty; for UM, a
				// value with more than three pieces shifts the chosen piece one place to the
				// right.
				if (countPos.Length <= 3 && KEY_ACTUAL.Equals("DISP"))
				{
					return "";
				}
				if (countPos.Length > 3 && KEY_ACTUAL.Equals("UM"))
				{
					posicion = posicion + 1;
				}
				if (SplitVal.Length == 2)
					return getWordNum(_VALOR, Reg[0], posicion);
			}
			if (VAL.IndexOf("Trim(") != -1)
				return _VALOR.Trim();
			else if (VAL.IndexOf("TrimEnd(") != -1)
				return _VALOR.TrimEnd();
			else if (VAL.IndexOf("TrimStart(") != -1)
				return _VALOR.TrimStart();
			return "";
		}
		public static string getWordNum(string VAL, char ch, int num)
		{
			// An index beyond the number of pieces throws IndexOutOfRangeException.
			string[] palabras = VAL.Split(ch);
			return palabras[num];
		}
		#endregion

		#region funciones_pdf
		/// <summary>
		/// Returns the lines after the start tag, joined by '\n' and stopping at the first line
		/// equal to fin[0]. Every line from the tag onward counts toward ini[1], including the tag
		/// line, so ini[1] of 0 keeps the tag line and 1 starts with the line after it. A stop line
		/// appearing before the start tag gives "".
		/// </summary>
		public static string strextract(string valor, string[] ini, string[] fin)
		{
			string[] data = valor.Split('\n');

			string V_OUT = "";
			bool IniReader = false;
			int y = 0;
			foreach (string x in data)
			{
				if (x.Equals(fin[0]))
					break;
				if (x.Equals(ini[0]))
					IniReader = true;
				if (IniReader == true)
				{
					if (y == int.Parse(ini[1]))
					{
						if (V_OUT.Equals(""))
							V_OUT = x;
						else
							V_OUT = V_OUT + '\n' + x;
					}
					else
					{
						y = y + 1;
					}
				}
			}
			return V_OUT;
		}
		public static string delRangoString(string valor, string etiquetaIni, int posIni, string etiquetaFin, int posFin)
		{
			string[] data = valor.Split('\n');
			string V_OUT = "";
			bool IniReader = true;
			for (int i = 0; i < data.Length; i++)
			{
				//SE ELIMINARAN LAS LINEAS DESPUES DE LA ETIQUETA ENCONTRADA
				if (data[i].IndexOf(etiquetaIni) != -1)
					IniReader = false;
				if (IniReader == true)
				{
					V_OUT = V_OUT + data[i] + '\n';
				}
				else
				{
					//Una vez encontrada la etiqueta Fin reinicia la copia de valores
					if (data[i].IndexOf(etiquetaFin) != -1)
					{
						IniReader = true;
						i = i + (posFin);
					}
				}
			}
			return V_OUT;
		}
		/// <summary>
		/// Groups lines into rows of a fixed 10-column table named "0".."9". A line equal to the
		/// separator closes a row: the lines already gathered come first, then addLineas blank
		/// slots, then the separator, then the line that follows it. For example, with addLineas 1,
		/// "A","B","SEP","C" becomes A,B,"",SEP,C.
		/// </summary>
		public static DataTable strsplit(string valor, string[] ini, List<string> keys, int addLineas)
		{
			string[] data = valor.Split('\n');
			bool separadorLeido = false;
			int y = 0;
			string[] v_out = new string[10];
			DataTable dt = new DataTable();
			for (int z = 0; z < v_out.Length; z++)
			{
				dt.Columns.Add(z.ToString(), typeof(string));
			}
			for (int x = 0; x < data.Length; x++)
			{
				if (data[x].Equals(ini[0]))
				{
					separadorLeido = true;
					for (int i = 0; i < addLineas; i++)
					{
						v_out[y] = "";
						y++;
					}
					// With addLineas 1, four earlier lines would put the separator in slot 5;
					// stepping back overwrites the blank so the separator stays in column "4", the
					// same column it takes after three earlier lines.
					if (y == 5 && data[x].Equals(ini[0]))
						y = y - 1;
					v_out[y] = data[x];
					// The line after the separator is consumed here and stored by the shared step
					// below.
					x = x + 1;
					y = y + 1;
				}
				v_out[y] = data[x];
				y = y + 1;
				if (separadorLeido)
				{
					// A row is emitted only after a separator has been seen. Lines before the
					// first separator carry into the next row's slots, and v_out is cleared after
					// each row, so no value of a longer earlier row remains. More than 10 lines without
					// a separator overflow v_out.
					dt.Rows.Add(v_out);
					Array.Clear(v_out, 0, v_out.Length);
					separadorLeido = false;
					y = 0;
				}
			}
			return dt;
		}
		#region Funcion Save Values By Columns
		#region Lee PDF
		/// <summary>
		/// iTextSharp pages are numbered from 1. Page texts are joined with no separator, and the
		/// line-based searches split on '\n'.
		/// </summary>
		public static string LeePDF(string nameFile)
		{
			PdfReader reader = new PdfReader(nameFile);
			string pdfText = string.Empty;
			try
			{
				for (int i = 1; i <= reader.NumberOfPages; i++)
				{
					ITextExtractionStrategy strategy = new SimpleTextExtractionStrategy();
					string text = PdfTextExtractor.GetTextFromPage(reader, i, strategy);
					//SE EXTRAE EL DETALLE DEL DOCUMENTO
					pdfText += text;
				}
			}
			finally
			{
				// The reader is closed even when text extraction throws.
				reader.Close();
			}
			return pdfText;
		}
		#endregion
		#region Escribe Archivo CSV
		/// <summary>
		/// Función que escribe en un archivo un determinado contenido
		/// </summary>
		/// <param name="linea">String con la información a escribir en el archivo</param>
		/// <param name="nameFile">Directorio y nombre del archivo a salvar la información indicada.</param>
		public static void escribeArchivo(string linea, string nameFile)
		{
			// Appends to nameFile, so the log keeps every message.
			StreamWriter file = new StreamWriter(nameFile, true);
			file.WriteLine(linea);
			file.Close();
		}
		#endregion
		#endregion
		#endregion
		#endregion
		#endregion

		#region Botón Seleccion de Archivo(s)
		void BtnDialogPDFClick(object sender, EventArgs e)
		{
			//Select file
			if (dialogPDF.ShowDialog() == DialogResult.OK)
			{
				// Only the latest selection is kept in filenames, although the text box keeps
				// lines from earlier selections.
				filenames = dialogPDF.FileNames;
				foreach (var item in filenames)
				{
					if (filePDF.Text.Trim().Equals(""))
						filePDF.AppendText(item);
					else
						filePDF.AppendText("\r\n" + item);
				}
			}
		}
		#endregion

		#region Botón Generar
		async void BtnGenerarClick(object sender, EventArgs e)
		{
			// The returned status message is appended after the per-file messages.
			rtxtDetalles.AppendText(await iniciaProceso());
			rtxtDetalles.Refresh();
		}
		#region Evalúa Tipo de Archivo Seleccionado
		public async Task<string> iniciaProceso()
		{
			try
			{
				// If no files have been chosen, filenames is null and the exception from this loop
				// is caught below and reported as the returned message.
				foreach (string archivo in filenames)
				{
					switch (tipoArchivo())
					{
						case "ixnoto":
							await generaIxnoto(archivo);
							break;
						default:
							MessageBox.Show("Debe de Seleccionar un tipo de archivo", "Error", MessageBoxButtons.YesNo);
							break;
					}
				}
				rtxtDetalles.AppendText("\r\nSe ha terminado de procesar los archivos...");
				rtxtDetalles.Refresh();
				return "Finalizo el proceso";
			}
			catch (Exception ex)
			{
				escribeArchivo("Error: " + ex.Message, "./pdf2csv.log");
				return "Ocurrio un error en el proceso, Error: " + ex.Message;
			}
		}
		#endregion
		#region Retorna Tipo de Archivo Seleccionado
		/// <summary>
		/// Retorna el tipo de archivo seleccionado en los radio button
		/// </summary>
		/// <returns>Tipo de archivo a procesar</returns>
		private string tipoArchivo()
		{
			if (rbtnIxnoto.Checked)
				return "ixnoto";
			else
				return "";
		}
		#endregion
		#endregion

		#region Ruta de Almacén
		void BtnAlmacenClick(object sender, EventArgs e)
		{
			using (FolderBrowserDialog FBD = new FolderBrowserDialog())
			{
				FBD.Description = "Open a folder which contains the xml output";
				FBD.ShowNewFolderButton = false;
				FBD.RootFolder = Environment.SpecialFolder.MyComputer;
				//Select folder
				if (FBD.ShowDialog() == DialogResult.OK)
				{
					// Sets the store path directly; the non-empty box then makes generaIxnoto skip
					// the INI's RUTA_ALMACEN.
					RUTA_ALMACEN = FBD.SelectedPath;
					txtAlmacen.Text = RUTA_ALMACEN;
				}
			}
		}
		#endregion



	}
}
