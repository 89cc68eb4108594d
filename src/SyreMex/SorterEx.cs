/*
 * Sorts a bindable list of items by one property, ordering values in a natural way so that digit
 * runs compare as numbers. BindingListEx copies its items out, hands the property and direction to
 * its SorterEx, sorts the copy with List.Sort and rebuilds itself in the new order. SorterEx turns
 * both property values into strings and passes them to StringLogicalComparer.Compare, then flips
 * the sign for descending order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SyreMex
{
    public class BindingListEx<T> : BindingList<T>
    {
        /// <summary>
        /// One comparer instance is reused for every sort, and its property and direction are
        /// overwritten on each call.
        /// </summary>
        private SorterEx<T> m_Sorter = new SorterEx<T>();
        private bool _SupportsSortingCore = true;
        protected override bool SupportsSortingCore
        {
            get
            {
                return _SupportsSortingCore;
            }
        }

        /// <summary>
        /// The list is cleared and refilled rather than reordered in place, so listeners see a
        /// reset followed by one add per item, as BindingList raises for Clear and Add.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> Items = new List<T>();
            T[] items = new T[this.Count];
            this.CopyTo(items, 0);
            foreach (T obj in items)
            {
                Items.Add(obj);
            }
            m_Sorter.PropertyToSortOn = prop;
            m_Sorter.Direction = direction;
            // List.Sort is not stable, so items whose values compare equal may change their
            // relative order.
            Items.Sort(m_Sorter);
            this.Clear();
            foreach (T item in Items)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// Gives callers a public way into the protected ApplySortCore.
        /// </summary>
        public void Sort(PropertyDescriptor prop, ListSortDirection direction)
        {
            ApplySortCore(prop, direction);
        }
    }

    public class SorterEx<T> : System.Collections.Generic.IComparer<T>
    {
        private StringLogicalComparer ObjectCompare;
        private ListSortDirection m_Direction;
        private PropertyDescriptor m_PropertyToSortOn;

        public SorterEx()
        {
            ObjectCompare = new StringLogicalComparer();
        }

        public ListSortDirection Direction
        {
            get
            {
                return m_Direction;
            }
            set
            {
                m_Direction = value;
            }
        }

        public PropertyDescriptor PropertyToSortOn
        {
            get
            {
                return m_PropertyToSortOn;
            }
            set
            {
                m_PropertyToSortOn = value;
            }
        }


        //It compares the two items
        public int Compare(T itemX, T itemY)
        {
            // Convert.ToString turns a null property value into an empty string, so null values
            // sort with empty ones, first in ascending order. PropertyToSortOn must be set before
            // any compare.
            string xValue = Convert.ToString(m_PropertyToSortOn.GetValue(itemX));
            string yValue = Convert.ToString(m_PropertyToSortOn.GetValue(itemY));

            int returnValue;

            //Uses the logic parser
            returnValue = StringLogicalComparer.Compare(xValue, yValue);

            if (m_Direction == ListSortDirection.Ascending)
            {
                return returnValue;
            }
            else
            {
                return returnValue * -1;//To change the way of sorting
            }
        }
    }

    public class StringLogicalComparer
    {
        public static int Compare(string x, string y)
        {
            string s1 = x;
            string s2 = y;

            // Nulls come before everything else, then empty strings, so the chunk loop below only
            // sees two non-empty strings.
            if (s1 == null && s2 == null)
            {
                return 0;
            }
            else if (s1 == null)
            {
                return -1;
            }
            else if (s2 == null)
            {
                return 1;
            }

            else if (s1.Equals(string.Empty) && s2.Equals(string.Empty))
            {
                return 0;
            }
            else if (s1.Equals(string.Empty))
            {
                return -1;
            }
            else if (s2.Equals(string.Empty))
            {
                return 1;
            }

            int len1 = s1.Length;
            int len2 = s2.Length;
            int marker1 = 0;
            int marker2 = 0;

            // Walk through two the strings with two markers.
            while (marker1 < len1 && marker2 < len2)
            {
                char ch1 = s1[marker1];
                char ch2 = s2[marker2];

                // Some buffers we can build up characters in for each chunk.
                char[] space1 = new char[len1];
                int loc1 = 0;
                char[] space2 = new char[len2];
                int loc2 = 0;

                // Walk through all following characters that are digits or
                // characters in BOTH strings starting at the appropriate marker.
                // Collect char arrays.
                do
                {
                    space1[loc1++] = ch1;
                    marker1++;

                    if (marker1 < len1)
                    {
                        ch1 = s1[marker1];
                    }
                    else
                    {
                        break;
                    }

                }
                while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                do
                {
                    space2[loc2++] = ch2;
                    marker2++;

                    if (marker2 < len2)
                    {
                        ch2 = s2[marker2];
                    }
                    else
                    {
                        break;
                    }

                }
                while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                // convert collected character arrays to strings:
                string str1 = new string(space1);
                string str2 = new string(space2);

                int result;

                // For digit chunks, leading zeros are dropped and the shorter chunk is the smaller
                // number. For "file9" against "file10", "file" ties, then "9" (length 1) beats
                // "10" (length 2), so the result is -1. Equal lengths fall back to ordinal order,
                // which for digits is numeric order.
                if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                {
                    // If we have collected numbers, compare them numerically.
                    // Otherwise, if we have strings, compare them alphabetically.
                    string thisNumericChunk = new string(space1, 0, loc1).TrimStart('0');
                    string thatNumericChunk = new string(space2, 0, loc2).TrimStart('0');
                    result = thisNumericChunk.Length != thatNumericChunk.Length
                        ? thisNumericChunk.Length.CompareTo(thatNumericChunk.Length)
                        : string.CompareOrdinal(thisNumericChunk, thatNumericChunk);
                }
                else
                {
                    // A text chunk, or a digit chunk against a text chunk, uses the
                    // culture-sensitive string.CompareTo.
                    result = str1.CompareTo(str2);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            // Fall back on length comparison if strings are the same.
            return len1 - len2;
        }
    }
}
