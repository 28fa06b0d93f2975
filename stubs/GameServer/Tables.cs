// Stand-in for the game's lobby server: the config tables the client loads (StreamingAssets/Bytes/<name>.bytes,
// copied beside the game), read with the game's own GameDataTableParser.
using System;
using System.Collections.Generic;
using System.IO;
using com.dorsavik.protobuf;

namespace GameServerStandIn
{
    public static class Tables
    {
        public static string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreamingAssets", "Bytes");
        private static readonly Dictionary<string, Dictionary<int, string>> columns = new Dictionary<string, Dictionary<int, string>>();

        /// <summary>One column of a table, by row id, in the table's order.</summary>
        public static Dictionary<int, string> Column(string table, string column)
        {
            Dictionary<int, string> values;
            lock (columns)
            {
                if (columns.TryGetValue(table + "/" + column, out values))
                    return values;
                values = new Dictionary<int, string>();
                using (var parser = new GameDataTableParser())
                {
                    parser.ReadTableFromBytes(File.ReadAllBytes(Path.Combine(Folder, table + ".bytes")), true);
                    for (parser.first(); !parser.eof(); parser.next())
                        values[parser.GetFieldByNameAsInt("id")] = parser.GetFieldByNameAsString(column);
                }
                columns[table + "/" + column] = values;
            }
            return values;
        }

        /// <summary>A cell as text; "" for a missing row.</summary>
        public static string Text(string table, int id, string column)
        {
            string value;
            return Column(table, column).TryGetValue(id, out value) ? value : "";
        }

        /// <summary>A cell as a number; 0 for a missing row or an empty cell.</summary>
        public static int Int(string table, int id, string column)
        {
            string value = Text(table, id, column).Trim();
            return value.Length == 0 ? 0 : int.Parse(value);
        }

        /// <summary>Items written "id_count;id_count" (reward and price cells).</summary>
        public static List<PbItem> Items(string cell)
        {
            var items = new List<PbItem>();
            foreach (string part in cell.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = part.Split('_');
                items.Add(new PbItem { id = int.Parse(pair[0]), count = int.Parse(pair[1]) });
            }
            return items;
        }
    }
}
