/*
 * Builds an A4 volume certificate as a MigraDoc document from a VolumenInfo result, two bitmaps
 * and several text labels, then renders it and saves it as a PDF with PdfSharpCore. The
 * constructor stores the data and the title. GenerateDocument must run before SaveFile: it defines
 * the styles and the single content section, then appends the header, the site info, the 2D grid
 * image and the results table. It then adds the 3D view and surface legend on a new page, followed
 * by a list of file names. Every Add step writes into _document.LastSection, so each one depends
 * on DefineContentSection having created that section first.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using MideZo.Data;
using PdfSharpCore.Pdf;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using Color = MigraDocCore.DocumentObjectModel.Color;
using ImageSource = MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource;

namespace MideZo.Utilities
{
    /// <summary>
    /// Each instance owns one Document, and nothing resets it, so calling GenerateDocument twice
    /// appends a second section with duplicate content.
    /// </summary>
    public class VolumeCertPDF
    {
        /// <summary>
        /// Source of the area and volume figures printed in the results table.
        /// </summary>
        private readonly VolumenInfo _info;
        /// <summary>
        /// Converted to bytes only when AddView3D runs, so the bitmap must still be usable at that
        /// point.
        /// </summary>
        private readonly Bitmap _view3D;
        /// <summary>
        /// Converted to bytes only when AddGitter runs, so the bitmap must still be usable at that
        /// point.
        /// </summary>
        private readonly Bitmap _gitterView;
        private readonly Document _document;
        /// <summary>
        /// Chooses which result columns AddTable fills. Null fills only the right side (Auftrag),
        /// true fills both sides, and false fills only the left side (Abtrag).
        /// </summary>
        private readonly bool? _visibility;

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeCertPDF"/> class.
        /// </summary>
        /// <param name="title">Title of PDF</param>
        /// <param name="volumenInfo">Class with Volume Data info</param>
        /// <param name="view3D">3D bitmap </param>
        /// <param name="gitterView">2D bitmap</param>
        /// <param name="visibility">OBSOLETE</param>
        public VolumeCertPDF(string title, VolumenInfo volumenInfo, Bitmap view3D, Bitmap gitterView, bool? visibility)
        {
            _info = volumenInfo;
            _view3D = view3D;
            _gitterView = gitterView;
            _visibility = visibility;
            // The title stored here becomes the document metadata title and is read back in
            // AddHeader as the visible heading text.
            _document = new Document { Info = { Title = title} };
            // MigraDocCore reads images through an image source implementation.
            if (ImageSource.ImageSourceImpl == null)
                ImageSource.ImageSourceImpl = new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
        }

        /// <summary>
        /// Generates the volume certificate PDF document.
        /// </summary>
        /// <param name="name">Name of the file to save without extension.</param>
        /// <param name="baustelle">Name of the construction site.</param>
        /// <param name="gewerk">Name of the work craft.</param>
        /// <param name="actualDGM">Surface representing the current DGM.</param>
        /// <param name="plannedDGM">Surface representing the planed DGM.</param>
        public void GenerateDocument(string name, string baustelle, string gewerk, string actualDGM, string plannedDGM)
        {
            // Styles are defined before any paragraph exists so that headings and the footer pick
            // them up. DefineContentSection then creates the section that every later step fetches
            // through LastSection.
            DefineStyles();
            DefineContentSection();

            // The order of these calls is the order of content in the PDF: header, site info, grid
            // image, results table, then a page break before the 3D view, the legend and the file
            // list.
            AddHeader();
            AddMainInfo(baustelle, gewerk, actualDGM, plannedDGM);
            AddGitter();
            AddTable(actualDGM, plannedDGM);
            AddView3D(actualDGM, plannedDGM);
            AddFilesInfo(name, actualDGM, plannedDGM);
        }

        /// <summary>
        /// Saves the document.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public void SaveFile(string filePath)
        {
            var renderer = new PdfDocumentRenderer
            {
                Document = _document
            };
            // Lays out the whole MigraDoc model into a PDF. The file at filePath is written only
            // after this step returns.
            renderer.RenderDocument();

            renderer.PdfDocument.Save(filePath);
        }

        /// <summary>
        /// Defines the style of text.
        /// </summary>
        private void DefineStyles()
        {
            // Default Style for all paragraphs
            _document.Styles["Normal"].Font.Name = "Arial";

            // Heading1 is used only by the title paragraph in AddHeader. PageBreakBefore makes it
            // begin a page. The inherited tab stops are cleared, leaving one right-aligned stop at
            // 17 cm for the tab AddHeader inserts after the title.
            var h1 = _document.Styles["Heading1"];
            h1.Font.Size = 20;
            h1.Font.Bold = true;
            h1.ParagraphFormat.PageBreakBefore = true;
            h1.ParagraphFormat.SpaceAfter = 6;
            h1.ParagraphFormat.TabStops.ClearAll();
            h1.ParagraphFormat.TabStops.AddTabStop(Unit.FromCentimeter(17), TabAlignment.Right);

            // MigraDoc bases Heading2 on Heading1, so PageBreakBefore and italic are set back
            // explicitly here. Without this, every site info line would start a new page.
            var h2 = _document.Styles["Heading2"];
            h2.Font.Size = 12;
            h2.Font.Bold = true;
            h2.Font.Italic = false;
            h2.ParagraphFormat.LineSpacingRule = LineSpacingRule.OnePtFive;
            h2.ParagraphFormat.SpaceBefore = 3;
            h2.ParagraphFormat.SpaceAfter = 3;
            h2.ParagraphFormat.PageBreakBefore = false;

            // Heading3 gets three left tab stops at 1.5, 3.0 and 9.0 cm. None of the methods shown
            // here use Heading3.
            var h3 = _document.Styles["Heading3"];
            h3.Font.Size = 12;
            h3.Font.Bold = false;
            h3.Font.Italic = false;
            h3.ParagraphFormat.SpaceBefore = 6;
            h3.ParagraphFormat.SpaceAfter = 3;
            h3.ParagraphFormat.PageBreakBefore = false;
            h3.ParagraphFormat.AddTabStop("1,5cm", TabAlignment.Left);
            h3.ParagraphFormat.AddTabStop("3,0cm", TabAlignment.Left);
            h3.ParagraphFormat.AddTabStop("9,0cm", TabAlignment.Left);

            // Centers the footer paragraph that DefineContentSection builds.
            var footer = _document.Styles[StyleNames.Footer];
            footer.ParagraphFormat.Alignment = ParagraphAlignment.Center;
        }

        /// <summary>
        /// Defines the content section.
        /// </summary>
        private void DefineContentSection()
        {
            // The only section in the document. Every later Add method fetches it again as
            // LastSection.
            var section = _document.AddSection();

            // One footer is shared by all pages, so every page gets the date and signature line.
            section.PageSetup.OddAndEvenPagesHeaderFooter = false;
            // Page numbering starts at 1 on A4 paper. Only the right margin is set (1.5 cm); the
            // other margins keep MigraDoc defaults.
            section.PageSetup.StartingNumber = 1;
            section.PageSetup.PageFormat = PageFormat.A4;

            section.PageSetup.RightMargin = Unit.FromCentimeter(1.5);

            // The footer line holds the local date at the moment the section is built, in
            // yyyy-MM-dd form. It is followed by two blank signature fields, for the creator and
            // the approver, each preceded by two spaces.
            var para = new Paragraph();
            para.AddText("Datum " + $@"{DateTime.Now:yyyy-MM-dd}");
            para.AddCharacter(' ');
            para.AddCharacter(' ');
            para.AddText("erstellt von  _____________________");
            para.AddCharacter(' ');
            para.AddCharacter(' ');
            para.AddText("anerkannt von _____________________");

            // The primary footer serves every page because separate odd and even footers are
            // switched off above.
            section.Footers.Primary.Add(para);
        }

        /// <summary>
        /// Adds the document header.
        /// </summary>
        private void AddHeader()
        {
            // The document title becomes a Heading1 paragraph, underlined by a 2 pt red bottom
            // border.
            var para = _document.LastSection.AddParagraph(_document.Info.Title, StyleNames.Heading1);
            para.Format.Borders.Bottom = new Border
            {
                Width = "2pt",
                Color = Colors.Red
            };
            // The tab jumps to the 17 cm right tab stop of Heading1, and the logo is anchored in
            // the same paragraph after it.
            para.AddTab();

            var converter = new ImageConverter();
            // Each bitmap is converted to bytes and handed to MigraDoc as an image source rather
            // than written to a file.
            var b = converter.ConvertTo(Properties.Resources.OBMENO_Logo, typeof(byte[])) as byte[];
            // FromBinary receives a lambda that returns the captured byte array, so those bytes
            // stay referenced by the document until rendering.
            var image = para.AddImage(ImageSource.FromBinary("OBMENO_Logo", () => b));

            // A height of 0.75 cm with a locked aspect ratio lets the width follow the logo's own
            // proportions. The logo sits at the top of the line against the right margin, and
            // TopBottom wrapping keeps text above and below it rather than beside it.
            image.Height = "0.75cm";
            image.LockAspectRatio = true;
            image.RelativeVertical = RelativeVertical.Line;
            image.RelativeHorizontal = RelativeHorizontal.Margin;
            image.Top = ShapePosition.Top;
            image.Left = ShapePosition.Right;
            image.WrapFormat.Style = WrapStyle.TopBottom;
        }

        /// <summary>
        /// Adds the data information of the construction site.
        /// </summary>
        /// <param name="baustelle">Name of the construction site.</param>
        /// <param name="gewerk">Name of the work craft.</param>
        /// <param name="actualDGM">Surface representing the current DGM.</param>
        /// <param name="plannedDGM">Surface representing the planed DGM.</param>
        private void AddMainInfo(string baustelle, string gewerk, string actualDGM, string plannedDGM)
        {
            var section = _document.LastSection;

            // Shows the site name and, after a tab, the name of the assembly that contains this
            // class.
            var para = section.AddParagraph("Baustelle: " + baustelle, StyleNames.Heading2);
            para.AddTab();
            para.AddText("Erstellt mit: " + Assembly.GetExecutingAssembly().GetName().Name); // ~ Adds the software name

            section.AddParagraph("Gewerk: " + gewerk, StyleNames.Heading2);

            // The actual and planned surface names share one line, separated by a tab.
            var surface = section.AddParagraph("Bestand: " + actualDGM, StyleNames.Heading2);
            surface.AddTab();
            surface.AddText("Geplant: " + plannedDGM);
        }

        /// <summary>
        /// Adds the area gitter.
        /// </summary>
        private void AddGitter()
        {
            var converter = new ImageConverter();
            // The grid bitmap is converted to bytes once here; the lambda hands back that same
            // array when the image is needed.
            var b = converter.ConvertTo(_gitterView, typeof(byte[])) as byte[];
            var section = _document.LastSection;
            var image = section.AddImage(ImageSource.FromBinary("Gitter", () => b));
            // Portrait bitmaps are limited by height; all others, including square ones, are
            // limited by width. Because the aspect ratio is locked, the other side follows. For
            // example, 800×600 px becomes 17 cm wide and 12.75 cm tall, while 600×800 px becomes
            // 15 cm tall and 11.25 cm wide.
            if (_gitterView.Height > _gitterView.Width)
            {
                image.Height = "15cm";
            }
            else
            {
                image.Width = "17cm";
            }

            image.LockAspectRatio = true;
            // Centered within the margins and relative to its own paragraph, with a 0.05 mm
            // outline.
            image.RelativeVertical = RelativeVertical.Paragraph;
            image.RelativeHorizontal = RelativeHorizontal.Margin;
            image.Top = ShapePosition.Center;
            image.Left = ShapePosition.Center;
            image.WrapFormat.Style = WrapStyle.TopBottom;
            image.LineFormat.Width = Unit.FromMillimeter(0.05);
        }

        /// <summary>
        /// Adds the table of Volume and Surfaces information.
        /// </summary>
        /// <param name="actualDGM">Surface representing the current DGM.</param>
        /// <param name="plannedDGM">Surface representing the planed DGM.</param>
        private void AddTable(string actualDGM, string plannedDGM)
        {
            var section = _document.LastSection;
            // An empty paragraph holding a line break adds vertical space between the grid image
            // and the table.
            section.AddParagraph().AddLineBreak();

            var table = new Table
            {
                Format =
                {
                    Font = { Size = 9 }
                }
            };

            // Five columns totalling 17 cm: label and value for the left side, a 1 cm gap column,
            // then label and value for the right side.
            table.AddColumn(Unit.FromCentimeter(6D));
            table.AddColumn(Unit.FromCentimeter(2D));
            table.AddColumn(Unit.FromCentimeter(1D));
            table.AddColumn(Unit.FromCentimeter(6D));
            table.AddColumn(Unit.FromCentimeter(2D));

            var headRow = table.AddRow();

            // True whenever _visibility has a value. When it is null, the left cells are still
            // created in each row but stay empty.
            if (_visibility == true || _visibility == false)
            {
                var headCell = headRow.Cells[0];
                headCell.Format.Font.Bold = true;
                headCell.Format.Font.Size = 10;
                // MergeRight = 1 joins the label and value columns so the side title spans both.
                headCell.MergeRight = 1;
                headCell.AddParagraph("Ergebnis Abtrag");
            }

            // True for both null and true; only false skips the right side.
            if (_visibility != false)
            {
                var headCell = headRow.Cells[3];
                headCell.Format.Font.Bold = true;
                headCell.Format.Font.Size = 10;
                headCell.MergeRight = 1;
                headCell.AddParagraph("Ergebnis Auftrag");
            }

            var headRow1 = table.AddRow();

            if (_visibility == true || _visibility == false)
            {
                headRow1.Cells[0].AddParagraph("Grundfläche");
                var row = headRow1.Cells[1];
                row.Format.Alignment = ParagraphAlignment.Right;
                // F2 always prints two decimals in the current culture, so 1234.5 becomes
                // "1234.50" followed by m². Value cells are right-aligned so the decimals line up.
                row.AddParagraph(_info.ExArea.ToString("F2") + "m²");
            }

            if (_visibility != false)
            {
                headRow1.Cells[3].AddParagraph("Grundfläche");
                var row = headRow1.Cells[4];
                row.Format.Alignment = ParagraphAlignment.Right;
                row.AddParagraph(_info.EmArea.ToString("F2") + "m²");
            }

            var headRow2 = table.AddRow();

            if (_visibility == true || _visibility == false)
            {
                // Rows 2 and 3 show the area on the actual surface and on the planned surface.
                // Both sides label these rows with the same surface names.
                headRow2.Cells[0].AddParagraph("Oberfläche " + actualDGM);
                var row = headRow2.Cells[1];
                row.Format.Alignment = ParagraphAlignment.Right;
                row.AddParagraph(_info.ExArea1.ToString("F2") + "m²");
            }

            if (_visibility != false)
            {
                headRow2.Cells[3].AddParagraph("Oberfläche " + actualDGM);
                var row = headRow2.Cells[4];
                row.Format.Alignment = ParagraphAlignment.Right;
                row.AddParagraph(_info.EmArea1.ToString("F2") + "m²");
            }

            var headRow3 = table.AddRow();

            if (_visibility == true || _visibility == false)
            {
                headRow3.Cells[0].AddParagraph("Oberfläche " + plannedDGM);
                var row = headRow3.Cells[1];
                row.Format.Alignment = ParagraphAlignment.Right;
                row.AddParagraph(_info.ExArea2.ToString("F2") + "m²");
            }

            if (_visibility != false)
            {
                headRow3.Cells[3].AddParagraph("Oberfläche " + plannedDGM);
                var row = headRow3.Cells[4];
                row.Format.Alignment = ParagraphAlignment.Right;
                row.AddParagraph(_info.EmArea2.ToString("F2") + "m²");
            }

            var headRow4 = table.AddRow();

            if (_visibility == true || _visibility == false)
            {
                headRow4.Cells[0].AddParagraph("Volumen");
                var row = headRow4.Cells[1];
                row.Format.Alignment = ParagraphAlignment.Right;
                // In the volume row, excavation goes on the left and embankment on the right, both
                // in cubic metres.
                row.AddParagraph(_info.Excavation.ToString("F2") + "m³");
            }

            if (_visibility != false)
            {
                headRow4.Cells[3].AddParagraph("Volumen");
                var row = headRow4.Cells[4];
                row.Format.Alignment = ParagraphAlignment.Right;
                row.AddParagraph(_info.Embankment.ToString("F2") + "m³");
            }

            table.Rows.LeftIndent = 0;
            // AtLeast with 7 mm lets a row grow for wrapped text but never shrink below 7 mm.
            table.Rows.HeightRule = RowHeightRule.AtLeast;
            table.Rows.Height = Unit.FromMillimeter(7);
            section.Add(table);
        }

        /// <summary>
        /// Adds the view3D of the surfaces.
        /// </summary>
        /// <param name="actualDGM">Surface representing the current DGM.</param>
        /// <param name="plannedDGM">Surface representing the planed DGM.</param>
        private void AddView3D(string actualDGM, string plannedDGM)
        {
            var section = _document.LastSection;
            // The 3D view always starts on a new page.
            section.AddPageBreak();
            section.AddParagraph("3D Ansicht", "Heading2").Format.Alignment = ParagraphAlignment.Center;

            var converter = new ImageConverter();
            var b = converter.ConvertTo(_view3D, typeof(byte[])) as byte[];
            var image = section.AddImage(ImageSource.FromBinary("Ansicht3D", () => b));
            // Unlike the grid image, the 3D view is always 17 cm wide whatever its orientation, so
            // a tall bitmap produces a tall image.
            image.Width = "17cm";
            image.LockAspectRatio = true;
            image.RelativeVertical = RelativeVertical.Paragraph;
            image.RelativeHorizontal = RelativeHorizontal.Margin;
            image.Top = ShapePosition.Center;
            image.Left = ShapePosition.Center;
            image.WrapFormat.Style = WrapStyle.TopBottom;
            image.LineFormat.Width = Unit.FromMillimeter(0.05);
            image.LineFormat.Visible = true;

            section.AddParagraph().AddLineBreak();

            var table = new Table
            {
                Format =
                {
                    Font = { Size = 10 }
                }
            };

            table.AddColumn(Unit.FromCentimeter(3D));
            // The second column is 3 mm wide per character of the longer surface name, capped at
            // 140 mm. Names of 12 and 20 characters give 60 mm, while a 50-character name gives
            // 140 mm instead of 150 mm.
            table.AddColumn(Unit.FromMillimeter(Math.Min(3 * Math.Max(plannedDGM.Length, actualDGM.Length), 140)));

            // The planned surface row comes first, then the actual surface row. Each name cell is
            // shaded with its own semi-transparent colour.
            var endRow = table.AddRow();
            endRow.VerticalAlignment = VerticalAlignment.Center;
            endRow.Cells[0].AddParagraph("DGM Geplant");
            var endRowCell = endRow.Cells[1];
            endRowCell.AddParagraph(plannedDGM);
            endRowCell.Shading.Color = new Color(100, 255, 165, 0);
            endRowCell.Format.Alignment = ParagraphAlignment.Center;

            var startRow = table.AddRow();
            startRow.VerticalAlignment = VerticalAlignment.Center;
            startRow.Cells[0].AddParagraph("DGM Bestand");
            var startRowCell = startRow.Cells[1];
            startRowCell.AddParagraph(actualDGM);
            startRowCell.Shading.Color = new Color(100, 50, 205, 50);
            startRowCell.Format.Alignment = ParagraphAlignment.Center;

            table.Rows.LeftIndent = 0;
            table.Rows.HeightRule = RowHeightRule.AtLeast;
            table.Rows.Height = Unit.FromMillimeter(7);

            // Draws a 0.5 mm red box around the table, using the column and row counts at this
            // moment. Any row added after this call would fall outside the box.
            table.SetEdge(0, 0, table.Columns.Count, table.Rows.Count, Edge.Box, BorderStyle.Single, Unit.FromMillimeter(0.5), Colors.Red);

            section.Add(table);
        }

        /// <summary>
        /// Adds the information about saved files.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="actualDGM">Surface representing the current DGM.</param>
        /// <param name="plannedDGM">Surface representing the planed DGM.</param>
        private void AddFilesInfo(string name, string actualDGM, string plannedDGM)
        {
            // Uses the same five-column, 17 cm layout as the results table, but every row merges
            // across all five columns.
            var table = new Table
            {
                Format =
                {
                    Font = { Size = 9 }
                }
            };

            table.AddColumn(Unit.FromCentimeter(6D));
            table.AddColumn(Unit.FromCentimeter(2D));
            table.AddColumn(Unit.FromCentimeter(1D));
            table.AddColumn(Unit.FromCentimeter(6D));
            table.AddColumn(Unit.FromCentimeter(2D));

            // The first row stays empty and acts as a spacer after the legend table.
            table.AddRow();
            
            var headRow = table.AddRow();
            var headCell = headRow.Cells[0];
            headCell.MergeRight = 4;
            headCell.Format.Font.Bold = true;
            headCell.Format.Font.Size = 10;
            headCell.AddParagraph("Gespeicherte Daten");
            headRow = table.AddRow();
            headCell = headRow.Cells[0];
            headCell.MergeRight = 4;
            // Lists file names derived from name and the two surface names. Only the names are
            // printed here; nothing is written to disk.
            headCell.AddParagraph(name + ".pdf");

            headRow = table.AddRow();
            headCell = headRow.Cells[0];
            headCell.MergeRight = 4;
            headCell.AddParagraph(name + ".dxf");

            var headRow2 = table.AddRow();
            var headCell2 = headRow2.Cells[0];
            headCell2.MergeRight = 4;
            headCell2.AddParagraph(actualDGM + ".dg1");

            var headRow3 = table.AddRow();
            var headCell3 = headRow3.Cells[0];
            headCell3.MergeRight = 4;
            headCell3.AddParagraph(plannedDGM + ".dg1");

            table.Rows.LeftIndent = 0;
            table.Rows.HeightRule = RowHeightRule.AtLeast;
            table.Rows.Height = Unit.FromMillimeter(7);

            // Appended to the same last section, so it follows the legend on the 3D view page.
            _document.LastSection.Add(table);
        }
    }
}
