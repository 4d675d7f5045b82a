namespace Renlaza.AVS.Console.Util
{
    using System;
    using System.Collections;

    /// <summary>
    /// Orders objects by the value of a named property.
    /// </summary>
    public class GeneralComparer : IComparer
    {
        private readonly string member;
        private readonly bool descending;
        private readonly string thenBy;

        /// <param name="member">Property compared first.</param>
        /// <param name="order">"asc" or "desc".</param>
        /// <param name="thenBy">Property compared when the first ones are equal, or null.</param>
        public GeneralComparer(string member, string order, string thenBy = null)
        {
            this.member = member;
            this.descending = "desc".Equals(order, StringComparison.OrdinalIgnoreCase);
            this.thenBy = thenBy;
        }

        public int Compare(object x, object y)
        {
            int result = CompareMember(this.member, x, y);
            if (result == 0 && this.thenBy != null)
            {
                result = CompareMember(this.thenBy, x, y);
            }

            return this.descending ? -result : result;
        }

        private static int CompareMember(string name, object x, object y)
        {
            return Comparer.Default.Compare(Value(name, x), Value(name, y));
        }

        private static object Value(string name, object item)
        {
            return item == null ? null : item.GetType().GetProperty(name).GetValue(item, null);
        }
    }
}
