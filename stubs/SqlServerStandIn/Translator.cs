// Plain stand-in for SQL Server used by this project (own code, written from the MS-TDS spec and from what
// this project's clients send); not a general SQL Server. This file turns the T-SQL this project sends into SQLite.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One statement to run: "sql" (SQLite text), "if" (Sql is the condition, Body the block),
    /// "declare" (Var), "exec" (Var = Proc with Args) or "skip" (SET ...).</summary>
    public class Stmt
    {
        public string Kind, Sql, Text, Var, Proc;
        public List<Stmt> Body;
        public Dictionary<string, object> Args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>Translates exactly the T-SQL that this project sends; anything else passes through as it is.</summary>
    public static class Translator
    {
        class Tok
        {
            public char Kind; // ' ' space, 'w' word, 's' string, 'n' number, 'p' punctuation, 'g' group (...)
            public string Text;
            public List<Tok> Group;
            public bool Is(string word) => Kind == 'w' && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        }

        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "LIKE", "IN", "IS", "AS", "ON", "CASE", "WHEN", "THEN", "ELSE", "END",
            "ORDER", "GROUP", "BY", "JOIN", "LEFT", "INNER", "VALUES", "SET", "NULL", "BETWEEN", "HAVING", "UNION", "DESC", "ASC"
        };

        public static List<Stmt> Translate(string tsql)
        {
            int pos = 0;
            return Split(Nest(Lex(tsql), ref pos));
        }

        static List<Tok> Lex(string s)
        {
            var list = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    list.Add(new Tok { Kind = ' ', Text = " " });
                }
                else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    list.Add(new Tok { Kind = ' ', Text = " " });
                }
                else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? s.Length : e + 2;
                    list.Add(new Tok { Kind = ' ', Text = " " });
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder();
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == '\'')
                        {
                            if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok { Kind = 's', Text = sb.ToString() });
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    int e = s.IndexOf(close, i + 1);
                    if (e < 0) e = s.Length - 1;
                    list.Add(new Tok { Kind = 'w', Text = "\"" + s.Substring(i + 1, e - i - 1) + "\"" });
                    i = e + 1;
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    list.Add(new Tok { Kind = 'w', Text = s.Substring(start, i - start) });
                }
                else if (char.IsDigit(c))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    list.Add(new Tok { Kind = 'n', Text = s.Substring(start, i - start) });
                }
                else
                {
                    i++;
                    if (i < s.Length && "<>!".IndexOf(c) >= 0 && "=>".IndexOf(s[i]) >= 0) i++;
                    list.Add(new Tok { Kind = 'p', Text = s.Substring(start, i - start) });
                }
            }
            return list;
        }

        // Folds (...) into groups.
        static List<Tok> Nest(List<Tok> flat, ref int pos)
        {
            var level = new List<Tok>();
            while (pos < flat.Count)
            {
                var t = flat[pos++];
                if (t.Kind == 'p' && t.Text == "(") level.Add(new Tok { Kind = 'g', Group = Nest(flat, ref pos) });
                else if (t.Kind == 'p' && t.Text == ")") return level;
                else level.Add(t);
            }
            return level;
        }

        // Splits a level into statements at ';' (BEGIN/CASE ... END blocks stay whole).
        static List<Stmt> Split(List<Tok> toks)
        {
            var result = new List<Stmt>();
            var cur = new List<Tok>();
            int depth = 0;
            for (int i = 0; i <= toks.Count; i++)
            {
                var t = i < toks.Count ? toks[i] : null;
                if (t != null && (t.Is("CASE") || (t.Is("BEGIN") && !IsTran(toks, i)))) depth++;
                if (t != null && t.Is("END")) depth--;
                if (t == null || (depth <= 0 && t.Kind == 'p' && t.Text == ";"))
                {
                    int a = cur.FindIndex(x => x.Kind != ' ');
                    if (a >= 0) result.Add(Statement(cur.Skip(a).ToList()));
                    cur = new List<Tok>();
                }
                else cur.Add(t);
            }
            return result;
        }

        static bool IsTran(List<Tok> toks, int i)
        {
            int n = Next(toks, i);
            return n < toks.Count && (toks[n].Is("TRAN") || toks[n].Is("TRANSACTION"));
        }

        static int Next(List<Tok> toks, int i)
        {
            i++;
            while (i < toks.Count && toks[i].Kind == ' ') i++;
            return i;
        }

        static Stmt Statement(List<Tok> toks)
        {
            var st = new Stmt { Kind = "sql", Text = Render(toks).Trim() };
            var first = toks[0];
            // SET statements are marked to be skipped and have no effect here, whereas SQL Server
            // applies them to the session.
            if (first.Is("SET")) st.Kind = "skip";
            else if (first.Is("IF"))
            {
                // Only the IF condition BEGIN … END form is recognised, with no ELSE branch,
                // whereas SQL Server also accepts a single statement without BEGIN, and an ELSE
                // part.
                int b = toks.FindIndex(t => t.Is("BEGIN"));
                int e = toks.FindLastIndex(t => t.Is("END"));
                st.Kind = "if";
                st.Sql = "SELECT CASE WHEN " + Emit(toks.GetRange(1, b - 1)) + " THEN 1 ELSE 0 END";
                st.Body = Split(toks.GetRange(b + 1, e - b - 1));
            }
            else if (first.Is("DECLARE"))
            {
                st.Kind = "declare";
                st.Var = toks[Next(toks, 0)].Text;
            }
            else if (first.Is("EXEC") || first.Is("EXECUTE"))
            {
                st.Kind = "exec";
                var words = toks.Where(t => t.Kind != ' ').ToList();
                int i = 1;
                if (words[1].Text.StartsWith("@") && words[2].Text == "=") { st.Var = words[1].Text; i = 3; }
                st.Proc = words[i++].Text;
                // Arguments are read only in the @Name = value form, with numbers parsed as long,
                // whereas SQL Server also takes positional arguments and OUTPUT parameters.
                for (; i + 2 < words.Count; i += 4) // @Name = value [,]
                    st.Args[words[i].Text] = words[i + 2].Kind == 'n' ? (object)long.Parse(words[i + 2].Text) : words[i + 2].Text;
            }
            else st.Sql = Emit(toks);
            return st;
        }

        static string Render(List<Tok> toks)
        {
            var sb = new StringBuilder();
            foreach (var t in toks)
                sb.Append(t.Kind == 'g' ? "(" + Render(t.Group) + ")" : t.Kind == 's' ? "N'" + t.Text.Replace("'", "''") + "'" : t.Text);
            return sb.ToString();
        }

        static bool IsCharType(string type)
        {
            type = type.ToLowerInvariant();
            return type.Contains("char") || type.Contains("text");
        }

        static List<List<Tok>> Args(List<Tok> group)
        {
            var args = new List<List<Tok>> { new List<Tok>() };
            foreach (var t in group)
                if (t.Kind == 'p' && t.Text == ",") args.Add(new List<Tok>());
                else args[args.Count - 1].Add(t);
            return args;
        }

        static string FirstWord(List<Tok> toks) => toks.FirstOrDefault(t => t.Kind == 'w')?.Text ?? "";

        // True when the operand at i is a string: a literal or CONVERT(<char type>, ...).
        static bool Stringy(List<Tok> toks, int i)
        {
            if (i >= toks.Count) return false;
            if (toks[i].Kind == 's') return true;
            int n = Next(toks, i);
            return toks[i].Is("CONVERT") && n < toks.Count && toks[n].Kind == 'g' && IsCharType(FirstWord(Args(toks[n].Group)[0]));
        }

        // Emits one level as SQLite text.
        static string Emit(List<Tok> toks)
        {
            var sb = new StringBuilder();
            string limit = null, returning = null;
            bool str = false; // the expression so far is a string (for '+')
            for (int i = 0; i < toks.Count; i++)
            {
                var t = toks[i];
                int n = Next(toks, i);
                var next = n < toks.Count ? toks[n] : null;
                if (t.Kind == ' ') { sb.Append(' '); continue; }
                if (t.Kind == 's') { sb.Append("'" + t.Text.Replace("'", "''") + "'"); str = true; continue; }
                if (t.Kind == 'g') { sb.Append("(" + Emit(t.Group) + ")"); continue; }
                if (t.Kind == 'p')
                {
                    if (t.Text == "+" && (str || Stringy(toks, n))) { sb.Append("||"); str = true; continue; }
                    if (t.Text != ".") str = false;
                    sb.Append(t.Text);
                    continue;
                }
                if (t.Kind == 'n') { sb.Append(t.Text); continue; }
                if (Keywords.Contains(t.Text)) str = false;
                if (t.Is("ISNULL") && next?.Kind == 'g') sb.Append("IFNULL");
                else if (t.Is("CONVERT") && next?.Kind == 'g')
                {
                    var args = Args(next.Group);
                    string type = FirstWord(args[0]).ToLowerInvariant(), expr = Emit(args[1]);
                    // Only style 104 gets a conversion of its own. Any other style is dropped, and
                    // a conversion to a date type without style 104 leaves the value unchanged,
                    // whereas SQL Server honours every style and really converts the value.
                    bool style104 = args.Count > 2 && Emit(args[2]).Trim() == "104";
                    if (IsCharType(type)) { sb.Append(style104 ? "STANDIN_TO104(" + expr + ")" : "CAST(" + expr + " AS TEXT)"); str = true; }
                    else if (type.StartsWith("date")) sb.Append(style104 ? "STANDIN_FROM104(" + expr + ")" : "(" + expr + ")");
                    else if (type.Contains("int") || type == "bit") sb.Append("CAST(" + expr + " AS INTEGER)");
                    else sb.Append("CAST(" + expr + " AS REAL)");
                    i = n;
                }
                else if (t.Is("OBJECT_ID") && next?.Kind == 'g')
                {
                    string name = Emit(next.Group).Trim().Trim('\'').Replace("[", "").Replace("]", "").Replace("\"", "");
                    if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) name = name.Substring(4);
                    // OBJECT_ID finds only tables, by bare name after removing one dbo. prefix,
                    // and returns a SQLite rowid instead of a SQL Server object id. Like SQL
                    // Server, it gives NULL for a name that does not exist.
                    sb.Append("(SELECT rowid FROM sqlite_master WHERE type = 'table' AND name = '" + name.Replace("'", "''") + "')");
                    i = n;
                }
                else if (t.Is("TOP") && next != null)
                {
                    // TOP becomes a LIMIT added at the end of the whole level, so TOP's PERCENT
                    // and WITH TIES forms, which SQL Server supports, get no meaning of their own.
                    limit = next.Kind == 'g' ? Emit(next.Group) : next.Text;
                    i = n;
                }
                else if (t.Is("OUTPUT") && next != null && next.Text.StartsWith("INSERTED", StringComparison.OrdinalIgnoreCase))
                {
                    int v = toks.FindIndex(i, x => x.Is("VALUES") || x.Is("SELECT") || x.Is("DEFAULT"));
                    returning = Emit(toks.GetRange(n, v - n)).Replace("INSERTED.", "").Replace("inserted.", "");
                    i = v - 1;
                }
                else if (t.Is("IDENTITY"))
                {
                    if (next?.Kind == 'g') i = n;
                }
                else if ((t.Is("int") || t.Is("bigint")) && toks.Skip(i).TakeWhile(x => !(x.Kind == 'p' && x.Text == ",")).Any(x => x.Is("IDENTITY")))
                    sb.Append("integer"); // SQLite's auto-numbered rowid column
                else if (IsCharType(t.Text) && next?.Kind == 'g' && FirstWord(next.Group).Equals("max", StringComparison.OrdinalIgnoreCase))
                {
                    sb.Append(t.Text);
                    i = n;
                }
                else sb.Append(t.Text);
            }
            var sql = sb.ToString().TrimEnd();
            if (returning != null) sql += " RETURNING " + returning.Trim();
            if (limit != null) sql += " LIMIT " + limit.Trim();
            return sql;
        }
    }
}
