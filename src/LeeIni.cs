using System.Collections.Generic;
using System.IO;

namespace PDF2CSV
{
	/// <summary>
	/// Lector de archivos INI: [SECCION] y lineas LLAVE=VALOR, las lineas con ';' al inicio son comentarios.
	/// </summary>
	public static class LeeIni
	{
		/// <summary>
		/// Retorna el valor de la llave en la seccion, o valorDefault si no existe.
		/// </summary>
		public static string GetValue(string archivo, string seccion, string llave, string valorDefault)
		{
			foreach (KeyValuePair<string, string> par in leeSeccion(archivo, seccion))
			{
				if (par.Key.Equals(llave, System.StringComparison.OrdinalIgnoreCase))
					return par.Value;
			}
			return valorDefault;
		}
		/// <summary>
		/// Retorna las llaves de la seccion en el orden del archivo.
		/// </summary>
		public static List<string> GetKeys(string archivo, string seccion)
		{
			List<string> keys = new List<string>();
			foreach (KeyValuePair<string, string> par in leeSeccion(archivo, seccion))
				keys.Add(par.Key);
			return keys;
		}
		private static List<KeyValuePair<string, string>> leeSeccion(string archivo, string seccion)
		{
			List<KeyValuePair<string, string>> pares = new List<KeyValuePair<string, string>>();
			bool enSeccion = false;
			foreach (string renglon in File.ReadAllLines(archivo))
			{
				string linea = renglon.Trim();
				int igual = linea.IndexOf('=');
				if (linea.StartsWith("[") && linea.EndsWith("]"))
					enSeccion = linea.Substring(1, linea.Length - 2).Trim().Equals(seccion, System.StringComparison.OrdinalIgnoreCase);
				else if (enSeccion && !linea.StartsWith(";") && igual > 0)
					pares.Add(new KeyValuePair<string, string>(linea.Substring(0, igual).Trim(), linea.Substring(igual + 1).Trim()));
			}
			return pares;
		}
	}
}
