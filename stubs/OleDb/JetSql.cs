// Stands in for the Jet SQL dialect of Microsoft.Jet.OLEDB.4.0 / Microsoft.ACE.OLEDB.12.0 (System.Data.OleDb):
// the Jet SQL the callers send is turned into SQLite SQL when a command runs. It handles TOP n, iif (two or
// three arguments), #date# literals, datepart(interval, x) (also on text dates), date(), "+" between strings,
// double-quoted string literals, "?" parameters (bound by position), a number glued to a keyword ("5and"),
// and, as Jet does, turns a string written into or compared with a date column into a date and compares
// text without case (COLLATE NOCASE on string literals, parameters and the left side of IN).
// [Bracketed names] are SQLite's own syntax and pass through.
namespace System.Data.OleDb
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using Mono.Data.Sqlite;

    internal static class JetSql
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private enum Kind { Space, Str, Name, Num, Param, Date, Op }

        private sealed class Tok
        {
            public Kind Kind;
            public string Text;
            public Tok(Kind kind, string text) { Kind = kind; Text = text; }
        }

        // One level of parentheses while the SQL is written out.
        private sealed class Frame
        {
            public bool Iif;
            public int Commas;
            public string Limit;        // from "select top n" at this level
        }

        private static readonly string[] Separators = { "select", "from", "where", "and", "or", "not", "as", "on",
            "set", "values", "when", "then", "else", "end", "like", "in", "is", "between", "order", "group", "by",
            "having", "union", "join", "into", "distinct", "top", "case" };

        private static readonly string[] Comparisons = { "=", "<>", "!=", "<", ">", "<=", ">=" };

        /// <summary>
        /// Turns Jet SQL into SQLite SQL. "?" becomes @p0, @p1, ...; dateParams gets the positions of the
        /// parameters that go into date columns.
        /// </summary>
        internal static string Translate(string jet, OleDbConnection schema, out int paramCount, out List<int> dateParams)
        {
            List<Tok> toks = Tokenize(jet ?? "");
            List<int> sig = new List<int>();
            for (int i = 0; i < toks.Count; i++)
                if (toks[i].Kind != Kind.Space) sig.Add(i);

            // Columns of the tables the statement names: name -> declared type.
            Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (int i in sig)
            {
                List<string[]> cols = toks[i].Kind == Kind.Name ? schema.Columns(Bare(toks[i].Text)) : null;
                if (cols != null)
                    foreach (string[] col in cols)
                        if (!types.ContainsKey(col[0])) types[col[0]] = col[1];
            }

            HashSet<int> toDate = new HashSet<int>();
            MarkDateValues(toks, sig, types, schema, toDate);
            HashSet<int> concat = MarkConcatenation(toks, sig, types);

            dateParams = new List<int>();
            paramCount = 0;
            StringBuilder sb = new StringBuilder();
            Stack<Frame> stack = new Stack<Frame>();
            Frame cur = new Frame();
            bool pendingIif = false;
            for (int s = 0; s < sig.Count; s++)
            {
                int i = sig[s];
                if (s > 0 && i > sig[s - 1] + 1) sb.Append(' ');
                Tok t = toks[i];
                Tok next = s + 1 < sig.Count ? toks[sig[s + 1]] : null;
                switch (t.Kind)
                {
                    case Kind.Str:
                        sb.Append(Quote(toDate.Contains(i) ? ToDate(t.Text).ToString(DateFormat, CultureInfo.InvariantCulture) : t.Text));
                        if (!toDate.Contains(i)) sb.Append(" COLLATE NOCASE");
                        if (i + 1 < toks.Count && toks[i + 1].Kind == Kind.Name) sb.Append(' ');
                        break;
                    case Kind.Date:
                        sb.Append(Quote(DateLiteral(t.Text)));
                        break;
                    case Kind.Param:
                        if (toDate.Contains(i)) dateParams.Add(paramCount);
                        sb.Append("@p").Append(paramCount++);
                        if (!toDate.Contains(i)) sb.Append(" COLLATE NOCASE");
                        if (i + 1 < toks.Count && toks[i + 1].Kind == Kind.Name) sb.Append(' ');
                        break;
                    case Kind.Num:
                        sb.Append(t.Text);
                        if (i + 1 < toks.Count && toks[i + 1].Kind == Kind.Name) sb.Append(' ');
                        break;
                    case Kind.Name:
                        string word = t.Text.ToLowerInvariant();
                        Tok prev = s > 0 ? toks[sig[s - 1]] : null;
                        if (word == "top" && next != null && next.Kind == Kind.Num && prev != null
                            && (Is(prev, "select") || Is(prev, "distinct") || Is(prev, "all")))
                        {
                            cur.Limit = next.Text;
                            s++;
                        }
                        else if (next != null && IsOp(next, "(") && word == "iif")
                        {
                            pendingIif = true;
                        }
                        else if (next != null && IsOp(next, "(") && word == "datepart")
                        {
                            sb.Append("jetdatepart");
                        }
                        else if (word == "date" && next != null && IsOp(next, "(") && s + 2 < sig.Count && IsOp(toks[sig[s + 2]], ")"))
                        {
                            sb.Append("date('now','localtime')");
                            s += 2;
                        }
                        else
                        {
                            // "x in (...)" compares with the collation of x alone.
                            if ((word == "in" && prev != null && !Is(prev, "not")) || (word == "not" && next != null && Is(next, "in")))
                                sb.Append("COLLATE NOCASE ");
                            sb.Append(t.Text);
                        }
                        break;
                    default:
                        if (IsOp(t, "("))
                        {
                            stack.Push(cur);
                            cur = new Frame();
                            cur.Iif = pendingIif;
                            pendingIif = false;
                            sb.Append(cur.Iif ? "(CASE WHEN " : "(");
                        }
                        else if (IsOp(t, ")") && stack.Count > 0)
                        {
                            if (cur.Limit != null) sb.Append(" LIMIT ").Append(cur.Limit);
                            sb.Append(cur.Iif ? " END)" : ")");
                            cur = stack.Pop();
                        }
                        else if (IsOp(t, ",") && cur.Iif)
                        {
                            cur.Commas++;
                            sb.Append(cur.Commas == 1 ? " THEN " : " ELSE ");
                        }
                        else if (IsOp(t, ";") && stack.Count == 0)
                        {
                            if (cur.Limit != null) sb.Append(" LIMIT ").Append(cur.Limit);
                            cur.Limit = null;
                            sb.Append(';');
                        }
                        else
                        {
                            sb.Append(concat.Contains(i) ? "||" : t.Text);
                        }
                        break;
                }
            }
            if (cur.Limit != null) sb.Append(" LIMIT ").Append(cur.Limit);
            return sb.ToString();
        }

        /// <summary>
        /// Jet converts a string to a date where it meets a date column: in "col = value" (also the other
        /// comparisons, either side) and in "insert into t [(cols)] values (...)".
        /// </summary>
        private static void MarkDateValues(List<Tok> toks, List<int> sig, Dictionary<string, string> types, OleDbConnection schema, HashSet<int> toDate)
        {
            for (int s = 1; s + 1 < sig.Count; s++)
            {
                if (Array.IndexOf(Comparisons, toks[sig[s]].Text) < 0 || toks[sig[s]].Kind != Kind.Op) continue;
                int left = sig[s - 1];
                int right = s + 3 < sig.Count && IsOp(toks[sig[s + 2]], ".") ? sig[s + 3] : sig[s + 1];
                if (IsDateColumn(toks[left], types) && IsValue(toks[sig[s + 1]])) toDate.Add(sig[s + 1]);
                if (IsDateColumn(toks[right], types) && IsValue(toks[left])) toDate.Add(left);
            }

            if (sig.Count < 4 || !Is(toks[sig[0]], "insert") || !Is(toks[sig[1]], "into")) return;
            List<string> columns = new List<string>();
            int k = 3;
            if (IsOp(toks[sig[k]], "("))
            {
                for (k++; k < sig.Count && !IsOp(toks[sig[k]], ")"); k++)
                    if (toks[sig[k]].Kind == Kind.Name) columns.Add(Bare(toks[sig[k]].Text));
                k++;
            }
            else
            {
                List<string[]> cols = schema.Columns(Bare(toks[sig[2]].Text));
                if (cols != null)
                    foreach (string[] col in cols) columns.Add(col[0]);
            }
            if (k + 1 >= sig.Count || !Is(toks[sig[k]], "values") || !IsOp(toks[sig[k + 1]], "(")) return;
            int depth = 0, item = 0, start = k + 2;
            for (int s = k + 2; s < sig.Count && depth >= 0; s++)
            {
                string text = toks[sig[s]].Kind == Kind.Op ? toks[sig[s]].Text : "";
                if (text == "(") depth++;
                else if (text == ")") depth--;
                if ((text == "," && depth == 0) || depth < 0)
                {
                    if (s == start + 1 && item < columns.Count && IsValue(toks[sig[start]])
                        && IsDate(Type(columns[item], types)))
                        toDate.Add(sig[start]);
                    item++;
                    start = s + 1;
                }
            }
        }

        /// <summary>
        /// SQLite's "+" is numeric only. A run of "+" at one level of parentheses (between commas, keywords
        /// and comparisons) joins strings when one of its operands next to a "+" is a string literal or a
        /// text column; then each "+" of the run becomes "||".
        /// </summary>
        private static HashSet<int> MarkConcatenation(List<Tok> toks, List<int> sig, Dictionary<string, string> types)
        {
            HashSet<int> result = new HashSet<int>();
            Stack<List<int>> runs = new Stack<List<int>>();
            Stack<bool> texts = new Stack<bool>();
            List<int> run = new List<int>();
            bool text = false;
            for (int s = 0; s < sig.Count; s++)
            {
                Tok t = toks[sig[s]];
                bool separator = IsOp(t, "(") || IsOp(t, ")") || IsOp(t, ",") || IsOp(t, ";")
                    || (t.Kind == Kind.Op && Array.IndexOf(Comparisons, t.Text) >= 0)
                    || (t.Kind == Kind.Name && Array.IndexOf(Separators, t.Text.ToLowerInvariant()) >= 0);
                if (separator)
                {
                    if (text) result.UnionWith(run);
                    if (IsOp(t, "("))
                    {
                        runs.Push(run);
                        texts.Push(text);
                    }
                    if (IsOp(t, ")") && runs.Count > 0)
                    {
                        run = runs.Pop();
                        text = texts.Pop();
                    }
                    else
                    {
                        run = new List<int>();
                        text = false;
                    }
                }
                else if (IsOp(t, "+"))
                {
                    run.Add(sig[s]);
                    int right = s + 3 < sig.Count && IsOp(toks[sig[s + 2]], ".") ? s + 3 : s + 1;
                    if ((s > 0 && IsText(toks[sig[s - 1]], types)) || (right < sig.Count && IsText(toks[sig[right]], types)))
                        text = true;
                }
            }
            if (text) result.UnionWith(run);
            return result;
        }

        private static List<Tok> Tokenize(string sql)
        {
            List<Tok> list = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(sql[i])) i++;
                    list.Add(new Tok(Kind.Space, " "));
                }
                else if (c == '\'' || c == '"')
                {
                    // Jet takes both quotes for string literals; a doubled quote stands for one.
                    StringBuilder sb = new StringBuilder();
                    for (i++; i < n; i++)
                    {
                        if (sql[i] == c)
                        {
                            if (i + 1 < n && sql[i + 1] == c) i++;
                            else break;
                        }
                        sb.Append(sql[i]);
                    }
                    i++;
                    list.Add(new Tok(Kind.Str, sb.ToString()));
                }
                else if (c == '[')
                {
                    int end = sql.IndexOf(']', i);
                    i = end < 0 ? n : end + 1;
                    list.Add(new Tok(Kind.Name, sql.Substring(start, i - start)));
                }
                else if (c == '#' && sql.IndexOf('#', i + 1) > 0)
                {
                    i = sql.IndexOf('#', i + 1) + 1;
                    list.Add(new Tok(Kind.Date, sql.Substring(start + 1, i - start - 2)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i + 1 < n && (sql[i] == 'e' || sql[i] == 'E')
                        && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '+' || sql[i + 1] == '-') && i + 2 < n && char.IsDigit(sql[i + 2]))))
                    {
                        for (i += 2; i < n && char.IsDigit(sql[i]); i++) { }
                    }
                    list.Add(new Tok(Kind.Num, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$')) i++;
                    list.Add(new Tok(Kind.Name, sql.Substring(start, i - start)));
                }
                else if (c == '?')
                {
                    i++;
                    list.Add(new Tok(Kind.Param, "?"));
                }
                else
                {
                    string two = i + 1 < n ? sql.Substring(i, 2) : "";
                    i += two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||" ? 2 : 1;
                    list.Add(new Tok(Kind.Op, sql.Substring(start, i - start)));
                }
            }
            return list;
        }

        /// <summary>
        /// A string Jet reads as a date: in the system's format first, then the US one and ISO.
        /// </summary>
        internal static DateTime ToDate(string text)
        {
            DateTime value;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out value)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out value))
                return value;
            throw new InvalidOperationException("Data type mismatch in criteria expression.");
        }

        // A #date# literal is read the US way (month first), as Jet does.
        private static string DateLiteral(string text)
        {
            DateTime value;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out value)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out value))
                return value.ToString(DateFormat, CultureInfo.InvariantCulture);
            throw new InvalidOperationException("Syntax error in date in query expression '#" + text + "#'.");
        }

        private static string Quote(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        private static string Bare(string name)
        {
            return name.StartsWith("[") ? name.Trim('[', ']') : name;
        }

        private static bool Is(Tok t, string word)
        {
            return t.Kind == Kind.Name && string.Equals(t.Text, word, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsOp(Tok t, string text)
        {
            return t.Kind == Kind.Op && t.Text == text;
        }

        private static bool IsValue(Tok t)
        {
            return t.Kind == Kind.Str || t.Kind == Kind.Param;
        }

        private static string Type(string column, Dictionary<string, string> types)
        {
            string type;
            return types.TryGetValue(column, out type) ? type.ToUpperInvariant() : "";
        }

        private static bool IsDate(string type)
        {
            return type.Contains("DATE") || type.Contains("TIME");
        }

        private static bool IsDateColumn(Tok t, Dictionary<string, string> types)
        {
            return t.Kind == Kind.Name && IsDate(Type(Bare(t.Text), types));
        }

        private static bool IsText(Tok t, Dictionary<string, string> types)
        {
            if (t.Kind == Kind.Str) return true;
            if (t.Kind != Kind.Name) return false;
            string type = Type(Bare(t.Text), types);
            return type.Contains("CHAR") || type.Contains("TEXT") || type.Contains("CLOB") || type.Contains("MEMO");
        }
    }

    /// <summary>
    /// Jet's DatePart(interval, date) for SQLite, registered by OleDbConnection; like Jet it reads a date
    /// kept as text. A value that is no date gives NULL.
    /// </summary>
    [SqliteFunction(Name = "jetdatepart", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class JetDatePart : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime value;
            string text = Convert.ToString(args[1], CultureInfo.InvariantCulture);
            if (args[1] is DateTime) value = (DateTime)args[1];
            else if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out value)
                && !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out value))
                return DBNull.Value;
            switch (Convert.ToString(args[0]).ToLowerInvariant())
            {
                case "yyyy": return value.Year;
                case "q": return (value.Month + 2) / 3;
                case "m": return value.Month;
                case "y": return value.DayOfYear;
                case "d": return value.Day;
                case "w": return (int)value.DayOfWeek + 1;
                case "h": return value.Hour;
                case "n": return value.Minute;
                case "s": return value.Second;
            }
            throw new InvalidOperationException("Invalid procedure call: datepart('" + args[0] + "', ...).");
        }
    }
}
