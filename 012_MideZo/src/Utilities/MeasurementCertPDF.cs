/*
 * Builds an excavation-pit report as a MigraDocCore document and writes it out as a PDF. The
 * constructor keeps the pit data and a screenshot bitmap and creates the shared `_document`.
 * `GenerateDocument` fills the document in a fixed order: styles, then the one section with its
 * footers, then title and logo, site and pit lines with the screenshot, and finally the table of
 * input values, computed areas and volumes, and file names. `SaveFile` renders that document and
 * saves it, so it belongs after `GenerateDocument`. All private methods append to
 * `_document.LastSection`, which exists only after `DefineContentSection` has run.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using MideZo.Interfaces;
using MideZo.Properties;
using System;
using System.Drawing;
using System.Reflection;
using ImageSource = MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource;

namespace MideZo.Utilities {
    /// <summary> Erzeugt eine Nachweisdatei für die Baugrube Berechnung als PDF Datei.</summary>
    public class MeasurementCertPDF {
        #region Private Fields  
        /// <summary>
        /// Source of the pit name, `Info` values, `Volumes` and `Geometry` models read by
        /// `AddMainInfo` and `AddTable`.
        /// </summary>
        private readonly IBaugrube _baugrube;
        /// <summary>
        /// Screenshot embedded by `AddMainInfo`; its width-to-height ratio decides whether the
        /// image is sized by width or by height.
        /// </summary>
        private readonly Bitmap _bitmap;
        /// <summary>
        /// Document object model shared by every private method and rendered only by `SaveFile`.
        /// </summary>
        private readonly Document _document;
        #endregion

        #region Constructor
        /// <summary> Erzeugt eine Nachweisdatei für die Baugrube Berechnung als PDF Datei.</summary> 
        public MeasurementCertPDF(string title, IBaugrube baugrube, Bitmap bitmap) {
            _baugrube = baugrube;
            _bitmap = bitmap;
            // The title is stored in `Info.Title` and read back by `AddHeader` as the heading
            // text.
            _document = new Document {
                Info = { Title = title }
            };
            // MigraDocCore reads images through an image source implementation.
            if (ImageSource.ImageSourceImpl == null)
                ImageSource.ImageSourceImpl = new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
        }
        #endregion 

        #region Public Methods
        /// <summary>
        /// The order matters: `DefineContentSection` creates the section that every later `Add`
        /// call reaches through `LastSection`. A second call appends another section with the same
        /// content.
        /// </summary>
        public void GenerateDocument(string baustelle, string gewerk) {
            DefineStyles();
            DefineContentSection();
            AddHeader();
            AddMainInfo(baustelle, gewerk);
            AddTable();
        }

        /// <summary>
        /// Lays out whatever `_document` holds at the time of the call, so it should follow
        /// `GenerateDocument`.
        /// </summary>
        public void SaveFile(string filePath) {
            PdfDocumentRenderer renderer = new PdfDocumentRenderer() {
                Document = _document,
            };
            // Rendering turns the document object model into a PdfSharpCore document, which `Save`
            // then writes to `filePath`.
            renderer.RenderDocument();
            renderer.PdfDocument.Save(filePath);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adjusts the built-in named styles that the paragraphs added later refer to by name.
        /// </summary>
        private void DefineStyles() {
            _document.Styles["Normal"].Font.Name = "Arial";
            // Heading1 = Überschrift (Größe 20)
            Style style = _document.Styles["Heading1"];
            style.Font.Size = 20;
            style.Font.Bold = true;
            // The title paragraph uses this style, so the title starts on a new page.
            style.ParagraphFormat.PageBreakBefore = true;
            style.ParagraphFormat.SpaceAfter = 6;
            style.ParagraphFormat.TabStops.ClearAll();
            // Existing tab stops are cleared first, so the tab that `AddHeader` inserts after the
            // title jumps to this one right-aligned stop at 17 cm.
            style.ParagraphFormat.TabStops.AddTabStop(Unit.FromCentimeter(17), TabAlignment.Right);
            // Heading2 = zb. Baustelle, Baugrube usw (Größe 12 / fett)
            Style style1 = _document.Styles["Heading2"];
            style1.Font.Size = 12;
            style1.Font.Bold = true;
            style1.Font.Italic = false;
            style1.ParagraphFormat.LineSpacingRule = LineSpacingRule.OnePtFive;
            style1.ParagraphFormat.SpaceBefore = 3;
            style1.ParagraphFormat.SpaceAfter = 3;
            style1.ParagraphFormat.PageBreakBefore = false;
            // Heading3 = Volumendaten (Größe 12)
            Style style2 = _document.Styles["Heading3"];
            style2.Font.Size = 12;
            style2.Font.Bold = false;
            style2.Font.Italic = false;
            style2.ParagraphFormat.SpaceBefore = 6;
            style2.ParagraphFormat.SpaceAfter = 3;
            style2.ParagraphFormat.PageBreakBefore = false;
            // Setze die Tabstops
            style2.ParagraphFormat.AddTabStop("1,5cm", TabAlignment.Left);
            style2.ParagraphFormat.AddTabStop("3,0cm", TabAlignment.Left);
            style2.ParagraphFormat.AddTabStop("9,0cm", TabAlignment.Left);
            // Centers the footer paragraph that `DefineContentSection` builds.
            _document.Styles["Footer"].ParagraphFormat.Alignment = ParagraphAlignment.Center;
        }

        private void DefineContentSection() {
            Section section = _document.AddSection();
            // With separate odd and even footers, `Primary` serves odd pages and `EvenPage` serves
            // even pages, which is why the footer is added to both.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            section.PageSetup.StartingNumber = 1;
            section.PageSetup.PageFormat = PageFormat.A4;
            // Right Margin auf 1,5cm setzen, da sonst die table.headers überlappen.
            section.PageSetup.RightMargin = Unit.FromCentimeter(1.5);
            Paragraph footerpara = new Paragraph();
            // Datum einfügen.
            footerpara.AddText($"Datum {string.Format("{0:yyyy-MM-dd}", DateTime.Now)}");
            footerpara.AddCharacter(' ');
            footerpara.AddCharacter(' ');
            footerpara.AddText("erstellt von  _____________________");
            footerpara.AddCharacter(' ');
            footerpara.AddCharacter(' ');
            footerpara.AddText("anerkannt von _____________________");
            section.Footers.Primary.Add(footerpara);
            // The even-page footer gets a clone rather than the same paragraph object, so the two
            // footers don't share one document object.
            section.Footers.EvenPage.Add(footerpara.Clone());
        }

        private void AddHeader() {
            // The title text is the one set in the constructor, and a 2 pt red bottom border is
            // drawn under it.
            Paragraph paragraph = _document.LastSection.AddParagraph(_document.Info.Title, "Heading1");
            paragraph.Format.Borders.Bottom = new Border() {
                Width = "2pt",
                Color = Colors.Red
            };
            // Moves to the right tab stop at 17 cm defined for `Heading1`.
            paragraph.AddTab();
            ImageConverter converter = new ImageConverter();
            // The logo resource is embedded as bytes; a failed conversion leaves imageArray null.
            byte[] imageArray = converter.ConvertTo(Resources.OBMENO_Logo, typeof(byte[])) as byte[];
            // `FromBinary` takes a name and a delegate, so the logo bytes are fetched through the
            // lambda when the image source needs them.
            MigraDocCore.DocumentObjectModel.Shapes.Image image = paragraph.AddImage(ImageSource.FromBinary("OBMENO_Logo", () => imageArray));
            image.Height = "0.75cm";
            image.LockAspectRatio = true;
            // The logo is anchored to the heading line and placed at the top right of the margin
            // area.
            image.RelativeVertical = RelativeVertical.Line;
            image.RelativeHorizontal = RelativeHorizontal.Margin;
            image.Top = ShapePosition.Top;
            image.Left = ShapePosition.Right;
            image.WrapFormat.Style = WrapStyle.TopBottom;
        }

        /// <summary>
        /// Adds the site, trade and pit lines, then the screenshot below them.
        /// </summary>
        private void AddMainInfo(string baustelle, string gewerk) {
            Paragraph paragraph = _document.LastSection.AddParagraph($"Baustelle: {baustelle}", "Heading2");
            paragraph.AddTab();
            // Uses the name of the assembly that contains this class.
            paragraph.AddText($"Erstellt mit: {Assembly.GetExecutingAssembly().GetName().Name}");
            _document.LastSection.AddParagraph($"Gewerk: {gewerk}", "Heading2");
            _document.LastSection.AddParagraph($"Baugrube: {_baugrube.Name}", "Heading2");
            // Dem Dokument einen Screenshot der Baugrube dazupacken
            ImageConverter converter = new ImageConverter();
            // The bitmap is turned into bytes and embedded, so no temporary image file is needed.
            byte[] imageArray = converter.ConvertTo(_bitmap, typeof(byte[])) as byte[];
            // Setze das Image und seine eigenschaften
            MigraDocCore.DocumentObjectModel.Shapes.Image image = _document.LastSection.AddImage(ImageSource.FromBinary("Baugrube", () => imageArray));
            // Überprüfe die Dimensionierung des Bildes, anhand des Ratio
            if ((double)_bitmap.Width / _bitmap.Height > 1.7) {
                // Wide images (ratio above 1.7) are fixed by width. For example, 1920×1080 has a
                // ratio of about 1.78, so the image is 17 cm wide and about 9.6 cm high. An image
                // of 1200×900 has a ratio of 1.33 and is fixed at 11 cm high, about 14.7 cm wide.
                // A zero height with a non-zero width gives positive infinity and takes the width
                // branch.
                image.Width = "17cm"; // Landscape
            } else {
                image.Height = "11cm"; // Portrait
            }
            // Only one dimension is set above; the locked ratio derives the other one.
            image.LockAspectRatio = true;
            image.RelativeVertical = RelativeVertical.Paragraph;
            image.RelativeHorizontal = RelativeHorizontal.Margin;
            image.Top = ShapePosition.Center;
            image.Left = ShapePosition.Center;
            image.WrapFormat.Style = WrapStyle.TopBottom;
            // Draws a thin 0.05 mm frame around the screenshot.
            image.LineFormat.Width = Unit.FromMillimeter(0.05);
            image.LineFormat.Visible = true;
        }


        /// <summary>
        /// The six columns are 3+2+6+1+3+2 = 17 cm wide. The left pair holds pit definitions, the 1
        /// cm column separates them from the result pair on the right, and file names span columns
        /// 0–2.
        /// </summary>
        private void AddTable() {
            _document.LastSection.AddParagraph().AddLineBreak(); // Fügt ein paar extra Abstand ein.
            Table table = new Table();
            table.Format.Font.Size = 9;
            // Defines the columns of the table. 
            table.AddColumn(Unit.FromCentimeter(3)); // Bennennung
            table.AddColumn(Unit.FromCentimeter(2)); // Zahl
            table.AddColumn(Unit.FromCentimeter(6)); // Bennennung
            table.AddColumn(Unit.FromCentimeter(1)); // Platzhalter
            table.AddColumn(Unit.FromCentimeter(3)); // Bennennung
            table.AddColumn(Unit.FromCentimeter(2)); // Zahl
            // Erste Reihe
            Row row = table.AddRow();
            Cell cell = row.Cells[0];
            cell.Format.Font.Bold = true;
            cell.Format.Font.Size = 10;
            // Spans columns 0 and 1, so the header covers the label and value columns.
            cell.MergeRight = 1; // Merge over 2 cells
            cell.AddParagraph("Definition Baugrube");
            cell = row.Cells[4];
            cell.Format.Font.Bold = true;
            cell.Format.Font.Size = 10;
            cell.MergeRight = 1; // Merge over 2 cells
            cell.AddParagraph("Ergebnisse Baugrube");
            // Zweite Reihe
            row = table.AddRow();
            row.Cells[0].AddParagraph("Sohlhöhe");
            Cell cell1 = row.Cells[1];
            cell1.Format.Alignment = ParagraphAlignment.Right;
            cell1.AddParagraph($"{_baugrube.Info.BaseHeight:F2}m");
            // The label changes with the `Estimated` flag, but the value beside it is computed the
            // same way in both cases.
            row.Cells[4].AddParagraph(_baugrube.Estimated ? "Geländehöhe" : "Mittlere Oberkante");
            Cell cell2 = row.Cells[5];
            cell2.Format.Alignment = ParagraphAlignment.Right;
            // Top height is base height plus depth, e.g. 245.30 + 3.20 → "248.50m".
            cell2.AddParagraph($"{_baugrube.Info.BaseHeight + _baugrube.Info.Depth:F2}m");
            // Dritte Reihe
            row = table.AddRow();
            row.Cells[0].AddParagraph("Arbeitsraum");
            Cell cell3 = row.Cells[1];
            cell3.Format.Alignment = ParagraphAlignment.Right;
            cell3.AddParagraph($"{_baugrube.Info.Workspace:F2}m");
            row.Cells[4].AddParagraph("Gesamtfläche (2D)");
            Cell cell4 = row.Cells[5];
            cell4.Format.Alignment = ParagraphAlignment.Right;
            cell4.AddParagraph($"{_baugrube.Volumes.TotalArea:F2}m²");
            // Vierte Reihe
            row = table.AddRow();
            row.Cells[0].AddParagraph("Böschungswinkel");
            Cell cell5 = row.Cells[1];
            cell5.Format.Alignment = ParagraphAlignment.Right;
            cell5.AddParagraph(_baugrube.Info.SlopeAngle.GetText());
            row.Cells[4].AddParagraph("Sohlfläche");
            Cell cell6 = row.Cells[5];
            cell6.Format.Alignment = ParagraphAlignment.Right;
            cell6.AddParagraph($"{_baugrube.Volumes.BottomArea:F2}m²");
            // Fünfte Reihe
            row = table.AddRow();
            // The row is always added, so "Gesamtvolumen" appears on the right even when the left
            // cells stay empty for a zero humus depth.
            if (_baugrube.Info.HumusDepth != 0) {
                row.Cells[0].AddParagraph("Humusstärke");
                Cell cell7 = row.Cells[1];
                cell7.Format.Alignment = ParagraphAlignment.Right;
                cell7.AddParagraph($"{_baugrube.Info.HumusDepth:F2}m");
            }
            row.Cells[4].AddParagraph("Gesamtvolumen");
            Cell cell8 = row.Cells[5];
            cell8.Format.Alignment = ParagraphAlignment.Right;
            // Total volume is excavation plus humus removal, e.g. 120.00 + 15.50 → "135.50m³".
            // When humus removal is non-zero, the two parts are listed separately below.
            cell8.AddParagraph($"{_baugrube.Volumes.Trench + _baugrube.Volumes.HumusRemoval:F2}m³");
            // Wenn Humus, dann hier extra Block
            row = table.AddRow();
            row.Cells[4].AddParagraph("Rückverfüllung");
            Cell cell9 = row.Cells[5];
            cell9.Format.Alignment = ParagraphAlignment.Right;
            cell9.AddParagraph($"{_baugrube.Volumes.Backfill:F2}m³");
            // Lists the two parts of the total only when humus was removed; otherwise the total
            // equals `Trench` alone.
            if (_baugrube.Volumes.HumusRemoval != 0) {
                row = table.AddRow();
                row.Cells[4].AddParagraph("Aushub");
                Cell cell10 = row.Cells[5];
                cell10.Format.Alignment = ParagraphAlignment.Right;
                cell10.AddParagraph($"{_baugrube.Volumes.Trench:F2}m³");
                row = table.AddRow();
                row.Cells[4].AddParagraph("Humusabtrag");
                Cell cell11 = row.Cells[5];
                cell11.Format.Alignment = ParagraphAlignment.Right;
                cell11.AddParagraph($"{_baugrube.Volumes.HumusRemoval:F2}m³");
            }
            // Reihe für gespeicherte Daten
            row = table.AddRow();
            Cell cell12 = row.Cells[0];
            // Spans columns 0–2 (3+2+6 = 11 cm) for the section header and each file name below
            // it.
            cell12.MergeRight = 2;
            cell12.Format.Font.Bold = true;
            cell12.Format.Font.Size = 10;
            cell12.AddParagraph("Gespeicherte Daten");
            row = table.AddRow();
            // Index of the first file-name row, kept so the hint box can later be placed in that
            // row's right-hand columns.
            int tempindex = row.Index;
            Cell cell13 = row.Cells[0];
            cell13.MergeRight = 2;
            cell13.AddParagraph(_baugrube.Geometry.UpperDGM.Name + ".dg1");
            // Überprüfe, ob Humus vorhanden ist.
            if (_baugrube.Geometry.HumusDGM != null) {
                row = table.AddRow();
                Cell cell14 = row.Cells[0];
                cell14.MergeRight = 2;
                cell14.AddParagraph(_baugrube.Geometry.HumusDGM.Name + ".dg1");
            }
            row = table.AddRow();
            Cell cell15 = row.Cells[0];
            cell15.MergeRight = 2;
            cell15.AddParagraph(_baugrube.Geometry.LowerDGM.Name + ".dg1");
            row = table.AddRow();
            Cell cell16 = row.Cells[0];
            cell16.MergeRight = 2;
            cell16.AddParagraph(_baugrube.Name + ".dxf");
            // Pads the table to four rows from `tempindex`. With humus these are upper, humus,
            // lower and dxf. Without humus they are upper, lower, dxf and this empty row.
            // `MergeDown = 3` below needs all four rows to exist.
            if (_baugrube.Geometry.HumusDGM == null) { table.AddRow(); }
            // Hinweistext falls die Baugrube nicht vollständig innerhalb des Urgelände liegt.
            if (_baugrube.Geometry.TempDGM != null) {
                // Reuses the row saved in `tempindex`, so the hint sits beside the file names.
                row = table.Rows[tempindex];
                Cell cell17 = row.Cells[3];
                // Spans columns 3–5 (1+3+2 = 6 cm).
                cell17.MergeRight = 2;

                // Spans the saved row plus the three rows below it, matching the four rows the
                // padding guarantees.
                cell17.MergeDown = 3;
                cell17.Shading.Color = Colors.LightGray;
                cell17.Borders.Visible = true;
                cell17.Borders.Color = Colors.Red;
                cell17.Borders.Width = Unit.FromMillimeter(0.5);
                Paragraph hintparagraph = cell17.AddParagraph("Hinweis:");
                hintparagraph.Format.Font.Bold = true;
                hintparagraph.AddLineBreak();
                hintparagraph.AddText("Die Baugrube wird nicht vollständig vom Urgelände überdeckt. Die Ergebnismengen berücksichtigen nur die vom Urgelände überdeckten Bereiche der Baugrube.");
            }
            // Set the row layout of the table
            table.Rows.LeftIndent = 0;
            // Every row is at least 7 mm high and grows when its content, such as the merged hint
            // text, needs more room.
            table.Rows.HeightRule = RowHeightRule.AtLeast;
            table.Rows.Height = Unit.FromMillimeter(7);
            // Add the table to the section.
            _document.LastSection.Add(table);
        }
        #endregion
    }
}
