/*
 * Pairs SQL command text with its named parameter values. The parameterless constructor gives
 * empty text and an empty dictionary, while the other stores the given dictionary reference as is,
 * so later changes to that dictionary show through.
 */
using System.Collections.Generic;

namespace Logo.Core.Sql
{
    public class Query
    {
        public string CommandText { get; set; }

        public Dictionary<string, object> Parameters { get; set; }

        public Query()
        {
            CommandText = string.Empty;
            Parameters = new Dictionary<string, object>();
        }

        public Query(string commandText, Dictionary<string, object> parameters)
        {
            Check.NotNull(commandText, nameof(commandText));
            Check.NotNull(parameters, nameof(parameters));

            CommandText = commandText;
            Parameters = parameters;
        }
    }
}
