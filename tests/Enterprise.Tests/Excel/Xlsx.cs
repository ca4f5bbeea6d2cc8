/*
 * Builds the smallest package a spreadsheet reader opens. It holds the content types, the root
 * relationship to the workbook, a workbook with one sheet, its relationship to the worksheet, and
 * the worksheet. The worksheet's rows hold inline strings escaped for XML.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;

namespace Enterprise.Tests.Excel
{
    /// <summary>Writes a one-sheet .xlsx of inline strings (rows of cells; an empty cell is left out).</summary>
    static class Xlsx
    {
        const string Ns = "http://schemas.openxmlformats.org/", Rel = Ns + "package/2006/relationships", Off = Ns + "officeDocument/2006/relationships";

        public static void Write(string path, params string[][] rows)
        {
            // Each cell's reference is a column letter counted from A plus the 1-based row, so
            // cell 2 of row 1 is C2; empty strings add no cell.
            string data = string.Concat(rows.Select((r, i) => $"<row r=\"{i + 1}\">" + string.Concat(r.Select((v, c) => v == "" ? "" :
                $"<c r=\"{(char)('A' + c)}{i + 1}\" t=\"inlineStr\"><is><t>{SecurityElement.Escape(v)}</t></is></c>")) + "</row>"));
            // Create mode opens the file with CreateNew, so an existing file at path makes it
            // throw.
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                Part(zip, "[Content_Types].xml", $"<Types xmlns=\"{Ns}package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/></Types>");
                Part(zip, "_rels/.rels", $"<Relationships xmlns=\"{Rel}\"><Relationship Id=\"r1\" Type=\"{Off}/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Part(zip, "xl/workbook.xml", $"<workbook xmlns=\"{Ns}spreadsheetml/2006/main\" xmlns:r=\"{Off}\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"r1\"/></sheets></workbook>");
                Part(zip, "xl/_rels/workbook.xml.rels", $"<Relationships xmlns=\"{Rel}\"><Relationship Id=\"r1\" Type=\"{Off}/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                Part(zip, "xl/worksheets/sheet1.xml", $"<worksheet xmlns=\"{Ns}spreadsheetml/2006/main\"><sheetData>{data}</sheetData></worksheet>");
            }
        }

        static void Part(ZipArchive zip, string name, string xml)
        {
            // Disposing the writer flushes and closes the entry stream, which has to happen before
            // the next CreateEntry in Create mode.
            using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(xml);
        }
    }
}
