/*
 * Sorts phone book entries by one property picked by name at construction, comparing the
 * property's string form and negating the result unless SortOrder is Ascending. Property lookups
 * go through a static dictionary shared by all instances, so each name is reflected once. Null
 * entries sort before non-null ones, and any exception during a comparison yields 0.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Elsavel.Client.Agent.AppCode.DTOs
{
    class PhoneBookEntryComparer
    {
        private static Type _globalPhoneBookEntryType = typeof(AgentWebService.GlobalPhoneBookEntry);
        /// <summary>
        /// Misses are cached too: an unknown name stores a null PropertyInfo, so later lookups
        /// return null without reflecting again.
        /// </summary>
        private static Dictionary<string, PropertyInfo> _allProperties = new Dictionary<string, PropertyInfo>();

        private PropertyInfo _currentProperty;

        public PhoneBookEntryComparer(string fieldName)
        {
            _currentProperty = GetPhoneBookEntryPropertyInfo(fieldName);
        }

        #region Interface
        public string FieldName { get { return this._currentProperty?.Name; } }

        public SortOrder SortOrder { get; set; }

        public int Compare(AgentWebService.GlobalPhoneBookEntry x, AgentWebService.GlobalPhoneBookEntry y)
        {
            try
            {
                // These null checks return before SortOrder is applied, so null entries stay first
                // even in descending order.
                if (x == null && y == null)
                    return 0;
                if (x == null && y != null)
                    return -1;
                if (x != null && y == null)
                    return 1;

                // With an unknown field both values are null and string.Compare returns 0, so
                // every pair compares equal.
                var val1 = _currentProperty?.GetValue(x, null)?.ToString();
                var val2 = _currentProperty?.GetValue(y, null)?.ToString();

                int result = string.Compare(val1, val2);
                return (SortOrder == SortOrder.Ascending ? result : -result);
            }
            catch
            {
                return 0;
            }
        }
        #endregion //Interface

        public static PropertyInfo GetPhoneBookEntryPropertyInfo(string name)
        {
            // A null name throws from TryGetValue, so constructing the comparer with null fails.
            if (!_allProperties.TryGetValue(name, out var propInfo))
            {
                propInfo = _globalPhoneBookEntryType.GetProperty(name);
                _allProperties.Add(name, propInfo);
            }

            return propInfo;
        }

    }
}
