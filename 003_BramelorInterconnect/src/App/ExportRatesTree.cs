/*
 * Builds a three-level window tree for exporting rates, plus two tasks that open it and fill it
 * with starting values. ExportRatesTree puts an ExportSummaryWindow at the root, an
 * ExportRatesInfrastructure as its first child and a MailMessageWindow under that child. Both
 * tasks name ExportRatesTree as their tree type. Once the base class hands them the tree, they
 * copy their OperatorId, GwgrId and SupplierRates into that first child, and only
 * ActivateExportRates then activates it. RateChangeNotificationValues maps notification labels to
 * list positions and back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Bramelor.Application;
using Bramelor.Interconnect.Properties;
using Bramelor.UI;

namespace Bramelor.Interconnect.App {
    public class ExportRatesTree : ApplicationWindowsTree {
        public ExportRatesTree() {
            RootWindow = new ApplicationWindowInfrastructure<ExportSummaryWindow>(this);
            RootWindow.Name = "Export Summary";
            // Added first, so it sits at Childs[0], which is the index both activation tasks use
            // to find it.
            RootWindow.Childs.Add(new ExportRatesInfrastructure(this) {
                Name = "Export rates",
                Image = SQLEditorWindow.InstrumentImage
            });
            // Nested under the export rates node, not under the root.
            RootWindow.Childs[0].Childs.Add(new ApplicationWindowInfrastructure<MailMessageWindow>(this) {
                Name = "Export rates", 
                Image = SQLEditorWindow.InstrumentImage
            });
        }
    }

    public class ExportRatesInfrastructure : ApplicationWindowInfrastructure<ExportRatesWindow> {
        public ExportRatesInfrastructure(ExportRatesTree tree)
            : base(tree) {
        }

        /// <summary>
        /// Set by the activation tasks after the tree is created; a task that leaves its own
        /// property null passes null on.
        /// </summary>
        public int? InitParamOperatorId { get; set; }
        public int? InitParamGwgrId { get; set; }
        public bool? InitParamSupplierRates { get; set; }
    }

    public class ActivateExportRates : ActivateTaskBase {
        public ActivateExportRates(ITypedServiceProvider receiver)
            : base(receiver) {
            _treeType = typeof(ExportRatesTree);
            Caption = "Export Rates";
            Image = Resources.ExportRates;
        }

        protected override void OnTreeCreated(ApplicationWindowsTree tree) {
            base.OnTreeCreated(tree);
            // Depends on ExportRatesTree having placed an ExportRatesInfrastructure at Childs[0].
            ExportRatesInfrastructure infra = tree.RootWindow.Childs[0] as ExportRatesInfrastructure;
            infra.InitParamOperatorId = OperatorId;
            infra.InitParamGwgrId = GwgrId;
            infra.InitParamSupplierRates = SupplierRates;
            // The values are assigned before activation, so the window can start from them.
            infra.Activate();
        }

        public int? OperatorId { get; set; }
        public int? GwgrId { get; set; }
        public bool? SupplierRates { get; set; }
    }

    public class ActivateExportSummary : ActivateTaskBase {
        public ActivateExportSummary(ITypedServiceProvider receiver)
            : base(receiver) {
            _treeType = typeof(ExportRatesTree);
            Caption = "Export Summary";
            Image = Resources.ExportRates;
        }

        /// <summary>
        /// The summary stays the selected window; the export it opens starts from these values.
        /// </summary>
        protected override void OnTreeCreated(ApplicationWindowsTree tree) {
            base.OnTreeCreated(tree);
            ExportRatesInfrastructure infra = tree.RootWindow.Childs[0] as ExportRatesInfrastructure;
            infra.InitParamOperatorId = OperatorId;
            infra.InitParamGwgrId = GwgrId;
            infra.InitParamSupplierRates = SupplierRates;
        }

        public int? OperatorId { get; set; }
        public int? GwgrId { get; set; }
        public bool? SupplierRates { get; set; }
    }

    public static class RateChangeNotificationValues {
        public static int GetNumber(string value) {
            // Returns the label's position in _values, e.g. "Changes only" gives 1; a label that
            // isn't in the list gives -1, and matching is case-sensitive.
            return _values.IndexOf(value);
        }

        public static string GetString(int number) {
            // Inverse of GetNumber, e.g. 2 gives "Full country(s)"; a number outside 0 to 2 throws
            // ArgumentOutOfRangeException.
            return _values[number];
        }

        /// <summary>
        /// The list order sets the number of each label, so reordering or inserting entries changes
        /// the mapping.
        /// </summary>
        static List<string> _values = new List<string> { "Full AZ", "Changes only", "Full country(s)" };
    }
}
