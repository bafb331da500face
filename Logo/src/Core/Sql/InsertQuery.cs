/*
 * Builds an INSERT statement for one model. Editable (non-identity) columns become bound
 * parameters, and table defaults fill in columns the model lacks. The caller's output text is
 * appended only when the model has an identity column.
 */
using System.Collections.Generic;
using System.Linq;

namespace Logo.Core.Sql
{
    public class InsertQuery<T> where T : class
    {
        public ColumnManager<T> ColumnManager { get; private set; }

        public InsertQuery(T model)
        {
            Check.NotNull(model, nameof(model));
            ColumnManager = new ColumnManager<T>(model);
        }

        public Query CreateQuery(string tableName, string output, IReadOnlyList<ColumnDefaultValue> defaultValues = null)
        {
            Check.NotNull(tableName, nameof(tableName));

            Column identityColumn = ColumnManager.IdentityColumn;
            Column[] columns = ColumnManager.EditableColumns;

            // Only editable columns are bound; the identity value is left for the database to
            // generate.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            foreach (Column column in columns)
            {
                parameters.Add(column.QueryParameterName, column.QueryParameterValue);
            }

            string[] columnNames = columns.Select(x => x.ColumnName).ToArray();
            string[] parameterNames = columns.Select(x => x.ParameterName).ToArray();

            // Defaults for columns the model already supplies are skipped. The rest are appended,
            // and their DefaultValue text goes straight into VALUES with no parameter. E.g. model
            // columns A and B with defaults for B and C give columns A, B, C and values of A's
            // parameter, B's parameter, then C's default.
            if (defaultValues != null)
            {
                var missingDefaultValues = defaultValues.Where(x => !columnNames.Any(y => y == x.ColumnName)).ToArray();
                columnNames = columnNames.Concat(missingDefaultValues.Select(x => x.ColumnName)).ToArray();
                parameterNames = parameterNames.Concat(missingDefaultValues.Select(x => x.DefaultValue)).ToArray();
            }

            string columnNamesCsv = string.Join(", ", columnNames);
            string parameterNamesCsv = string.Join(", ", parameterNames);

            // With no identity column there is no generated value to read back, so the output text
            // is dropped.
            if (identityColumn == null)
            {
                output = string.Empty;
            }

            var commandText = $"INSERT INTO {tableName} ({columnNamesCsv}) VALUES ({parameterNamesCsv});{output}";

            return new Query(commandText, parameters);
        }
    }
}
