// Stand-in for the maker's DraririxKernel DataHelper: reads a CSV file into data points.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DraririxKernel.Dataspace
{
    public static class DataHelper
    {
        public static IEnumerable<DataPoint> ReadCsv(string path)
        {
            string[] lines = File.ReadAllLines(path);
            string[] names = SplitLine(lines[0]);
            foreach (string line in lines.Skip(1).Where(l => l.Trim().Length > 0))
            {
                string[] cells = SplitLine(line);
                List<Coordinate> coordinates = new List<Coordinate>();
                for (int i = 0; i < names.Length && i < cells.Length; i++)
                {
                    Guid guid;
                    if (cells[i].Length > 0)
                    {
                        coordinates.Add(new Coordinate(names[i], Guid.TryParse(cells[i], out guid) ? (object)guid : cells[i]));
                    }
                }

                yield return new DataPoint(coordinates);
            }
        }

        private static string[] SplitLine(string line)
        {
            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    cells.Add(cell.ToString().Trim());
                    cell.Clear();
                }
                else
                {
                    cell.Append(c);
                }
            }

            cells.Add(cell.ToString().Trim());
            return cells.ToArray();
        }
    }
}
