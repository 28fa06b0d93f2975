using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Reads one config table: UTF-8 text, one row per line, values separated by tabs. The first line
/// names the columns; the rows are walked with first/next/eof and read by column name.
/// </summary>
public class GameDataTableParser : IDisposable
{
	private Dictionary<string, int> m_Columns = new Dictionary<string, int>();
	private List<string[]> m_Rows = new List<string[]>();
	private int m_Current;

	/// <summary>
	/// hasTitleRow: the first line names the columns; without it the columns are named "0", "1", ...
	/// A null or empty table has no rows.
	/// </summary>
	public void ReadTableFromBytes(byte[] bytes, bool hasTitleRow)
	{
		m_Columns.Clear();
		m_Rows.Clear();
		m_Current = 0;
		if (bytes == null)
		{
			return;
		}
		string text = new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF');
		foreach (string line in text.Split('\n'))
		{
			string row = line.TrimEnd('\r');
			if (row.Length == 0)
			{
				continue;
			}
			string[] values = row.Split('\t');
			if (hasTitleRow && m_Columns.Count == 0)
			{
				for (int i = 0; i < values.Length; i++)
				{
					m_Columns[values[i].Trim()] = i;
				}
				continue;
			}
			m_Rows.Add(values);
		}
		if (!hasTitleRow && m_Rows.Count > 0)
		{
			for (int i = 0; i < m_Rows[0].Length; i++)
			{
				m_Columns[i.ToString()] = i;
			}
		}
	}

	public void ReadTableFromTextAsset(TextAsset asset, bool hasTitleRow)
	{
		ReadTableFromBytes(asset != null ? asset.bytes : null, hasTitleRow);
	}

	public void first()
	{
		m_Current = 0;
	}

	public void next()
	{
		m_Current++;
	}

	public bool eof()
	{
		return m_Current >= m_Rows.Count;
	}

	/// <summary>
	/// The value in the current row; an empty cell, or a row shorter than the title row, reads as "".
	/// A column the table does not have throws, naming it.
	/// </summary>
	public string GetFieldByNameAsString(string name)
	{
		int index;
		if (!m_Columns.TryGetValue(name, out index))
		{
			throw new ArgumentException("table has no column " + name);
		}
		string[] row = m_Rows[m_Current];
		return index < row.Length ? row[index] : string.Empty;
	}

	/// <summary>
	/// An empty cell reads as 0.
	/// </summary>
	public int GetFieldByNameAsInt(string name)
	{
		string value = GetFieldByNameAsString(name).Trim();
		return value.Length == 0 ? 0 : int.Parse(value);
	}

	public void Dispose()
	{
		m_Columns.Clear();
		m_Rows.Clear();
	}
}
