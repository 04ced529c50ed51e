/*
 * Turns a three-dimensional object array into grid rows and reads and writes row values by column
 * number. For each first index i, the values at depth 0 form a top-level row, and each further
 * depth k forms one more row whose place in the tree is set by DepthType: a chain, children of the
 * top row, or wherever a NeedDepth handler asks. Top-level rows are split into ordinary rows and
 * totals by a column that holds a Boolean as text. Every data, total and importance property is a
 * column number written as a string.
 */
using System;
using System.Collections.Generic;
using Bramelor.UI.Grid;

namespace Bramelor.UI.Grid
{
    public class Array3DController : ControllerBase
    {
        /// <summary>
        /// Carries one depth slice to a NeedDepth handler, which answers in NeededDepth; it stays 0
        /// when nobody sets it.
        /// </summary>
        public class NeedDepthEventArgs : EventArgs
        {
            object[] val;
            int iIndex;
            int kIndex;
            public NeedDepthEventArgs(object[] rowValue, int i, int k)
            {
                val = rowValue;
                iIndex = i;
                kIndex = k;
            }

            public int IIndex
            {
                get { return iIndex; }
            }

            public int KIndex
            {
                get { return kIndex; }
            }

            public object[] RowValue
            {
                get { return val; }
            }

            public int NeededDepth { get; set; }
        }

        /// <summary>
        /// DataSource must be an object[,,] whose first dimension is rows, second columns and third
        /// depth, so a 2 by 3 by 2 array gives two top-level rows of three values, each with one
        /// child row under OneStepPerK or FullK.
        /// </summary>
        protected  override void BuildRows(string totalProperty ,out List<RowContext> rows, out List<RowContext> totals)
        {
            object[,,] source = (object[,,])DataSource;
            int N = source.GetLength(0);
            int M = source.GetLength(1);
            int K = source.GetLength(2);
            rows = new List<RowContext>();
            totals = new List<RowContext>();
            for (int i = 0; i < N; i++)
            {
                // Each row gets its own copy of the values, so SetValue later changes this copy
                // and not the source array.
                object[] temp = new object[M];
                for (int j = 0; j < M; j++)
                {
                    temp[j] = source[i, j, 0];
                }
                RowContext row = new RowContext(temp, this);
                RowAdd(row, rows, totals,totalProperty);
                PopulateRowNodes(source, row, i, M, K, rows, totals,totalProperty);
            }
        }

        private void RowAdd(RowContext row, List<RowContext> rows, List<RowContext> totals,string totalProperty)
        {
            if (IsTotal(row,totalProperty))
            {
                totals.Add(row);
            }
            else
            {
                rows.Add(row);
            }
        }

        /// <summary>
        /// Only rows placed at top level pass through RowAdd; child rows are not tested for totals
        /// and are reached only through their parent's Nodes.
        /// </summary>
        private void PopulateRowNodes(object[, ,] source, RowContext row, int i, int M, int K, List<RowContext> rows, List<RowContext> totals,string totalProperty)
        {
            RowContext lastRow;
            switch (DepthType)
            {
                // Each depth becomes the child of the previous one, so depth 3 ends up three
                // levels below the top row.
                case DepthType.OneStepPerK :
                    lastRow = row;
                    for (int k = 1; k < K; k++)
                    {
                        object[] temp = new object[M];
                        for (int j = 0; j < M; j++)
                        {
                            temp[j] = source[i, j, k];
                        }
                        RowContext newRow = new RowContext(temp, this);
                        newRow.Parent = lastRow;
                        lastRow.Nodes.Add(newRow);
                        lastRow = newRow;
                    }
                    break;
                // All depths become direct children of the top row, in order of k.
                case DepthType.FullK :
                    for (int k = 1; k < K; k++)
                    {
                        object[] temp = new object[M];
                        for (int j = 0; j < M; j++)
                        {
                            temp[j] = source[i, j, k];
                        }
                        RowContext newRow = new RowContext(temp, this);
                        newRow.Parent = row;
                        row.Nodes.Add(newRow);
                    }
                    break;
                // The handler chooses a depth for each slice, which is compared with the depth of
                // the row placed last.
                case DepthType.Custom :
                    lastRow = row;
                    for (int k = 1; k < K; k++)
                    {
                        object[] temp = new object[M];
                        for (int j = 0; j < M; j++)
                        {
                            temp[j] = source[i, j, k];
                        }
                        RowContext newRow = new RowContext(temp, this);
                        NeedDepthEventArgs ndea = new NeedDepthEventArgs(temp,i,k);
                        OnNeedDepth(ndea);
                        int lastRowDepth = lastRow.GetDepth();

                        // A depth of 0 adds a separate top-level row and leaves lastRow where it
                        // was; with no NeedDepth handler this happens for every slice.
                        if (ndea.NeededDepth == 0)
                        {
                            RowAdd(newRow, rows, totals,totalProperty);
                        }
                        else if (ndea.NeededDepth == lastRowDepth)
                        {
                            newRow.Parent = lastRow.Parent;
                            lastRow.Parent.Nodes.Add(newRow);
                            lastRow = lastRow.Parent;
                        }
                        else if (ndea.NeededDepth > lastRowDepth)
                        {
                            // Walks down through the last child of each row until the row one
                            // level above the wanted depth is reached.
                            while (ndea.NeededDepth != lastRowDepth + 1)
                            {
                                lastRow = lastRow.Nodes[lastRow.Nodes.Count - 1];
                                lastRowDepth = lastRow.GetDepth();
                            }
                            newRow.Parent = lastRow;
                            lastRow.Nodes.Add(newRow);
                        }
                        else
                        {
                            // Shallower: climbs parents until one level above the wanted depth,
                            // then attaches as a child there.
                            while (ndea.NeededDepth != lastRowDepth + 1)
                            {
                                lastRow = lastRow.Parent;
                                lastRowDepth = lastRow.GetDepth();
                            }
                            newRow.Parent = lastRow;
                            lastRow.Nodes.Add(newRow);
                        }
                    }
                    break;
            }
        }

        public event EventHandler<NeedDepthEventArgs> NeedDepth;

        protected void OnNeedDepth(NeedDepthEventArgs ndea)
        {
            if (NeedDepth != null)
            {
                NeedDepth(this, ndea);
            }
        }

        /// <summary>
        /// Reads the importance column as an integer and casts it to Importance; an empty or
        /// non-numeric property, or a cell that does not parse as an integer, gives Normal.
        /// </summary>
        public override Importance GetRowImportance(RowContext row, string importanceProperty)
        {
            if (importanceProperty == "")
                return Importance.Normal;
            object[] temp = (object[])row.RowValue;
            int p;
            
            bool success = Int32.TryParse(importanceProperty,out p);
            if (!success)
                return Importance.Normal;
            success = Int32.TryParse(Convert.ToString(temp[p]), out p);
            if (!success)
                return Importance.Normal;
            return (Importance)p;
        }

        /// <summary>
        /// An empty property gives an empty string and a non-numeric one gives null; a number is
        /// used as the column index into the row's values.
        /// </summary>
        public override object GetValue(RowContext row, string dataProperty)
        {
            if (dataProperty == "")
                return "";
            int p;
            bool success = Int32.TryParse(dataProperty,out p);
            if (!success)
                return null;
            object[] value = (object[])row.RowValue;
            return value[p];
        }

        /// <summary>
        /// Writes into the row's value array by column index; an empty or non-numeric property
        /// changes nothing.
        /// </summary>
        public override void SetValue(RowContext row, string dataProperty, object value)
        {
            if (dataProperty == "")
                return;
            int p;
            bool success = Int32.TryParse(dataProperty,out p);
            if (!success)
                return;
            object[] values = (object[])row.RowValue;
            values[p] = value;
        }

        /// <summary>
        /// A row counts as a total only when the named column's text parses as a Boolean true, such
        /// as "True"; anything else, including an empty property, gives false.
        /// </summary>
        public override bool IsTotal(RowContext row, string totalProperty)
        {
            if (totalProperty == "")
                return false;
            object[] temp = (object[])row.RowValue;
            int p;
            bool success = Int32.TryParse(totalProperty, out p);
            if (!success)
                return false;
            bool t;
            success = Boolean.TryParse(Convert.ToString(temp[p]), out t);
            if (!success)
                return false;
            return t;
        }

        /// <summary>
        /// Defaults to OneStepPerK and is read while rows are built.
        /// </summary>
        private DepthType _depthType = DepthType.OneStepPerK;
        public DepthType DepthType
        {
            get { return _depthType; }
            set { _depthType = value; }
        }
    }
}
