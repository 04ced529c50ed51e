/*
 * Bundles three values of any types into one object whose fields are set once in the constructor
 * and read back through the three accessors. Equals and GetHashCode both cover all three
 * components with their default comparers, so triples that compare equal also hash alike. ToString
 * renders the components in order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

    internal sealed class JoinedRowPair<T1, T2, T3>
    {
        #region [MDS:FIELD]
        /// <summary>
        /// Hidden from debugger variable windows, as are the other two fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T1 m_first;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T2 m_second;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T3 m_third;
        #endregion

        #region Constructors

        [DebuggerHidden()]
        public JoinedRowPair(T1 fst, T2 snd, T3 thr)
        {
            this.m_first = fst;
            this.m_second = snd;
            this.m_third = thr;
        }

        #endregion

        #region Accessors

        public T1 GetFirst()
        {
            return this.m_first;
        }

        public T2 GetSecond()
        {
            return this.m_second;
        }

        public T3 GetThird()
        {
            return this.m_third;
        }

        #endregion

        #region [MDS:METHOD]

        [DebuggerHidden()]
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("{first=");
            // A null component appends nothing, giving text such as "{first=, second=2, third=x}".
            sb.Append(this.m_first);
            sb.Append(", second=");
            sb.Append(this.m_second);
            sb.Append(", third=");
            sb.Append(this.m_third);
            sb.Append("}");

            return sb.ToString();
        }

        [DebuggerHidden()]
        public override bool Equals(object obj)
        {
            // The cast yields null for a null argument or any other type, including a triple with
            // different type arguments, so those compare unequal instead of throwing.
            JoinedRowPair<T1, T2, T3> other = obj as JoinedRowPair<T1, T2, T3>;
            if (other == null)
                return false;

            // The default comparers accept nulls, so triples holding null in the same slots are
            // equal.
            return EqualityComparer<T1>.Default.Equals(this.m_first, other.m_first)
                && EqualityComparer<T2>.Default.Equals(this.m_second, other.m_second)
                && EqualityComparer<T3>.Default.Equals(this.m_third, other.m_third);
        }

        [DebuggerHidden()]
        public override int GetHashCode()
        {
            // Lets the multiplications wrap on overflow rather than throw in a checked build.
            unchecked
            {
                var hash = 728509995;

                const int factor = -1521134295;
                // Each step multiplies the running hash before adding the next component, so
                // component order matters; swapping first and second usually changes the result.
                hash = hash * factor + EqualityComparer<T1>.Default.GetHashCode(this.m_first);
                hash = factor * hash + EqualityComparer<T2>.Default.GetHashCode(this.m_second);
                hash = factor * hash + EqualityComparer<T3>.Default.GetHashCode(this.m_third);
                return hash;
            }
        }

        #endregion
    }
