/*
 * Checks the helpers behind Generar one at a time on small inline inputs: LeeIni on a scratch INI,
 * and the static frmProcesaPDF methods for header lookup, detail cutting, row splitting and value
 * transforms, whose current key and value Funcion sets first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace PDF2CSV.Tests
{
	/// <summary>The rules that Generar rests on: INI reading, header lookup, detail cutting and transforms.</summary>
	public class RuleTests
	{
		/// <summary>
		/// PARTIDAS appears twice, the second time after a page footer, as when items run over a
		/// page.
		/// </summary>
		const string Texto = "ENCABEZADO\nFOLIO\nOC-7\nPARTIDAS\nA\nB\nPagina 1\nPARTIDAS\nC\nFIN";

		[Fact]
		public void LeeIniReadsValuesAndKeysOfOneSectionInFileOrder()
		{
			Ixnoto.Carpeta();
			// Only the first '=' splits a line, so UNO keeps its inner '=' signs; the ';' line and
			// the UNO in section C never reach section A's pairs.
			File.WriteAllText("x.ini", "[A]\nUNO=1|x.Replace(\"=\",\"\")\n; DOS=comentario\n\n[B]\nTRES = 3 \nCUATRO=4\n[C]\nUNO=otro\n");
			Assert.Equal("1|x.Replace(\"=\",\"\")", LeeIni.GetValue("x.ini", "A", "UNO", "no"));
			Assert.Equal("3", LeeIni.GetValue("x.ini", "B", "TRES", "no"));
			Assert.Equal("no", LeeIni.GetValue("x.ini", "A", "DOS", "no"));
			Assert.Equal("no", LeeIni.GetValue("x.ini", "Z", "UNO", "no"));
			Assert.Equal(new List<string> { "TRES", "CUATRO" }, LeeIni.GetKeys("x.ini", "B"));
			Assert.Empty(LeeIni.GetKeys("x.ini", "Z"));
		}

		[Fact]
		public void GetValTxtReturnsTheLineAtAnOffsetFromTheTagOrNothing()
		{
			Assert.Equal("OC-7", frmProcesaPDF.getValTxt(Texto, "FOLIO", 1));
			Assert.Equal("PARTIDAS", frmProcesaPDF.getValTxt(Texto, "FOLIO", 2));
			Assert.Equal("", frmProcesaPDF.getValTxt(Texto, "FECHA", 1));
		}

		[Fact]
		public void StrextractCutsFromTheStartTagToTheEndTag()
		{
			// The second start element is a line offset: 1 begins after the first PARTIDAS, 0
			// keeps that line; FIN itself is left out.
			Assert.Equal("A\nB\nPagina 1\nPARTIDAS\nC", frmProcesaPDF.strextract(Texto, new[] { "PARTIDAS", "1" }, new[] { "FIN" }));
			Assert.Equal("PARTIDAS\nA\nB\nPagina 1\nPARTIDAS\nC", frmProcesaPDF.strextract(Texto, new[] { "PARTIDAS", "0" }, new[] { "FIN" }));
			// With the end tag placed before the start tag the cut is empty.
			Assert.Equal("", frmProcesaPDF.strextract(Texto, new[] { "PARTIDAS", "1" }, new[] { "FOLIO" }));
		}

		[Fact]
		public void DelRangoStringDropsEachPageBreak()
		{
			const string detalle = "A\nPagina 1 de 3X\nPARTIDAS\nB\nC\nPagina 2 de 3X\nPARTIDAS\nD";
			// Each span from a Pagina line through the next PARTIDAS line is dropped; a last
			// argument of 1 drops one more line, losing B and D.
			Assert.Equal("A\nB\nC\nD\n", frmProcesaPDF.delRangoString(detalle, "Pagina", 0, "PARTIDAS", 0));
			Assert.Equal("A\nC\n", frmProcesaPDF.delRangoString(detalle, "Pagina", 0, "PARTIDAS", 1));
		}

		[Fact]
		public void StrsplitAlignsItemsOnTheSeparatorAndKeepsNothingOfALongerItem()
		{
			var filas = frmProcesaPDF.strsplit("0\nZ\nX\nY\nW\nSEP\n0 0 0\n1\nA\nUNO\nDOS\nSEP\n1 2 3\n2\nB\nTRES\nSEP\n4 5 6\n", new[] { "SEP" }, null, 1).Rows;
			Assert.Equal(3, filas.Count);
			Assert.Equal(new object[] { "1", "A", "UNO", "DOS", "SEP", "1 2 3", DBNull.Value, DBNull.Value }, filas[1].ItemArray.Take(8));
			// The shorter third item gets an empty column so its SEP lines up with the others.
			Assert.Equal(new object[] { "2", "B", "TRES", "", "SEP", "4 5 6" }, filas[2].ItemArray.Take(6));
		}

		static string Funcion(string clave, string valor, string funcion)
		{
			// getFuncion takes its input from these statics, not from arguments.
			frmProcesaPDF.KEY_ACTUAL = clave;
			frmProcesaPDF._VALOR = valor;
			return frmProcesaPDF.getFuncion(funcion);
		}

		[Fact]
		public void GetFuncionAppliesEachTransform()
		{
			Assert.Equal("R-001", Funcion("X", "TOR-001", "Substring(2)"));
			Assert.Equal("TOR", Funcion("X", "TOR-001", "Substring(0,3)"));
			Assert.Equal("01122026", Funcion("X", "01/12/2026", "Replace(\"/\",\"\")"));
			Assert.Equal("a b", Funcion("X", " a b ", "Trim()"));
			Assert.Equal(" a b", Funcion("X", " a b ", "TrimEnd()"));
			Assert.Equal("a b ", Funcion("X", " a b ", "TrimStart()"));
			// ToUpper is not a handled transform and gives an empty string.
			Assert.Equal("", Funcion("X", " a b ", "ToUpper()"));
		}

		[Fact]
		public void GetWordNumFollowsTheDispAndUmRules()
		{
			// conDisp has four words and sinDisp three; word indexes start at zero.
			const string conDisp = "10 25.50 4 PZA", sinDisp = "50 8.75 MT";
			Assert.Equal("25.50", Funcion("PRECIO", conDisp, "getWordNum(\" \",1)"));
			Assert.Equal("4", Funcion("DISP", conDisp, "getWordNum(\" \",2)"));
			// Index 2 gives DISP nothing when the DISP word is absent, but gives UM the last word,
			// MT.
			Assert.Equal("", Funcion("DISP", sinDisp, "getWordNum(\" \",2)"));
			Assert.Equal("PZA", Funcion("UM", conDisp, "getWordNum(\" \",2)"));
			Assert.Equal("MT", Funcion("UM", sinDisp, "getWordNum(\" \",2)"));
		}
	}
}
