// Stand-in for the FarPoint.Web.Spread library: cell formulas. A formula ("=" optional) is read
// in A1 style: numbers, cell references (A1, $B$2), + - * / ^, unary minus, parentheses and the
// functions SUM, MIN, MAX and AVERAGE over values and ranges (B2:B9). It is computed on the server
// (a formula cell's Text is its value) and can be turned into a script expression so the browser
// recalculates while values are typed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FarPoint.Web.Spread
{
    internal abstract class Formula
    {
        public abstract double Eval(Func<int, int, double> cell);
        public abstract string Js(string cellFunction);

        public static Formula Parse(string text)
        {
            var p = new Parser { s = text.Trim() };
            if (p.s.StartsWith("=")) p.i = 1;
            var f = p.Sum();
            p.Space();
            if (p.i < p.s.Length) throw new FormatException("Unexpected '" + p.s[p.i] + "' in formula");
            return f;
        }

        private class Num : Formula
        {
            public double v;
            public override double Eval(Func<int, int, double> cell) { return v; }
            public override string Js(string g) { return "(" + v.ToString("R", CultureInfo.InvariantCulture) + ")"; }
        }

        private class Ref : Formula
        {
            public int row, col;
            public override double Eval(Func<int, int, double> cell) { return cell(row, col); }
            public override string Js(string g) { return g + "(" + row + "," + col + ")"; }
        }

        private class Op : Formula
        {
            public char op;
            public Formula a, b;
            public override double Eval(Func<int, int, double> cell)
            {
                double x = a.Eval(cell), y = b == null ? 0 : b.Eval(cell);
                switch (op)
                {
                    case 'n': return -x;
                    case '+': return x + y;
                    case '-': return x - y;
                    case '*': return x * y;
                    case '/': return x / y;
                    default: return Math.Pow(x, y);
                }
            }
            public override string Js(string g)
            {
                if (op == 'n') return "(-" + a.Js(g) + ")";
                if (op == '^') return "Math.pow(" + a.Js(g) + "," + b.Js(g) + ")";
                return "(" + a.Js(g) + op + b.Js(g) + ")";
            }
        }

        private class Call : Formula
        {
            public string name;
            public List<Formula> args;
            public override double Eval(Func<int, int, double> cell)
            {
                var v = args.Select(x => x.Eval(cell)).ToList();
                switch (name)
                {
                    case "SUM": return v.Sum();
                    case "MIN": return v.Count == 0 ? 0 : v.Min();
                    case "MAX": return v.Count == 0 ? 0 : v.Max();
                    default: return v.Count == 0 ? 0 : v.Average();
                }
            }
            public override string Js(string g)
            {
                string list = "[" + string.Join(",", args.Select(x => x.Js(g))) + "]";
                switch (name)
                {
                    case "SUM": return list + ".reduce(function(a,b){return a+b;},0)";
                    case "MIN": return "(" + list + ".length?Math.min.apply(null," + list + "):0)";
                    case "MAX": return "(" + list + ".length?Math.max.apply(null," + list + "):0)";
                    default: return "(" + list + ".length?" + list + ".reduce(function(a,b){return a+b;},0)/" + args.Count + ":0)";
                }
            }
        }

        private class Parser
        {
            public string s;
            public int i;

            public void Space() { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

            private bool Eat(char c)
            {
                Space();
                if (i < s.Length && s[i] == c) { i++; return true; }
                return false;
            }

            public Formula Sum()
            {
                var f = Product();
                for (;;)
                {
                    if (Eat('+')) f = new Op { op = '+', a = f, b = Product() };
                    else if (Eat('-')) f = new Op { op = '-', a = f, b = Product() };
                    else return f;
                }
            }

            private Formula Product()
            {
                var f = Power();
                for (;;)
                {
                    if (Eat('*')) f = new Op { op = '*', a = f, b = Power() };
                    else if (Eat('/')) f = new Op { op = '/', a = f, b = Power() };
                    else return f;
                }
            }

            private Formula Power()
            {
                var f = Unary();
                return Eat('^') ? new Op { op = '^', a = f, b = Power() } : f;
            }

            private Formula Unary()
            {
                if (Eat('-')) return new Op { op = 'n', a = Unary() };
                if (Eat('+')) return Unary();
                return Atom();
            }

            private Formula Atom()
            {
                Space();
                if (Eat('('))
                {
                    var f = Sum();
                    if (!Eat(')')) throw new FormatException("Missing ')' in formula");
                    return f;
                }
                int start = i;
                if (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    return new Num { v = double.Parse(s.Substring(start, i - start), CultureInfo.InvariantCulture) };
                }
                while (i < s.Length && (char.IsLetter(s[i]) || s[i] == '$')) i++;
                string word = s.Substring(start, i - start).Replace("$", "").ToUpperInvariant();
                if (word.Length == 0) throw new FormatException("Unexpected end of formula");
                if (Eat('('))
                {
                    // Any name other than SUM, MIN, MAX or AVERAGE is refused here with a
                    // FormatException, so such a formula shows as "#VALUE!" on the server and gets
                    // no script in the browser. The real Spread calculation engine has a large
                    // function library (IF, ROUND and many more), so formulas it computes may fail
                    // in this stub.
                    if (word != "SUM" && word != "MIN" && word != "MAX" && word != "AVERAGE")
                        throw new FormatException("Unknown function " + word);
                    var args = new List<Formula>();
                    if (!Eat(')'))
                    {
                        do { args.AddRange(Values()); } while (Eat(','));
                        if (!Eat(')')) throw new FormatException("Missing ')' in formula");
                    }
                    return new Call { name = word, args = args };
                }
                return CellRef(word);
            }

            /// <summary>One function argument: an expression, or a range spread into its cells.</summary>
            private IEnumerable<Formula> Values()
            {
                var f = Sum();
                var from = f as Ref;
                if (from == null || !Eat(':')) return new[] { f };
                Space();
                int start = i;
                while (i < s.Length && (char.IsLetter(s[i]) || s[i] == '$')) i++;
                var to = CellRef(s.Substring(start, i - start).Replace("$", "").ToUpperInvariant());
                var cells = new List<Formula>();
                for (int r = Math.Min(from.row, to.row); r <= Math.Max(from.row, to.row); r++)
                    for (int c = Math.Min(from.col, to.col); c <= Math.Max(from.col, to.col); c++)
                        cells.Add(new Ref { row = r, col = c });
                return cells;
            }

            /// <summary>Column letters already read (upper case); reads the row number that follows.</summary>
            private Ref CellRef(string letters)
            {
                if (letters.Length == 0) throw new FormatException("Bad cell reference in formula");
                if (i < s.Length && s[i] == '$') i++;
                int start = i;
                while (i < s.Length && char.IsDigit(s[i])) i++;
                if (i == start) throw new FormatException("Bad cell reference " + letters);
                int col = 0;
                foreach (char ch in letters) col = col * 26 + (ch - 'A' + 1);
                return new Ref { row = int.Parse(s.Substring(start, i - start)) - 1, col = col - 1 };
            }
        }
    }
}
