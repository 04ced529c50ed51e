namespace RawDataManager.FilterForm.FilterControls
{
    public static class TextCleaning
    {
        /// <summary>
        /// Makes typed text a literal inside a quoted row filter value: a quote is doubled, and the
        /// characters Like reads as wildcards or sets (*, %, [, ]) are each put in brackets.
        /// </summary>
        public static string CleanCriteriaForFilter(string criteria)
        {
            System.Text.StringBuilder cleaned = new System.Text.StringBuilder(criteria.Length);
            foreach (char c in criteria)
            {
                if (c == '\'')
                    cleaned.Append("''");
                else if (c == '*' || c == '%' || c == '[' || c == ']')
                    cleaned.Append('[').Append(c).Append(']');
                else
                    cleaned.Append(c);
            }
            return cleaned.ToString();
        }
    }
}
