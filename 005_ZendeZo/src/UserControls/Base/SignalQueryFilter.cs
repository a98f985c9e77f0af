/*
 * Turns a set of user-chosen signal criteria into one filter expression string, with column names
 * Floor, Room, IsFunction, Cabinet, SignalName and IsSelected. Callers record criteria with
 * AddCritria, which keeps one value per key, and then call GetDataViewFilter to get the combined
 * text. Each stored key becomes one parenthesised clause, text values are quoted with embedded
 * single quotes doubled, and all clauses are joined with "and". With no usable criteria the result
 * is an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZendeZo.UserControls.Base
{
    class SignalQueryFilter
    {
        public enum Keys
        {
            Floor,
            Room,
            IsFunction,
            Name,
            SelectedOnly,
            Cabinet
        }

        /// <summary>
        /// Holds at most one value per key, and values are always plain text, so a flag counts as
        /// set only when its value is exactly lowercase "true".
        /// </summary>
        Dictionary<Keys, string> _criteri;

        public SignalQueryFilter()
        {
            _criteri = new Dictionary<Keys, string>();
        }

        /// <summary>
        /// A later call with the same key replaces the earlier value, so the last call wins.
        /// </summary>
        internal void AddCritria(Keys key, string value)
        {
            if (_criteri.ContainsKey(key))
            {
                _criteri[key] = value;
            }
            else
                _criteri.Add(key, value);
        }

        public string GetDataViewFilter()
        {
            IList<string> whereCriteri = new List<string>();
            string filter = string.Empty;

            // Clauses come out in the dictionary's enumeration order, and each case assigns filter
            // anew, so an earlier key's clause is never carried into the next one.
            foreach (var item in _criteri.Keys)
            {
                switch (item)
                {
                    case Keys.Floor:
                        // Doubling single quotes keeps the value inside the quoted literal, e.g.
                        // 2'A becomes (Floor = '2''A'); a null value would throw here when
                        // Contains is called.
                        if (_criteri[item].Contains("'"))
                        {
                            string s = _criteri[item];
                            s = s.Replace("'", "''");
                            filter = string.Format("(Floor = '{0}')", s);
                        }
                        else
                            filter = string.Format("(Floor = '{0}')", _criteri[item]);
                        break;
                    case Keys.Room:
                        if (_criteri[item].Contains("'"))
                        {
                            string s = _criteri[item];
                            s = s.Replace("'", "''");
                            filter = string.Format("(Room = '{0}')", s);
                        } 
                        else
                            filter = string.Format("(Room = '{0}')", _criteri[item]);
                        break;
                    // Any value other than exactly "true", including "True", gives (IsFunction =
                    // 0) rather than omitting the clause.
                    case Keys.IsFunction:
                        if (_criteri[item] == "true")
                        {
                            filter = string.Format("(IsFunction = {0})", 1);
                        }
                        else
                        {
                            filter = string.Format("(IsFunction = {0})", 0);
                        }
                        break;
                    case Keys.Cabinet:
                        if (_criteri[item].Contains("'"))
                        {
                            string s = _criteri[item];
                            s = s.Replace("'", "''");
                            filter = string.Format("(Cabinet = '{0}')", s);
                        } 
                        else
                           filter = string.Format("(Cabinet = '{0}')", _criteri[item]);
                        break;
                    // Uses % on both sides so a signal matches when its name contains the value
                    // anywhere.
                    case Keys.Name:
                        if (_criteri[item].Contains("'"))
                        {
                            string s = _criteri[item];
                            s = s.Replace("'", "''");
                            filter = string.Format("(SignalName like '%{0}%')", s);
                        } 
                        else
                            filter = string.Format("(SignalName like '%{0}%')", _criteri[item]);
                        break;
                    // SelectedOnly lands here and adds nothing inside the loop; it is appended
                    // after the loop, so its clause always comes last.
                    default:
                        filter = string.Empty;
                        break;
                }
                if (!string.IsNullOrEmpty(filter))
                {
                    whereCriteri.Add(filter);
                }
            }


            // Unlike IsFunction, a value other than "true" adds no clause at all instead of
            // (IsSelected = 0).
            if (_criteri.ContainsKey(Keys.SelectedOnly) && _criteri[Keys.SelectedOnly] == "true")
            {
                filter = string.Format("(IsSelected = {0})", 1);
                whereCriteri.Add(filter);
            }

            StringBuilder strBuilder = new StringBuilder();
            // For example, Floor "1" plus SelectedOnly "true" yields (Floor = '1') and (IsSelected
            // = 1).
            if (whereCriteri.Count > 1)
            {
                for (int i = 0; i < whereCriteri.Count - 1; i++)
                {
                    strBuilder.Append(whereCriteri[i]+" and ");
                }
                strBuilder.Append(whereCriteri[whereCriteri.Count - 1]);
            }
            else if (whereCriteri.Count == 1)
            {
                strBuilder.Append(whereCriteri[0]);
            }
            return strBuilder.ToString();
        }

    }
}
