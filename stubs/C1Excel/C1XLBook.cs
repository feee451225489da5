// Stand-in for ComponentOne's C1.C1Excel (C1XLBook, XLSheet, XLCell), which 045_aldenor's resource
// editors use to export and import text tables as .xls. That library is not available here; this
// small replacement holds only the members 045 calls and hands the work on to NPOI.
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace C1.C1Excel
{
    public class C1XLBook
    {
        internal IWorkbook m_Workbook;
        private readonly XLSheetCollection m_Sheets;

        public C1XLBook()
        {
            m_Sheets = new XLSheetCollection(this);
            Clear();
        }

        /// <summary>Empties the book, leaving one empty sheet.</summary>
        public void Clear()
        {
            m_Workbook = new HSSFWorkbook();
            m_Workbook.CreateSheet("Sheet1");
        }

        public XLSheetCollection Sheets
        {
            get { return m_Sheets; }
        }

        public void Load(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                m_Workbook = WorkbookFactory.Create(stream);
        }

        public void Save(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                m_Workbook.Write(stream);
        }
    }

    public class XLSheetCollection
    {
        private readonly C1XLBook m_Book;

        internal XLSheetCollection(C1XLBook book)
        {
            m_Book = book;
        }

        public XLSheet this[int index]
        {
            get { return new XLSheet(m_Book.m_Workbook.GetSheetAt(index)); }
        }

        public XLSheet Add(string name)
        {
            return new XLSheet(m_Book.m_Workbook.CreateSheet(name));
        }

        public void Clear()
        {
            while (m_Book.m_Workbook.NumberOfSheets > 0)
                m_Book.m_Workbook.RemoveSheetAt(0);
        }

        public int SelectedIndex
        {
            get { return m_Book.m_Workbook.ActiveSheetIndex; }
            set
            {
                m_Book.m_Workbook.SetActiveSheet(value);
                m_Book.m_Workbook.SetSelectedTab(value);
            }
        }
    }

    public class XLSheet
    {
        private readonly ISheet m_Sheet;

        internal XLSheet(ISheet sheet)
        {
            m_Sheet = sheet;
        }

        public XLCell this[int row, int col]
        {
            get { return new XLCell(m_Sheet, row, col); }
        }
    }

    public class XLCell
    {
        private readonly ISheet m_Sheet;
        private readonly int m_Row;
        private readonly int m_Col;

        internal XLCell(ISheet sheet, int row, int col)
        {
            m_Sheet = sheet;
            m_Row = row;
            m_Col = col;
        }

        /// <summary>The cell's content: null for an empty cell, else a string, double or bool; a value set is stored as text.</summary>
        public object Value
        {
            get
            {
                IRow row = m_Sheet.GetRow(m_Row);
                ICell cell = row == null ? null : row.GetCell(m_Col);
                if (cell == null)
                    return null;
                CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (type)
                {
                    case CellType.String:
                        return cell.StringCellValue;
                    case CellType.Numeric:
                        return cell.NumericCellValue;
                    case CellType.Boolean:
                        return cell.BooleanCellValue;
                    default:
                        return null;
                }
            }
            set
            {
                IRow row = m_Sheet.GetRow(m_Row) ?? m_Sheet.CreateRow(m_Row);
                ICell cell = row.GetCell(m_Col) ?? row.CreateCell(m_Col);
                if (value == null)
                    cell.SetBlank();
                else
                    cell.SetCellValue(value.ToString());
            }
        }
    }
}
