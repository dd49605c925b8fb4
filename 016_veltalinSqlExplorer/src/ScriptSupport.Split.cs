using System.Collections.Generic;
using System.Text;

namespace veltalinSqlExplorer
{
    public partial class ScriptSupport
    {
        /// <summary>
        /// Splits a script command into its words at blanks and tabs. A run in double or single
        /// quotes is one word even with blanks in it, and keeps its quotes (the callers strip
        /// them), so "column c heading "Unit Price"" gives column, c, heading, "Unit Price". A
        /// trailing ';' is not a word of its own.
        /// </summary>
        internal string[] Split(string statement)
        {
            List<string> tokens = new List<string>();
            StringBuilder token = new StringBuilder();
            char quote = '\0';

            foreach (char c in statement.TrimEnd(' ', '\t', ';'))
            {
                if (quote != '\0')
                {
                    token.Append(c);
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '"' || c == '\'')
                {
                    quote = c;
                    token.Append(c);
                }
                else if (c == ' ' || c == '\t')
                {
                    if (token.Length > 0)
                    {
                        tokens.Add(token.ToString());
                        token.Length = 0;
                    }
                }
                else
                {
                    token.Append(c);
                }
            }
            if (token.Length > 0)
                tokens.Add(token.ToString());
            return tokens.ToArray();
        }
    }
}
