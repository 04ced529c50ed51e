/*
 * Opens or wraps an Excel workbook through interop and makes sure it has a ReferenceLists sheet.
 * Both constructors make the application visible and install the rates service in it. The path
 * constructor starts a new Excel application and opens the file with alerts turned off.
 * InitializeDocument copies ReferenceLists from the ExcelRatesService.xla add-in workbook when the
 * sheet is missing, inserting it before the first sheet, then sets its visibility.
 */
using Bramelor.Excel;
using Bramelor.Excel.Interop;
using Bramelor.Interconnect.Rates;

namespace Bramelor.Interconnect {
    public class VoIPXlsDocument {
        XlsVbaReport _xlsVbaRep;
        Workbook _xlsWorkbook = null;
        XlSheetVisibility _listsVisible = XlSheetVisibility.xlSheetVisible;

        VoIPXlsDocument(Workbook xlsWorkbook) {
            _xlsWorkbook = xlsWorkbook;
            InitializeApp(_xlsWorkbook.Application);
        }

        public VoIPXlsDocument(string xlsFullPath) {
            Bramelor.Excel.Interop.Application app = new ApplicationClass() as Bramelor.Excel.Interop.Application;
            InitializeApp(app);
            app.DisplayAlerts = false;
            _xlsWorkbook = app.Workbooks.Open(xlsFullPath);
            app.DisplayAlerts = true;
        }

        private void InitializeApp(Bramelor.Excel.Interop.Application app) {
            app.Visible = true;
            ExcelRatesService.InstalBrameLorRatesService(app);
        }

        public void InitializeDocument() {
            bool isDispAlerts = _xlsWorkbook.Application.DisplayAlerts;
            _xlsWorkbook.Application.DisplayAlerts = false;
            try {
                // The lookup throws when the sheet is missing, and that exception is what sends
                // control to the copy in the catch.
                object lists = _xlsWorkbook.Sheets["ReferenceLists"];
            }
            catch {
                ((_Worksheet)_xlsWorkbook.Application.Workbooks["ExcelRatesService.xla"].Sheets["ReferenceLists"]).Copy(_xlsWorkbook.Sheets[1]);
            }
            ((_Worksheet)_xlsWorkbook.Sheets["ReferenceLists"]).Visible = _listsVisible;
            _xlsWorkbook.Application.DisplayAlerts = isDispAlerts;
        }
    }
}
